// Stand-in for the Unity engine: JsonUtility (serialized fields of [Serializable] classes, lists and arrays; over System.Text.Json).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Unity refuses to create new MonoBehaviour or ScriptableObject instances here and
            // asks for FromJsonOverwrite; this stub creates them like any other type.
            object target = Activator.CreateInstance(type, true);
            Populate(target, JsonNode.Parse(json) as JsonObject ?? throw new ArgumentException("JSON must represent an object type."));
            return target;
        }

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            // For a top-level array or list Unity gives "{}", where this stub writes a JSON array.
            return Write(obj).ToJsonString(new JsonSerializerOptions
            {
                WriteIndented = prettyPrint,
                IndentSize = 4,
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            });
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t.Assembly != Engine.StubsAssembly; t = t.BaseType) chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Cloner.IsSerialized(f) && IsSupported(f.FieldType)) yield return f;
        }

        static bool IsSupported(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSupported(t.GetElementType());
            if (IsList(t)) return IsSupported(t.GetGenericArguments()[0]);
            // Unity writes UnityEngine.Object references as an instance ID; this stub leaves such
            // fields out of both reading and writing.
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static void Populate(object target, JsonObject o)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (o != null && o.TryGetPropertyValue(f.Name, out JsonNode node)) f.SetValue(target, Read(node, f.FieldType));
                else if (f.GetValue(target) == null && f.FieldType != typeof(string)) f.SetValue(target, Read(null, f.FieldType));
            }
        }

        // Nested objects, lists and arrays are never null, as Unity's serializer.
        static object Read(JsonNode n, Type t)
        {
            if (t == typeof(string)) return n == null ? null : n is JsonValue sv && sv.GetValueKind() == JsonValueKind.String ? sv.GetValue<string>() : n.ToJsonString();
            if (t.IsPrimitive || t.IsEnum)
            {
                if (!(n is JsonValue v)) return Activator.CreateInstance(t);
                string s = v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
                if (t == typeof(bool)) return s == "true" || s == "1";
                if (t.IsEnum) return int.TryParse(s, out int e) ? Enum.ToObject(t, e) : Enum.Parse(t, s, true);
                if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';
                double d = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
                return t == typeof(float) || t == typeof(double) ? Convert.ChangeType(d, t, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
            }
            if (t.IsArray || IsList(t))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                if (n is JsonArray a) foreach (JsonNode item in a) list.Add(Read(item, et));
                if (!t.IsArray) return list;
                Array arr = Array.CreateInstance(et, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            object obj = Activator.CreateInstance(t, true);
            Populate(obj, n as JsonObject);
            return obj;
        }

        static JsonNode Write(object v)
        {
            if (v == null) return null;
            Type t = v.GetType();
            switch (v)
            {
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case float f: return JsonValue.Create(f);
                case double d: return JsonValue.Create(d);
                case Enum e: return JsonValue.Create(Convert.ToInt64(e, CultureInfo.InvariantCulture));
            }
            if (t.IsPrimitive) return JsonValue.Create(Convert.ToInt64(v, CultureInfo.InvariantCulture));
            if (v is IList list)
            {
                JsonArray a = new JsonArray();
                foreach (object item in list) a.Add(Write(item));
                return a;
            }
            JsonObject o = new JsonObject();
            foreach (FieldInfo f in SerializedFields(t))
            {
                object fv = f.GetValue(v);
                if (fv == null && f.FieldType == typeof(string)) fv = "";
                else if (fv == null) fv = Read(null, f.FieldType);
                o[f.Name] = Write(fv);
            }
            return o;
        }
    }
}
