// Stand-in for UnityEngine.GameObject: a named object holding components, with an active state
// that runs OnEnable/OnDisable down its Transform tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Standin;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        // kept through scene loads (DontDestroyOnLoad)
        internal bool keepOnLoad;
        // a prefab or other asset: never in a scene, never runs, only cloned
        internal bool isAsset;
        internal string tagName = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Scene.Construct(this, typeof(Transform));
            Scene.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset || !activeSelf)
                    return false;
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = Scene.Construct(this, type);
            Wiring.Wire(c);
            Wiring.Link(c);
            if (activeInHierarchy)
                Scene.Activate(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T t)
                    return t;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default(T);
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Send(methodName, null, false, options);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(methodName, value, true, options);
        }

        // calls the method of that name on every behaviour of this object, with the value when
        // the method takes one parameter
        void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    if (c.destroyed || !(c is MonoBehaviour))
                        continue;
                    MethodInfo m = Messages.Find(c.GetType(), methodName, hasValue ? value : null, hasValue);
                    if (m == null)
                        continue;
                    received = true;
                    object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                    Messages.Run(c, m, args);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SetActive(bool value)
        {
            // A destroyed object's SetActive does nothing here; Unity throws a
            // MissingReferenceException for it.
            if (activeSelf == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Scene.ActiveChanged(this, was);
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
