// Stand-in for the AppsFlyer attribution SDK: set-up is kept and events are logged to the record,
// not sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Standin;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setAppID(string appleAppId)
    {
    }

    public static void init(string key)
    {
        Record.Add("Attribution", "init");
    }

    // conversion data would be sent to the named callback object; there is none to send
    public static void loadConversionData(string callbackObject)
    {
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Record.Add("Attribution", eventName + string.Concat(eventValues.Select(v => " " + v.Key + "=" + v.Value)));
    }
}
