/*
 * Plain container for login fields with no behavior. Any field left unset stays null.
 */
using System.Net.Sockets;

using UnityEngine;


namespace tproject.network.data
{
    public class UserLogin
    {
        public string account;
        public string password;
        public string googleId;
        public string googleToken;
		public string gcmRegistrationId;
        public string roles;
    }
}
