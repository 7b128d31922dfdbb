// Stand-in for UnityEngine.WWW and WWWForm: a GET, or a form POST, over HttpClient through the
// host map; a coroutine that yields it waits until the answer is in.
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine.Standin;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        bool isDone;
        byte[] data;
        string failure;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, HostMap.Map(url));
            if (form != null)
                request.Content = new FormUrlEncodedContent(form.fields);
            PlayerLoop.BeginIO();
            HostMap.client.SendAsync(request).ContinueWith(t =>
            {
                byte[] body = null;
                string error = null;
                if (t.IsFaulted)
                    error = t.Exception.GetBaseException().Message;
                else
                {
                    body = t.Result.Content.ReadAsByteArrayAsync().Result;
                    if (!t.Result.IsSuccessStatusCode)
                        error = (int)t.Result.StatusCode + " " + t.Result.ReasonPhrase;
                }
                PlayerLoop.EndIO(() =>
                {
                    data = body;
                    failure = error;
                    isDone = true;
                });
            });
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public string error
        {
            get { return failure; }
        }

        public string text
        {
            get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(8, 8);
                if (data != null)
                    t.LoadImage(data);
                return t;
            }
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }
}
