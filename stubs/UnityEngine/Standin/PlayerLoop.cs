// The engine stand-in's player loop, run by the start and the tests: a frame runs pending Start
// calls, Update, due Invoke calls, coroutines, LateUpdate, end-of-frame coroutines, destruction
// and scene loads. Time is game time: a frame advances it by 1/targetFrameRate, and waits that
// long on the wall clock only while a request of the network stand-ins is under way.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine.Standin
{
    public static class PlayerLoop
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly AutoResetEvent signal = new AutoResetEvent(false);
        static int pendingIO;
        internal static double time;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;

        // what the scripts threw; the engine logs it and goes on, as Unity does
        public static readonly List<Exception> errors = new List<Exception>();
        public static int frameCount { get; private set; }
        public static bool quit { get; internal set; }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour target;
            internal readonly string method;
            internal readonly float at;

            internal Invocation(MonoBehaviour target, string method, float at)
            {
                this.target = target;
                this.method = method;
                this.at = at;
            }
        }

        public static float frameTime
        {
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
        }

        // the first scene, as the engine loads build index 0 at start
        public static void Boot(int buildIndex)
        {
            Scene.Load(buildIndex);
        }

        // a new run of the program: every object goes, kept or not, and nothing is pending
        public static void Reset()
        {
            foreach (GameObject go in Scene.objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null)
                    Scene.DestroyNow(go);
            }
            Scene.roots.Clear();
            Scene.pendingLoad = -1;
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            errors.Clear();
            keysDown.Clear();
            mouseDown = false;
            quit = false;
            while (posted.TryDequeue(out _))
            {
            }
        }

        public static void Frame()
        {
            float dt = frameTime;
            if (pendingIO > 0 && posted.IsEmpty)
                signal.WaitOne(TimeSpan.FromSeconds(dt));
            frameCount++;
            time += dt;
            Action action;
            while (posted.TryDequeue(out action))
                Guard(action);

            // the behaviours live as the frame begins; each is checked again before each call
            MonoBehaviour[] live = Scene.LiveBehaviours().ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.awoken && mb.enabledState && !mb.startCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.startCalled = true;
                    Messages.Call(mb, "Start");
                }
            }
            Each(live, "Update");
            foreach (Invocation inv in invokes.Where(i => i.at <= Time.time).ToArray())
            {
                invokes.Remove(inv);
                if (!inv.target.destroyed)
                {
                    var m = Messages.Find(inv.target.GetType(), inv.method, null, false);
                    if (m != null)
                        Messages.Run(inv.target, m, null);
                }
            }
            Resume(false);
            Each(live, "LateUpdate");
            Resume(true);

            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Scene.DestroyNow(o);
            }
            if (Scene.pendingLoad >= 0)
            {
                int index = Scene.pendingLoad;
                AsyncOperation op = Scene.pendingOperation;
                Scene.pendingLoad = -1;
                Scene.pendingOperation = null;
                Scene.Load(index);
                if (op != null)
                    op.isDone = true;
            }
            keysDown.Clear();
            mouseDown = false;
        }

        static void Each(MonoBehaviour[] live, string message)
        {
            foreach (MonoBehaviour mb in live)
            {
                if (mb.startCalled && mb.enabledState && !mb.destroyed && mb.gameObject.activeInHierarchy)
                    Messages.Call(mb, message);
            }
        }

        static void Resume(bool endOfFrame)
        {
            coroutines.RemoveAll(c => c.done);
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.Ready(endOfFrame))
                    c.Step();
            }
        }

        // the player quits: the live behaviours hear OnApplicationQuit, as the engine sends it, and
        // the loop stops
        public static void Quit()
        {
            quit = true;
            foreach (MonoBehaviour mb in Scene.LiveBehaviours().ToArray())
                Messages.Call(mb, "OnApplicationQuit");
        }

        // runs frames for that much game time
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / frameTime));
            for (int i = 0; i < frames && !quit; i++)
                Frame();
        }

        // runs frames until the condition holds, for at most that much game time
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (double end = time + seconds; !condition(); )
            {
                if (time >= end || quit)
                    return false;
                Frame();
            }
            return true;
        }

        // UnityEngine.Random draws from this seed from now on
        public static void Seed(int seed)
        {
            Random.source = new System.Random(seed);
        }

        // a key held down for the next frame
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        // the touch screen touched for the next frame
        public static void Touch()
        {
            mouseDown = true;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == mb)
                    c.done = true;
            }
        }

        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Debug.LogException(e);
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        // a request of a network stand-in begins; its answer is handed to the main thread
        internal static void BeginIO()
        {
            Interlocked.Increment(ref pendingIO);
        }

        // work handed to the main thread, run at the start of the next frame
        internal static void Post(Action onMainThread)
        {
            posted.Enqueue(onMainThread);
            signal.Set();
        }

        internal static void EndIO(Action onMainThread)
        {
            posted.Enqueue(onMainThread);
            Interlocked.Decrement(ref pendingIO);
            signal.Set();
        }
    }
}
