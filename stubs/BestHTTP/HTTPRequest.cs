// Stand-in for BestHTTP: a request sent over HttpClient through the engine stand-in's host map,
// its state moving from Processing to Finished (or Error) on the main thread when the answer is
// in.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using UnityEngine.Standin;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }

    // in this order: a state past Finished is a failure
    public enum HTTPRequestStates
    {
        Initial,
        Queued,
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut
    }

    public class HTTPResponse
    {
        readonly int status;
        readonly byte[] data;

        internal HTTPResponse(int status, byte[] data)
        {
            this.status = status;
            this.data = data;
        }

        public bool IsSuccess
        {
            get { return status >= 200 && status < 300 || status == 304; }
        }

        public byte[] Data
        {
            get { return data; }
        }

        public string DataAsText
        {
            get { return Encoding.UTF8.GetString(data); }
        }
    }

    public class HTTPRequest : IDisposable
    {
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods methodType)
        {
            this.uri = uri;
            method = methodType;
        }

        public HTTPRequestStates State { get; private set; }

        public HTTPResponse Response { get; private set; }

        // the stand-in speaks plain HTTP to this machine; no TLS library to choose
        public bool UseAlternateSSL { get; set; }

        public byte[] RawData { get; set; }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public HTTPRequest Send()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method.ToString().ToUpperInvariant()), HostMap.Map(uri.ToString()));
            if (RawData != null)
                message.Content = new ByteArrayContent(RawData);
            foreach (KeyValuePair<string, string> h in headers)
            {
                // A header that neither the request nor its content accepts is dropped here, and a
                // content header is dropped when RawData is null; BestHTTP writes the headers as
                // given.
                if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            State = HTTPRequestStates.Processing;
            PlayerLoop.BeginIO();
            HostMap.client.SendAsync(message).ContinueWith(t =>
            {
                HTTPResponse response = null;
                // A failed send ends in Error here with Response null; BestHTTP also keeps the
                // exception on the request, which this stub does not.
                if (!t.IsFaulted)
                    response = new HTTPResponse((int)t.Result.StatusCode, t.Result.Content.ReadAsByteArrayAsync().Result);
                PlayerLoop.EndIO(() =>
                {
                    Response = response;
                    State = response != null ? HTTPRequestStates.Finished : HTTPRequestStates.Error;
                });
            });
            return this;
        }

        public void Dispose()
        {
        }
    }
}
