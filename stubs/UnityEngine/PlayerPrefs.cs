// Stand-in for the Unity engine: PlayerPrefs, kept in <persistentDataPath>/PlayerPrefs.json and written through on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Holds the prefs in a dictionary loaded from a JSON file in the persistent data folder, and
    /// reloads it whenever that folder setting changes. Unity writes to disk on quit or on Save;
    /// here every set or delete rewrites the whole file at once.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_file, s_folder;

        internal static void Drop() { s_values = null; s_folder = null; }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null && s_folder == Application.persistentDataSetting) return s_values;
                s_folder = Application.persistentDataSetting;
                s_file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                s_values = new Dictionary<string, object>();
                if (File.Exists(s_file))
                    foreach (KeyValuePair<string, JsonNode> kv in JsonNode.Parse(File.ReadAllText(s_file)).AsObject())
                    {
                        JsonObject o = kv.Value.AsObject();
                        string type = (string)o["type"];
                        s_values[kv.Key] = type == "int" ? (int)o["value"] : type == "float" ? (float)o["value"] : (object)(string)o["value"];
                    }
                return s_values;
            }
        }

        static void Write()
        {
            JsonObject root = new JsonObject();
            foreach (KeyValuePair<string, object> kv in s_values)
            {
                JsonObject o = new JsonObject();
                if (kv.Value is int i) { o["type"] = "int"; o["value"] = i; }
                else if (kv.Value is float f) { o["type"] = "float"; o["value"] = f; }
                else { o["type"] = "string"; o["value"] = (string)kv.Value; }
                root[kv.Key] = o;
            }
            File.WriteAllText(s_file, root.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
        }

        static void Set(string key, object value) { Values[key] = value; Write(); }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
        public static void Save() { _ = Values; Write(); }
    }
}
