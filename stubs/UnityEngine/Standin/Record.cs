// What the stand-ins of devices and services were asked to do and cannot show: URLs opened,
// events logged, achievements reported, ads shown. Printed to the console and kept for the tests.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Standin
{
    public static class Record
    {
        public static readonly List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();

        public static void Add(string kind, string value)
        {
            lock (entries)
                entries.Add(new KeyValuePair<string, string>(kind, value));
            Debug.Log("[" + kind + "] " + value);
        }

        public static string[] Of(string kind)
        {
            lock (entries)
                return entries.Where(e => e.Key == kind).Select(e => e.Value).ToArray();
        }
    }
}
