// Stand-in for the Unity engine: Resources (text files from the Resources folder, prefabs and assets from the host, blank art).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Finds text files by walking the Resources folder and asks the host for prefabs and other
    /// assets. Each live result is cached by lowercased path and type. Unlike Unity, a missing
    /// concrete ScriptableObject or stub asset type is made blank instead of giving null.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_cache = new Dictionary<(string, Type), Object>();

        internal static void Clear() => s_cache.Clear();

        // Unity code casts the untyped load: a text file when one exists, else the prefab.
        public static Object Load(string path) => (Object)LoadText(path) ?? Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            string key = Normalize(path);
            if (type == typeof(TextAsset)) return LoadText(path);
            if (s_cache.TryGetValue((key, type), out Object cached) && Object.Alive(cached)) return cached;
            Object result;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = EngineHost.PrefabProvider?.Invoke(key);
                result = prefab == null ? null : type == typeof(GameObject) ? prefab : (Object)prefab.GetComponent(type);
            }
            else
            {
                result = EngineHost.AssetProvider?.Invoke(key, type);
                if (result == null && typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
                    result = ScriptableObject.CreateInstance(type);
                else if (result == null && type.Assembly == Engine.StubsAssembly && !type.IsAbstract
                         && !typeof(Component).IsAssignableFrom(type) && type != typeof(Object) && type != typeof(GameObject))
                    result = (Object)Activator.CreateInstance(type, true);
                if (result != null && string.IsNullOrEmpty(result.name)) result.name = path.Replace('\\', '/').TrimEnd('/').Split('/')[^1];
            }
            if (result != null) s_cache[(key, type)] = result;
            return result;
        }

        // Loaded at once, done on the next frame.
        public static ResourceRequest LoadAsync(string path) =>
            new ResourceRequest { m_asset = Load(path), m_doneFrame = Time.frameCount + 1 };

        internal static string Normalize(string path) => path.Replace('\\', '/').Trim('/').ToLowerInvariant();

        // <ResourcesRoot>/<path>.<any extension>, matching every segment without regard to case.
        static TextAsset LoadText(string path)
        {
            string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
            string dir = EngineHost.ResourcesRoot;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (dir == null || !Directory.Exists(dir)) return null;
                dir = Match(Directory.GetDirectories(dir), parts[i], false);
            }
            if (dir == null || !Directory.Exists(dir)) return null;
            string file = Match(Directory.GetFiles(dir), parts[parts.Length - 1], true);
            return file == null ? null : new TextAsset(File.ReadAllBytes(file), parts[parts.Length - 1]);
        }

        static string Match(string[] entries, string name, bool stripExtension)
        {
            Array.Sort(entries, StringComparer.Ordinal);
            foreach (string e in entries)
            {
                string n = stripExtension ? Path.GetFileNameWithoutExtension(e) : Path.GetFileName(e);
                if (stripExtension && e.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) return e;
            }
            return null;
        }
    }
}
