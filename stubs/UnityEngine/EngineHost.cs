// Stand-in for the Unity engine: the player loop and the host-facing API (frames, input, scenes, reset).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static float FrameTime = 0.05f;
        public static Action<string> SceneBuilder;
        public static Func<string, GameObject> PrefabProvider;
        public static Func<string, Type, Object> AssetProvider;
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static TextWriter Log = Console.Error;
        public static event Action Tick;
        public static event Action Resetting;
        public static List<string> Opened = new List<string>();
        public static List<Exception> Errors = new List<Exception>();   // exceptions the engine caught and logged, as Unity does

        public static void Frame() => Engine.Frame();

        public static void RunSeconds(float seconds)
        {
            // Time moves here only in whole frames of FrameTime seconds each, unlike Unity, where
            // frame length follows real time; for example, 1 second at 0.05 gives 20 frames.
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Reset()
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (Object.Alive(go) && (object)go.transform.m_parent == null) Engine.DestroyNow(go);
            Resetting?.Invoke();
            foreach (GameObject go in Engine.objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            Engine.Clear();
            Opened.Clear();
            Errors.Clear();
        }

        public static GameObject MakePrefab(string name)
        {
            GameObject go = new GameObject(name, false);
            go.m_isPrefab = true;
            go.m_scene = null;
            return go;
        }

        public static IEnumerable<GameObject> RootObjects
        {
            get
            {
                List<GameObject> list = new List<GameObject>();
                foreach (string scene in new[] { Engine.activeScene, Engine.DontDestroyScene })
                    foreach (GameObject go in Engine.objects)
                        if (!go.m_destroyed && (object)go.transform.m_parent == null && !go.m_isPrefab && go.m_scene == scene) list.Add(go);
                return list;
            }
        }

        public static void PressMouse(Vector3 screenPos) => Input.s_events.Enqueue(new Input.Event { kind = 1, pos = screenPos });
        public static void MoveMouse(Vector3 screenPos) => Input.s_events.Enqueue(new Input.Event { kind = 2, pos = screenPos });
        public static void ReleaseMouse() => Input.s_events.Enqueue(new Input.Event { kind = 3 });
        public static void PressKey(KeyCode key) => Input.s_keys.Add(key);

        public static void SendMessage(GameObject go, string method)
        {
            foreach (Component c in go.m_components.ToArray())
                if (!c.m_destroyed) Engine.SendMessage(c, method);
        }

        // OnApplicationPause(bool) to every live, awake behaviour of an active object.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
                if (!mb.m_destroyed && mb.m_awoken && mb.gameObject.activeInHierarchy) Engine.SendMessage(mb, "OnApplicationPause", paused);
        }

        internal static void RaiseTick() => Tick?.Invoke();
    }
}
