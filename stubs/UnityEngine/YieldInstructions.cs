// Stand-in for the engine's coroutine handles and yield instructions. The player loop
// (Standin/PlayerLoop.cs) resumes a coroutine when what it yielded is over.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Standin;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool isDone;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        object IEnumerator.Current
        {
            get { return null; }
        }

        bool IEnumerator.MoveNext()
        {
            return keepWaiting;
        }

        void IEnumerator.Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    // a running coroutine: a stack of enumerators (a yielded IEnumerator runs nested) and what
    // the innermost one waits on
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingOn;
        int waitFrame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        // whether what the coroutine waits on is over, in this phase of the frame
        internal bool Ready(bool endOfFrame)
        {
            if (done)
                return false;
            object w = waitingOn;
            if (w is WaitForEndOfFrame || endOfFrame)
                return w is WaitForEndOfFrame && endOfFrame;
            if (PlayerLoop.frameCount <= waitFrame)
                return false;
            if (w is WaitForSeconds)
                return Time.time >= resumeAt;
            if (w is CustomYieldInstruction cy)
                return !cy.keepWaiting;
            if (w is Coroutine inner)
                return inner.done;
            if (w is AsyncOperation op)
                return op.isDone;
            // WaitForFixedUpdate, null and any other value end up here and resume on the first
            // later frame. In Unity, WaitForFixedUpdate resumes after the next physics step
            // instead.
            return true;
        }

        // runs the coroutine until its next yield
        internal void Step()
        {
            while (!done)
            {
                if (owner.destroyed)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    PlayerLoop.Fail(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                        done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                waitFrame = PlayerLoop.frameCount;
                if (current is WaitForSeconds ws)
                    resumeAt = Time.time + ws.seconds;
                return;
            }
        }
    }
}
