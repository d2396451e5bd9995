// Stand-in for the Unity engine: object lifecycle, messages, coroutines, invokes, deferred destroy, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        internal static readonly Assembly StubsAssembly = typeof(Object).Assembly;

        internal class PendingInvoke { internal MonoBehaviour owner; internal MethodInfo method; internal float due; internal int frame; }
        internal class PendingDestroy { internal Object obj; internal float due; }
        internal class PendingLoad { internal string name; internal AsyncOperation op; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Behaviour> startQueue = new List<Behaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static List<PendingDestroy> destroyQueue = new List<PendingDestroy>();
        internal static List<PendingLoad> sceneLoads = new List<PendingLoad>();
        internal static string activeScene = "";
        internal static double time;
        internal static int frameCount;

        internal static void Clear()
        {
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            startQueue = new List<Behaviour>();
            coroutines = new List<Coroutine>();
            invokes = new List<PendingInvoke>();
            destroyQueue = new List<PendingDestroy>();
            sceneLoads = new List<PendingLoad>();
            activeScene = "";
            time = 0;
            frameCount = 0;
            Input.Clear();
            Resources.Clear();
            PlayerPrefs.Drop();
            Random.Reset();
            Application.ResetDevice();
        }

        internal static IEnumerable<GameObject> LiveSceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.m_destroyed) continue;
                GameObject root = go.transform.root.gameObject;
                if (!root.m_isPrefab && (root.m_scene == activeScene || root.m_scene == DontDestroyScene)) yield return go;
            }
        }

        // ---------- player loop ----------
        internal static void Frame()
        {
            frameCount++;
            time += EngineHost.FrameTime;
            Input.NextFrame();

            for (int i = 0; i < startQueue.Count; i++)
            {
                Behaviour b = startQueue[i];
                b.m_startQueued = false;
                if (b.m_destroyed || b.m_started || !b.m_onEnabled) continue;
                b.m_started = true;
                if (SendMessage(b, "Start") is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e, null);
            }
            startQueue.Clear();

            List<PendingInvoke> due = invokes.Where(i => i.due <= time + 1e-4 && i.frame < frameCount).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (PendingInvoke i in due)
                if (!i.owner.m_destroyed) Call(i.owner, i.method, null);

            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.m_destroyed && mb.m_started && mb.m_onEnabled) SendMessage(mb, "Update");

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.m_done && !(c.m_wait is WaitForEndOfFrame) && Ready(c)) Step(c);

            try { EngineHost.RaiseTick(); }
            catch (Exception e) { Report(e); }

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.m_done && c.m_wait is WaitForEndOfFrame) Step(c);
            coroutines.RemoveAll(c => c.m_done);

            for (PendingDestroy d; (d = destroyQueue.FirstOrDefault(p => p.due <= time + 1e-4)) != null; )
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }

            // The first load let through goes ahead; loads still held behind it are dropped.
            for (PendingLoad l; (l = sceneLoads.Find(x => x.op.allowSceneActivation)) != null; )
            {
                sceneLoads.Clear();
                LoadNow(l.name);
                l.op.m_isDone = true;
            }
        }

        internal static void LoadNow(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.m_destroyed && (object)go.transform.m_parent == null && !go.m_isPrefab && go.m_scene != DontDestroyScene) DestroyNow(go);
            activeScene = name;
            EngineHost.SceneBuilder?.Invoke(name);
        }

        // ---------- activation ----------
        internal static void Refresh(GameObject go)
        {
            if (go.m_destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == go.m_activeState) return;
            go.m_activeState = now;
            foreach (Component c in go.m_components.ToArray())
            {
                if (go.m_activeState != now) return;
                if (now) Activate(c); else Deactivate(c);
            }
            foreach (Transform t in go.transform.m_children.ToArray()) Refresh(t.gameObject);
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || b.m_destroyed) return;
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                if (b is MonoBehaviour mb && b.GetType().Assembly != StubsAssembly) Blanks.Fill(mb);
                SendMessage(b, "Awake");
            }
            if (!b.m_gameObject.m_activeState || b.m_destroyed) return;
            if (b.m_enabled && !b.m_onEnabled)
            {
                b.m_onEnabled = true;
                SendMessage(b, "OnEnable");
                if (!b.m_started && !b.m_startQueued) { b.m_startQueued = true; startQueue.Add(b); }
            }
        }

        static void Deactivate(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (b is MonoBehaviour mb) StopCoroutines(mb);
            if (b.m_onEnabled) { b.m_onEnabled = false; SendMessage(b, "OnDisable"); }
        }

        // ---------- destroy ----------
        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    if (g.m_activeState)
                    {
                        g.m_activeState = false;
                        foreach (Component c in g.m_components.ToArray()) Deactivate(c);
                    }
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_components.ToArray()) Finish(c);
                foreach (GameObject g in tree) g.m_destroyed = true;
                Transform p = go.transform.m_parent;
                if ((object)p != null) RemoveRef(p.m_children, go.transform);
                objects.RemoveAll(g => g.m_destroyed);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o is Component c)
            {
                if (c.m_gameObject.m_activeState) Deactivate(c);
                Finish(c);
                RemoveRef(c.m_gameObject.m_components, c);
            }
            else o.m_destroyed = true;
            behaviours.RemoveAll(b => b.m_destroyed);
        }

        // Lists of engine objects are searched by reference: destroyed objects all compare equal to null.
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform t in go.transform.m_children) Collect(t.gameObject, list);
        }

        static void Finish(Component c)
        {
            if (c.m_destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
                if (mb.m_awoken) SendMessage(mb, "OnDestroy");
            }
            c.m_destroyed = true;
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

        // Most-derived method of that name (public or not, also from base classes), as Unity's messages and Invoke.
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (s_methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && (argc < 0 || m.GetParameters().Length == argc)) { found = m; break; }
            s_methods[(type, name, argc)] = found;
            return found;
        }

        internal static object SendMessage(Component c, string name, params object[] args)
        {
            MethodInfo m = FindMethod(c.GetType(), name, args.Length);
            return m == null ? null : Call(c, m, args.Length == 0 ? null : args);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        internal static void Report(Exception e)
        {
            EngineHost.Errors.Add(e);
            EngineHost.Log?.WriteLine(e.ToString());
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_methodName = methodName };
            c.m_stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines) if (ReferenceEquals(c.m_owner, owner)) c.m_done = true;
        }

        static bool Ready(Coroutine c)
        {
            if (c.m_waitFrame >= frameCount) return false;
            switch (c.m_wait)
            {
                case WaitForSeconds _: return time + 1e-4 >= c.m_waitUntil;
                case Coroutine other: return other.m_done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        static void Step(Coroutine c)
        {
            while (!c.m_done)
            {
                IEnumerator top = c.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); c.m_done = true; break; }
                if (c.m_done) break;
                if (!moved)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) c.m_done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.m_stack.Push(nested); continue; }
                c.m_wait = y;
                c.m_waitFrame = frameCount;
                if (y is WaitForSeconds w) c.m_waitUntil = (float)(time + w.m_Seconds);
                return;
            }
            foreach (Coroutine waiter in coroutines.ToArray())   // a coroutine waiting on this one goes on at once
                if (waiter.m_wait == c && !waiter.m_done) { waiter.m_wait = null; Step(waiter); }
        }

        // ---------- blanks ----------
        internal static bool IsBlankable(Type t) =>
            t.Assembly == StubsAssembly && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
            && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
    }
}
