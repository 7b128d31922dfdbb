// Stand-in for UnityEngine.Social and its local user (Game Center sign-in): the player signs in
// at once, with a device-local id.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.Standin;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }

        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public string id { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                id = "local-player";
                PlayerLoop.Post(() => callback(true));
            }
        }

        static readonly ILocalUser user = new LocalUser();

        public static ILocalUser localUser
        {
            get { return user; }
        }
    }
}
