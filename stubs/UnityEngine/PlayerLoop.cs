// Plain stand-in of the Unity engine (written from the callers in src/): the player loop. The player and the tests call PlayerLoop.Tick() once a frame and PlayerLoop.Reset() to start a fresh world.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // One Tick is one frame: time advances by FrameTime (scaled by Time.timeScale); a scene asked
    // for by SceneManager.LoadScene loads; pending async operations complete; Start runs for
    // behaviours that have not started; then FixedUpdate and the 2D physics step (once per FrameTime
    // of scaled time), Update, coroutines, Invoke timers, animators and particle systems, LateUpdate
    // and the UI layout; objects destroyed during the frame go at its end. Messages are found by
    // reflection, public or not.
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60f;

        // Scene roots in order; SceneManager destroys those without m_KeptOnLoad.
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        public static IReadOnlyList<GameObject> Roots => s_Roots;
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> s_Methods = new Dictionary<(Type, string, Type), MethodInfo>();
        static double s_FixedTime;

        // Set by Application.Quit; the player stops when it sees it.
        public static bool QuitRequested { get; internal set; }

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour m_Owner;
            internal readonly MethodInfo m_Method;
            internal readonly double m_At;
            internal readonly int m_Frame;

            internal Invocation(MonoBehaviour owner, MethodInfo method, double at, int frame)
            {
                m_Owner = owner;
                m_Method = method;
                m_At = at;
                m_Frame = frame;
            }
        }

        public static void Tick()
        {
            Time.Advance(FrameTime);
            Input.NextFrame();
            SceneManagement.SceneManager.LoadPending();
            foreach (AsyncOperation operation in s_Operations.ToArray())
            {
                s_Operations.Remove(operation);
                operation.Complete();
            }

            foreach (Behaviour b in LiveBehaviours())
                if (b.m_Live && !b.m_Started)
                {
                    b.m_Started = true;
                    object result = Send(b, "Start");
                    if (result is System.Collections.IEnumerator routine && b is MonoBehaviour mb)
                        mb.StartCoroutine(routine);
                }

            float deltaTime = Time.deltaTime;
            for (s_FixedTime += deltaTime; s_FixedTime >= FrameTime - 1e-6; s_FixedTime -= FrameTime)
            {
                Time.deltaTime = FrameTime;
                Broadcast("FixedUpdate");
                Physics2D.Step(FrameTime);
            }
            Time.deltaTime = deltaTime;

            Broadcast("Update");

            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.Ready)
                    c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);

            foreach (Invocation invocation in s_Invokes.ToArray())
                if (invocation.m_Frame < Time.s_FrameCount && Time.s_Time >= invocation.m_At - 1e-6)
                {
                    s_Invokes.Remove(invocation);
                    if (invocation.m_Owner != null)
                        Call(invocation.m_Owner, invocation.m_Method);
                }

            foreach (Animator animator in Live<Animator>())
                Run(() => animator.Advance(Time.deltaTime));
            foreach (ParticleSystem particles in Live<ParticleSystem>())
                particles.Advance(Time.deltaTime);

            Broadcast("LateUpdate");
            Canvas.ForceUpdateCanvases();

            foreach (var entry in s_DestroyQueue.ToArray())
                if (Time.s_Time >= entry.Value - 1e-6)
                {
                    s_DestroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
        }

        // Destroys every object (OnDisable, OnDestroy), also those that these messages make, forgets
        // coroutines, timers and loaded assets, and sets the clocks back to zero.
        public static void Reset()
        {
            while (s_Roots.Count > 0)
                foreach (GameObject root in s_Roots.ToArray())
                {
                    DestroyNow(root);
                    s_Roots.Remove(root);
                }
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Operations.Clear();
            s_DestroyQueue.Clear();
            s_FixedTime = 0;
            QuitRequested = false;
            Time.Reset();
            Input.Clear();
            Physics2D.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Forget();
            PlayerPrefs.Forget();
        }

        internal static void Broadcast(string message)
        {
            foreach (Behaviour b in LiveBehaviours())
                if (b.m_Live && b.m_Started)
                    Send(b, message);
        }

        static List<Behaviour> LiveBehaviours() => Live<Behaviour>();

        // The components of type T on active objects in the scene, behaviours only when enabled.
        internal static List<T> Live<T>() where T : Component
        {
            var list = new List<T>();
            foreach (GameObject root in s_Roots.ToArray())
                CollectLive(root, list);
            return list;
        }

        static void CollectLive<T>(GameObject go, List<T> list) where T : Component
        {
            if (!go.m_ActiveSelf || go.m_Destroying)
                return;
            foreach (Component c in go.m_Components)
                if (c is T t && !c.m_Destroying && (!(c is Behaviour b) || b.m_Live))
                    list.Add(t);
            foreach (GameObject child in go.m_Children)
                CollectLive(child, list);
        }

        // Brings the messages of every behaviour under go up to date with its active state.
        internal static void Refresh(GameObject go)
        {
            if (go.m_IsAsset)
                return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is Behaviour b)
                    Refresh(b);
            foreach (GameObject child in go.m_Children.ToArray())
                Refresh(child);
        }

        // Awake the first time the object is active; OnEnable/OnDisable when the behaviour starts or
        // stops being both active and enabled. Deactivating the object stops its coroutines.
        internal static void Refresh(Behaviour b)
        {
            bool active = IsActive(b);
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
                active = IsActive(b);
            }
            bool live = active && b.m_Enabled;
            if (live != b.m_Live)
            {
                b.m_Live = live;
                Send(b, live ? "OnEnable" : "OnDisable");
            }
            if (!active && b is MonoBehaviour mb)
                mb.StopAllCoroutines();
        }

        static bool IsActive(Behaviour b) =>
            !b.m_Destroying && !b.m_GameObject.m_Destroying && !b.m_GameObject.m_IsAsset && b.m_GameObject.activeInHierarchy;

        internal static void QueueDestroy(Object obj, float delay) =>
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj.m_Destroying)
                return;
            switch (obj)
            {
                case GameObject go:
                    MarkDestroying(go);
                    Refresh(go);
                    EndTree(go);
                    go.transform.Attach(null);
                    s_Roots.Remove(go);
                    break;
                case Transform _:
                    Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the game object instead.");
                    break;
                case Component c:
                    c.m_Destroying = true;
                    End(c);
                    c.m_GameObject.m_Components.Remove(c);
                    c.m_Destroyed = true;
                    break;
                default:
                    obj.m_Destroying = true;
                    Send(obj, "OnDisable");
                    Send(obj, "OnDestroy");
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void MarkDestroying(GameObject go)
        {
            go.m_Destroying = true;
            foreach (GameObject child in go.m_Children)
                MarkDestroying(child);
        }

        static void EndTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                End(c);
                c.m_Destroyed = true;
            }
            foreach (GameObject child in go.m_Children.ToArray())
                EndTree(child);
            go.m_Destroyed = true;
        }

        static void End(Component c)
        {
            if (!(c is Behaviour b))
                return;
            Refresh(b);
            if (b.m_Awoken)
                Send(b, "OnDestroy");
            if (b is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                s_Invokes.RemoveAll(i => i.m_Owner == mb);
            }
        }

        // Calls a message if the object's type defines it; an exception is logged, as in Unity.
        internal static object Send(Object target, string message)
        {
            MethodInfo method = FindMethod(target.GetType(), message);
            return method == null ? null : Call(target, method);
        }

        // A message, with an argument or null, to every MonoBehaviour of the object (enabled or not);
        // the method may also be declared without the parameter.
        internal static void Send(GameObject go, string message, object argument)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroying)
                    continue;
                MethodInfo method = argument == null ? null : FindMethod(c.GetType(), message, argument.GetType());
                if (method != null)
                    Call(c, method, new[] { argument });
                else if ((method = FindMethod(c.GetType(), message)) != null)
                    Call(c, method);
            }
        }

        // Runs engine work that calls the game's code; an exception is logged, as in Unity.
        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Exception(e);
            }
        }

        static object Call(Object target, MethodInfo method, object[] arguments = null)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Debug.Exception(e);
                return null;
            }
        }

        // The most derived instance method of that name with no parameters (or one that takes the
        // argument type), public or not.
        internal static MethodInfo FindMethod(Type type, string name, Type argument = null)
        {
            if (s_Methods.TryGetValue((type, name, argument), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = m.GetParameters();
                    if (m.Name == name && (argument == null ? parameters.Length == 0
                            : parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(argument)))
                        found = m;
                }
            s_Methods[(type, name, argument)] = found;
            return found;
        }
    }
}
