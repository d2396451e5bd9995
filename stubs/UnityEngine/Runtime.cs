// Stand-in for the Unity engine: Time, Input, Application, Screen, SystemInfo, Debug and their enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Game time advances only in EngineHost.Frame, by the fixed EngineHost.FrameTime.
    public static class Time
    {
        /// <summary>
        /// Gives fixed device values: an Android platform, a 1080 by 1920 screen and English. Time
        /// moves only when the host steps a frame. Unlike Unity, Input replays one queued mouse
        /// event per frame and answers only for button 0, and OpenURL and Quit just record the
        /// call.
        /// </summary>
        public static float time => (float)Engine.time;
        public static float deltaTime => EngineHost.FrameTime;
        public static int frameCount => Engine.frameCount;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal struct Event { internal int kind; internal Vector3 pos; }   // 1 press, 2 move, 3 release
        internal static Queue<Event> s_events = new Queue<Event>();
        internal static HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        static bool s_down, s_up, s_held;
        static Vector3 s_pos;

        // One queued mouse event per frame; keys pressed since the last frame are down for one frame.
        internal static void NextFrame()
        {
            s_down = s_up = false;
            if (s_events.Count > 0)
            {
                Event e = s_events.Dequeue();
                if (e.kind == 1) { s_down = true; s_held = true; s_pos = e.pos; }
                else if (e.kind == 2) s_pos = e.pos;
                else if (s_held) { s_up = true; s_held = false; }
            }
            s_keysDown = s_keys;
            s_keys = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            s_events.Clear(); s_keys.Clear(); s_keysDown.Clear();
            s_down = s_up = s_held = false; s_pos = Vector3.zero;
        }

        public static Vector3 mousePosition => s_pos;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
        public static bool GetMouseButton(int button) => button == 0 && s_held;
        public static int touchCount => s_held || s_up ? 1 : 0;
        public static bool GetKeyDown(KeyCode key) => s_keysDown.Contains(key);
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage
    {
        Czech, Danish, Dutch, English, Finnish, French, German, Hungarian, Indonesian, Italian, Norwegian, Polish,
        Portuguese, Russian, Spanish, Swedish, Turkish, Unknown
    }

    public static class Application
    {
        static string s_persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(s_persistentDataPath); return s_persistentDataPath; }
            set => s_persistentDataPath = value;
        }
        internal static string persistentDataSetting => s_persistentDataPath;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version => "1.0";
        public static bool isEditor => false;

        internal static void ResetDevice()
        {
            systemLanguage = SystemLanguage.English;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        public static void OpenURL(string url)
        {
            EngineHost.Opened.Add(url);
            Console.WriteLine("[open] " + url);
        }

        public static void Quit()
        {
            EngineHost.Opened.Add("quit");
            Console.WriteLine("[quit]");
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 420f;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "StandIn Phone";
        public static string operatingSystem => "Android OS 10 / API-29";
    }

    public static class Debug
    {
        /// <summary>
        /// With no host log set, messages are dropped, while Unity always logs them.
        /// </summary>
        public static void Log(object message) => EngineHost.Log?.WriteLine(message);
        public static void LogWarning(object message) => EngineHost.Log?.WriteLine("Warning: " + message);
        public static void LogError(object message) => EngineHost.Log?.WriteLine("Error: " + message);
    }
}
