// Stand-in for Stan's Assets' common parts: the lazily made singleton component and the result
// of a platform call.
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        // the scene's one, or a new one kept through scene loads
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        instance = go.AddComponent<T>();
                    }
                }
                return instance;
            }
        }
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public bool IsSucceeded { get; protected set; }
    }
}

namespace SA.iOS.GameKit
{
    // the scripts import this namespace and use nothing from it
    internal static class Namespace
    {
    }
}
