// Stand-in for SimpleFirebaseUnity, the REST client of a Firebase realtime database: GetValue
// reads https://<host>.json through the engine stand-in's host map, and hands the answer to
// OnGetSuccess or OnGetFailed on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using UnityEngine.Standin;

namespace SimpleFirebaseUnity
{
    public class Firebase
    {
        readonly string host;

        public Action<Firebase, DataSnapshot> OnGetSuccess;
        public Action<Firebase, FirebaseError> OnGetFailed;

        Firebase(string host)
        {
            this.host = host.Contains("://") ? host.Substring(host.IndexOf("://") + 3) : host;
        }

        // a reference to the node at host (the database's host name and the node's path)
        public static Firebase CreateNew(string host, string credential = "")
        {
            // The credential is ignored here, so requests carry no auth parameter; the real
            // SimpleFirebaseUnity sends it as the database secret or token with each request.
            return new Firebase(host);
        }

        public void GetValue(string param = "")
        {
            string url = "https://" + host.TrimEnd('/') + (host.Contains('/') ? "" : "/") + ".json" + (string.IsNullOrEmpty(param) ? "" : "?" + param);
            PlayerLoop.BeginIO();
            HostMap.client.GetAsync(HostMap.Map(url)).ContinueWith(t =>
            {
                string body = null;
                string error = null;
                if (t.IsFaulted)
                    error = t.Exception.GetBaseException().Message;
                else if (!t.Result.IsSuccessStatusCode)
                    error = (int)t.Result.StatusCode + " " + t.Result.ReasonPhrase;
                else
                    body = t.Result.Content.ReadAsStringAsync().Result;
                PlayerLoop.EndIO(() =>
                {
                    if (error != null)
                        OnGetFailed?.Invoke(this, new FirebaseError(error));
                    else
                        OnGetSuccess?.Invoke(this, new DataSnapshot(body));
                });
            });
        }
    }

    public class FirebaseError : Exception
    {
        internal FirebaseError(string message) : base(message)
        {
        }
    }

    // a node's JSON, and its value as Dictionary<string, object>, List<object>, long, double,
    // bool or string
    public class DataSnapshot
    {
        readonly string json;
        readonly object value;

        public DataSnapshot(string json = "")
        {
            this.json = json;
            value = string.IsNullOrEmpty(json) ? null : Plain(JToken.Parse(json));
        }

        static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JTokenType.Array:
                    return token.Select(Plain).ToList();
                case JTokenType.Integer:
                    return token.Value<long>();
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Boolean:
                    return token.Value<bool>();
                case JTokenType.Null:
                    return null;
                default:
                    return token.Value<string>();
            }
        }

        public object RawValue
        {
            get { return value; }
        }

        public string RawJson
        {
            get { return json; }
        }

        public T Value<T>()
        {
            if (value is T t)
                return t;
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
