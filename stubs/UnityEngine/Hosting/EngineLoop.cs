// The frame loop the Unity player runs: the life cycle of MonoBehaviours (Awake, OnEnable, Start, Update, LateUpdate,
// FixedUpdate, OnDisable, OnDestroy, OnLevelWasLoaded), Invoke, coroutines, Destroy at the end of the frame and level loads.
// A host (stubs/Player, the tests) calls Step once a frame. An exception in one callback is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Hosting
{
    public static class EngineLoop
    {
        class Invocation
        {
            public MonoBehaviour m_Target;
            public string m_Method;
            public float m_Time;
        }

        class Routine
        {
            public MonoBehaviour m_Owner;
            public string m_Name;
            public Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
            public object m_Wait;
            public float m_WakeTime;
            public Coroutine m_Handle = new Coroutine();
        }

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static int s_AssetDepth;
        static int s_Suspended;
        static string s_PendingLevel;

        // A level asked for is loaded at the end of the frame (Application.isLoadingLevel until then).
        internal static bool LoadingLevel
        {
            get { return s_PendingLevel != null; }
        }

        public static event Action<string, string, LogType> LogReceived;

        public static bool QuitRequested;

        public static bool CreatingAsset
        {
            get { return s_AssetDepth > 0; }
        }

        public static IDisposable AssetScope()
        {
            s_AssetDepth++;
            return new Scope(() => s_AssetDepth--);
        }

        internal static IDisposable Suspend()
        {
            s_Suspended++;
            return new Scope(() => s_Suspended--);
        }

        sealed class Scope : IDisposable
        {
            readonly Action m_End;

            public Scope(Action end)
            {
                m_End = end;
            }

            public void Dispose()
            {
                m_End();
            }
        }

        // Empties the scene and the clock, for a fresh start in the same process (tests).
        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray())
            {
                go.DestroyNow();
            }
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Invokes.Clear();
            s_Routines.Clear();
            s_DestroyQueue.Clear();
            s_PendingLevel = null;
            Time.Reset();
            Input.Reset();
            Application.ResetLevel();
        }

        internal static void Log(string message, string stack, LogType type)
        {
            Action<string, string, LogType> h = LogReceived;
            if (h != null)
            {
                h(message, stack, type);
            }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!s_Roots.Contains(go))
            {
                s_Roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            s_Roots.Remove(go);
        }

        public static GameObject[] Roots()
        {
            return s_Roots.FindAll(r => !r.m_Destroyed).ToArray();
        }

        internal static List<GameObject> AllSceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                Collect(root.m_Transform, all);
            }
            return all;
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children)
            {
                Collect(c, all);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || c.m_GameObject.m_IsAsset)
            {
                return;
            }
            s_Behaviours.Add(b);
            if (s_Suspended == 0)
            {
                Reconcile(b);
            }
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.m_IsAsset || s_Suspended > 0)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && !b.m_Destroyed)
                {
                    Reconcile(b);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                ActiveChanged(child.m_GameObject);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject != null && !b.m_GameObject.m_IsAsset && s_Suspended == 0)
            {
                Reconcile(b);
            }
        }

        static void Reconcile(Behaviour b)
        {
            bool active = b.m_GameObject.activeInHierarchy;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
            }
            bool run = active && b.m_Enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy;
            if (run && !b.m_Running)
            {
                b.m_Running = true;
                Call(b, "OnEnable");
            }
            else if (!run && b.m_Running)
            {
                b.m_Running = false;
                Call(b, "OnDisable");
                if (!b.m_GameObject.activeInHierarchy)
                {
                    StopCoroutines(b as MonoBehaviour, null);
                }
            }
        }

        internal static void ComponentDestroyed(Component c, bool wasActive)
        {
            Behaviour b = c as Behaviour;
            if (b == null)
            {
                return;
            }
            if (b.m_Running)
            {
                b.m_Running = false;
                Call(b, "OnDisable");
            }
            if (b.m_Awoken)
            {
                Call(b, "OnDestroy");
            }
            s_Behaviours.Remove(b);
            s_Invokes.RemoveAll(i => i.m_Target == b);
            s_Routines.RemoveAll(r => r.m_Owner == b);
        }

        internal static void QueueDestroy(Object obj, float time)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        static object Call(Behaviour b, string method)
        {
            MethodInfo m = Messages.Find(b.GetType(), method, 0);
            if (m == null)
            {
                return null;
            }
            return Invoke(b, m, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // One frame of the player, deltaTime seconds after the last one.
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Behaviour[] all = s_Behaviours.ToArray();
            foreach (Behaviour b in all)
            {
                if (b.m_Running && !b.m_Started && !b.m_Destroyed)
                {
                    b.m_Started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine((MonoBehaviour)b, routine, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per Step, on the same deltaTime as Update, whereas
            // Unity runs it zero or more times a frame on its own fixed timestep.
            RunPhase(all, "FixedUpdate");
            RunPhase(all, "Update");
            RunInvokes();
            RunRoutines(false);
            RunPhase(all, "LateUpdate");
            // Coroutines waiting on WaitForEndOfFrame resume straight after LateUpdate; Unity
            // resumes them once the frame has been rendered, a step this loop does not have.
            RunRoutines(true);
            RunDestroys();
            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                s_PendingLevel = null;
                FinishLoadLevel(level);
            }
            Input.EndFrame();
        }

        static void RunPhase(Behaviour[] all, string method)
        {
            foreach (Behaviour b in all)
            {
                if (b.m_Running && b.m_Started && !b.m_Destroyed)
                {
                    Call(b, method);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            s_Invokes.Add(new Invocation { m_Target = target, m_Method = method, m_Time = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(i => i.m_Target == target && (method == null || i.m_Method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation i in s_Invokes.ToArray())
            {
                if (i.m_Time > Time.time || !s_Invokes.Contains(i))
                {
                    continue;
                }
                s_Invokes.Remove(i);
                if (i.m_Target != null && i.m_Target.m_GameObject.activeInHierarchy)
                {
                    Messages.Call(i.m_Target, i.m_Method, null);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Routine r = new Routine { m_Owner = owner, m_Name = name };
            r.m_Stack.Push(routine);
            // Like Unity, a coroutine runs to its first yield at once.
            if (Advance(r))
            {
                s_Routines.Add(r);
            }
            return r.m_Handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in s_Routines.FindAll(r => r.m_Owner == owner && (name == null || r.m_Name == name)))
            {
                r.m_Handle.m_Done = true;
                s_Routines.Remove(r);
            }
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in s_Routines.ToArray())
            {
                if (!s_Routines.Contains(r) || (r.m_Wait is WaitForEndOfFrame) != endOfFrame || !Ready(r))
                {
                    continue;
                }
                if (!Advance(r))
                {
                    s_Routines.Remove(r);
                }
            }
        }

        static bool Ready(Routine r)
        {
            object w = r.m_Wait;
            if (w is WaitForSeconds)
            {
                return Time.time >= r.m_WakeTime;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).m_Done;
            }
            if (w is WWW)
            {
                return ((WWW)w).isDone;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            return true;
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Advance(Routine r)
        {
            while (r.m_Stack.Count > 0)
            {
                if (r.m_Owner == null)
                {
                    return false;
                }
                IEnumerator top = r.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    r.m_Handle.m_Done = true;
                    return false;
                }
                if (!more)
                {
                    r.m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    r.m_Stack.Push((IEnumerator)current);
                    continue;
                }
                r.m_Wait = current;
                if (current is WaitForSeconds)
                {
                    r.m_WakeTime = Time.time + ((WaitForSeconds)current).m_Seconds;
                }
                return true;
            }
            r.m_Handle.m_Done = true;
            return false;
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in s_DestroyQueue.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    s_DestroyQueue.Remove(d);
                    if (d.Key != null)
                    {
                        d.Key.DestroyNow();
                    }
                }
            }
        }

        internal static void LoadLevel(string name)
        {
            s_PendingLevel = name;
        }

        static void FinishLoadLevel(string name)
        {
            foreach (GameObject root in s_Roots.ToArray())
            {
                if (!root.m_KeepOnLoad)
                {
                    root.DestroyNow();
                }
            }
            // Scenes are not in the tree: a level is blank, holding what a new scene holds, its main camera, and flat
            // ground at height 0 to stand and walk on (the game's scenes name their walk surface "..._xzm").
            NewSceneCamera();
            new GameObject(name + "_xzm").AddComponent<BoxCollider>().size = new Vector3(10000f, 0f, 10000f);
            int level = Application.LevelLoaded(name);
            foreach (Behaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Awoken && !b.m_Destroyed)
                {
                    MethodInfo m = Messages.Find(b.GetType(), "OnLevelWasLoaded", 1);
                    if (m != null)
                    {
                        Invoke(b, m, new object[] { level });
                    }
                }
            }
        }

        public static GameObject NewSceneCamera()
        {
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            return cam;
        }

        // Sends a message to every live behaviour, as the player does on quit.
        public static void Broadcast(string method)
        {
            foreach (Behaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Awoken && !b.m_Destroyed)
                {
                    Call(b, method);
                }
            }
        }
    }
}
