// Stand-in for UnityEngine.Object: the base of everything the engine owns. A destroyed object
// compares equal to null, as in Unity; Instantiate clones a GameObject tree with its components.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Standin;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Scene.LiveComponents().OfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Scene.LiveComponents().OfType<T>().ToArray();
        }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                PlayerLoop.destroyQueue.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
                Scene.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The root of a child's tree is marked too, whereas Unity keeps only root objects
            // across loads and warns for others.
            if (go != null)
                go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Scene.Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            GameObject go = clone as GameObject ?? (clone as Component)?.gameObject;
            // The rotation argument is never applied, unlike Unity, which sets it on the clone.
            if (go != null)
                go.transform.position = position;
            return clone;
        }
    }
}
