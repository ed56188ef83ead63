// Stand-in for the Unity engine's player loop: lifecycle messages (Awake, OnEnable, Start,
// Update, OnGUI, OnDisable, OnDestroy), coroutines, Invoke, end-of-frame Destroy and the main
// thread's SynchronizationContext, on game time that advances one fixed frame at a time.
// Engine.Run is the stand-in's own call for the example and the tests; nothing here is the
// engine itself.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 32;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;
        internal static bool building;

        internal static readonly MainThreadContext mainThread = new MainThreadContext();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string methodName;
            public float time;
        }

        /// <summary>The runtime's start-up: gb2312 is there for every class of the assembly, as in Unity.</summary>
        [ModuleInitializer]
        internal static void StartUp()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>Runs frames until the given span of game time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            EnterMainThread();
            frameCount++;
            mainThread.RunPosted();
            SceneManagement.SceneManager.Advance();
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.live && b.enabled))
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.stopped || c.owner == null);
            foreach (Invocation invocation in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invocation);
                if (invocation.owner != null)
                {
                    Call(invocation.owner, invocation.methodName);
                }
            }
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                // OnGUI runs once per frame here, where Unity may call it several times a frame,
                // once per GUI event.
                Call(behaviour, "OnGUI");
            }
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(target);
            }
        }

        internal static void EnterMainThread()
        {
            SynchronizationContext.SetSynchronizationContext(mainThread);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(Tree).Where(go => go.activeInHierarchy);
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            return ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
        }

        /// <summary>Awake and OnEnable for the newly active part of the tree under go.</summary>
        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
                if (!behaviour.live && go.activeInHierarchy && !behaviour.destroyed)
                {
                    behaviour.live = true;
                    Call(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Activate(child.gameObject);
            }
        }

        /// <summary>OnDisable for the tree under go; its coroutines end, as in Unity.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                foreach (Coroutine coroutine in coroutines.Where(c => c.owner == behaviour))
                {
                    coroutine.stopped = true;
                }
                if (behaviour.live)
                {
                    behaviour.live = false;
                    Call(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Deactivate(child.gameObject);
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            if (target is GameObject go)
            {
                Deactivate(go);
                foreach (GameObject part in Tree(go).ToList())
                {
                    foreach (Component component in part.components.ToList())
                    {
                        DestroyNow(component);
                    }
                    part.destroyed = true;
                    part.transform.destroyed = true;
                }
                if (go.transform.parent == null)
                {
                    roots.Remove(go);
                }
                else
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                return;
            }
            Component removed = (Component)target;
            if (removed is MonoBehaviour behaviour)
            {
                foreach (Coroutine coroutine in coroutines.Where(c => c.owner == behaviour))
                {
                    coroutine.stopped = true;
                }
                if (behaviour.live)
                {
                    behaviour.live = false;
                    Call(behaviour, "OnDisable");
                }
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy");
                }
            }
            removed.gameObject.components.Remove(removed);
            removed.destroyed = true;
        }

        /// <summary>
        /// Calls a script's method that takes these arguments by name, as Unity's messages and a
        /// Button's call do: private methods too. Returns whether a method was found; an exception
        /// is logged, not thrown, and so is an argument that the method can't take.
        /// </summary>
        public static bool Call(MonoBehaviour behaviour, string methodName, params object[] arguments)
        {
            MethodInfo method = Find(behaviour.GetType(), methodName, arguments.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            catch (ArgumentException)
            {
                Debug.Log("Failed to call " + behaviour.GetType().Name + "." + methodName + " with (" + string.Join(", ", arguments) + "): the method takes ("
                    + string.Join(", ", method.GetParameters().Select(p => p.ParameterType.Name)) + ")");
            }
            return true;
        }

        private static MethodInfo Find(Type type, string methodName, int parameters)
        {
            if (!methods.TryGetValue((type, methodName, parameters), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameters);
                }
                methods[(type, methodName, parameters)] = found;
            }
            return found;
        }
    }

    /// <summary>The main thread's context, as Unity's: what is posted to it runs at the start of the next frame.</summary>
    internal sealed class MainThreadContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<(SendOrPostCallback, object)> posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback callback, object state)
        {
            posted.Enqueue((callback, state));
        }

        public override void Send(SendOrPostCallback callback, object state)
        {
            callback(state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        internal void RunPosted()
        {
            for (int count = posted.Count; count > 0 && posted.TryDequeue(out (SendOrPostCallback callback, object state) item); count--)
            {
                item.callback(item.state);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool stopped;
        private object waiting;
        private int waitFrame;
        private float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get
            {
                if (stopped)
                {
                    return false;
                }
                if (waiting is AsyncOperation operation)
                {
                    return operation.isDone;
                }
                if (waiting is WaitForSeconds || waiting is WaitForSecondsRealtime)
                {
                    return Time.time >= resumeTime;
                }
                // Any other yielded value, a Coroutine included, resumes on the next frame,
                // whereas Unity waits for a yielded coroutine to finish.
                return Engine.frameCount > waitFrame;
            }
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    stopped = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                stopped = true;
                return;
            }
            waiting = routine.Current;
            waitFrame = Engine.frameCount;
            if (waiting is WaitForSeconds wait)
            {
                resumeTime = Time.time + wait.seconds;
            }
            else if (waiting is WaitForSecondsRealtime waitRealtime)
            {
                resumeTime = Time.time + waitRealtime.waitTime;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Waits on the same game time as WaitForSeconds: the stand-in has no other clock.</summary>
    public class WaitForSecondsRealtime
    {
        public float waitTime;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, whose clock follows real frame durations, this is frameCount × 1/32 s:
        /// after 64 frames it reads 2, and deltaTime is always 1/32.
        /// </summary>
        public static float time
        {
            get { return Engine.frameCount * Engine.FrameTime; }
        }

        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }
    }
}
