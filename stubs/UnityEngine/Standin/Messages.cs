// The engine stand-in's calls by name: lifecycle messages (Awake, Start, Update, ...),
// SendMessage and Invoke find their method by reflection, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Standin
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        // the most derived method of that name, public or not, with no parameters
        internal static MethodInfo Lifecycle(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, Flags, null, Type.EmptyTypes, null);
                if (found != null)
                    break;
            }
            cache[(type, name)] = found;
            return found;
        }

        // a method of that name taking the value, or taking nothing
        internal static MethodInfo Find(Type type, string name, object value, bool hasValue)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo none = null;
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name)
                        continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0)
                        none = m;
                    else if (ps.Length == 1 && hasValue && Accepts(ps[0].ParameterType, value))
                        return m;
                }
                if (none != null)
                    return none;
            }
            return null;
        }

        static bool Accepts(Type type, object value)
        {
            return value == null ? !type.IsValueType : type.IsInstanceOfType(value);
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Lifecycle(mb.GetType(), name);
            if (m == null)
                return;
            // Any message whose method returns IEnumerator becomes a coroutine here; Unity does so
            // only for some, such as Start, and logs an error for Update.
            if (Run(mb, m, null) is IEnumerator routine)
                mb.StartCoroutine(routine);
        }

        internal static object Run(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                PlayerLoop.Fail(e.InnerException);
                return null;
            }
        }
    }
}
