// Stand-in for the Cloud Connector for Google Sheets: its result events. Nothing here fetches
// sheets; whoever feeds it sheets raises processedResponseCallback with the sheet names and
// their CSV text.
using System.Collections.Generic;
using UnityEngine.Events;

public static class CloudConnectorCore
{
    public enum QueryType
    {
        createObject,
        createTable,
        updateObjects,
        getObjects,
        getTable,
        getAllTables
    }

    public class CallBackEventProcessed : UnityEvent<QueryType, List<string>, List<string>>
    {
    }

    public class CallBackEventRaw : UnityEvent<string>
    {
    }

    public static CallBackEventProcessed processedResponseCallback = new CallBackEventProcessed();
    public static CallBackEventRaw rawResponseCallback = new CallBackEventRaw();
}
