// Stand-in for the Firebase SDK's analytics: events are logged to the record, not sent.
using System.Linq;
using UnityEngine.Standin;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string text;

        public Parameter(string parameterName, string parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }

        public Parameter(string parameterName, double parameterValue)
        {
            text = parameterName + "=" + parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Collection here starts on at every run and the setting lasts only for the process;
        /// Firebase keeps it across app launches.
        /// </summary>
        static bool collecting = true;

        public static string EventAddPaymentInfo
        {
            get { return "add_payment_info"; }
        }

        public static string ParameterCurrency
        {
            get { return "currency"; }
        }

        public static string ParameterItemCategory
        {
            get { return "item_category"; }
        }

        public static string ParameterItemId
        {
            get { return "item_id"; }
        }

        public static string ParameterPrice
        {
            get { return "price"; }
        }

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            collecting = enabled;
        }

        public static void LogEvent(string name)
        {
            LogEvent(name, new Parameter[0]);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            if (collecting)
                Record.Add("Analytics", name + string.Concat(parameters.Select(p => " " + p.text)));
        }
    }
}
