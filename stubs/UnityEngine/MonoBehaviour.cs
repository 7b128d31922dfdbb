// Stand-in for UnityEngine.MonoBehaviour: a script component, run by the player loop
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), with coroutines and Invoke.
using System.Collections;
using UnityEngine.Standin;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableCalled;
        internal bool startCalled;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Nothing checks for an inactive GameObject here; Unity refuses to start a coroutine
            // on one and logs an error.
            Coroutine c = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.done = true;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in PlayerLoop.coroutines)
            {
                if (c.owner == this && c.root == routine)
                    c.done = true;
            }
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation(this, methodName, Time.time + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
