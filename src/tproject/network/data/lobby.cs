/*
 * Generic envelopes: one pairs a token with a payload, and the other wraps a payload with an int
 * result and a message.
 */
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class PtDataWithToken<T>
    {
        public string token;
        public T data;
    }
    public class PtResult<T>
    {
        public int result;
        public string message;
        public T data;
    }
}
