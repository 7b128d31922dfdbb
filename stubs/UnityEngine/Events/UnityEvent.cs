// Stand-in for UnityEngine.Events: events with listeners, raised by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public abstract class UnityEventBase
    {
        /// <summary>
        /// Holds only listeners added in code; Unity's persistent listeners set in the Inspector
        /// have no counterpart here.
        /// </summary>
        internal readonly List<System.Delegate> listeners = new List<System.Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> call in listeners.ToArray())
                call(arg0, arg1, arg2);
        }
    }
}
