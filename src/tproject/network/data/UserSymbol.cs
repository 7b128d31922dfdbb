/*
 * Holds two integer ids, fg and bg, and has no behavior.
 */
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class UserSymbol
    {
        public int fg;
        public int bg;
    }
}
