// The one map from the host names the client uses to this machine's server stand-in: every
// http(s) URL is sent to THELOG_SERVER (default 127.0.0.1:5080), keeping its path and query.
// Every HTTP stand-in (WWW, BestHTTP, SimpleFirebaseUnity) sends through here.
using System;
using System.Net.Http;

namespace UnityEngine.Standin
{
    public static class HostMap
    {
        public static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public static string server
        {
            get
            {
                string address = Environment.GetEnvironmentVariable("THELOG_SERVER");
                return string.IsNullOrEmpty(address) ? "127.0.0.1:5080" : address;
            }
        }

        public static Uri Map(string url)
        {
            Uri uri = new Uri(url);
            return new Uri("http://" + server + uri.PathAndQuery);
        }
    }
}
