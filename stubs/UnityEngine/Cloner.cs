// Stand-in for the Unity engine: Instantiate's cloning (serialized fields, re-pointing into the clone) and blank scene content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null) throw new NotSupportedException("The stand-in clones game objects and components only.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CloneTree(srcRoot, null, map, sources);
            root.name = srcRoot.name + "(Clone)";
            foreach (Component c in sources) CopyFields(c, map[c], map, 0);

            Transform st = srcRoot.transform, ct = root.transform;
            if (parent == null || worldPositionStays)
            {
                ct.localPosition = st.position;
                ct.localRotation = st.rotation;
            }
            root.m_scene = Engine.activeScene;
            if (parent != null) ct.SetParent(parent, worldPositionStays);
            else Engine.Refresh(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            map[src] = go;
            RectTransform s = src.m_transform, t = go.m_transform;
            map[s] = t;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            t.sizeDelta = s.sizeDelta;
            if (parent != null) { t.m_parent = parent.m_transform; parent.m_transform.m_children.Add(t); }
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_gameObject = go;
                if (c is Behaviour b) ((Behaviour)cc).m_enabled = b.m_enabled;
                go.m_components.Add(cc);
                if (cc is MonoBehaviour mb) Engine.behaviours.Add(mb);
                map[c] = cc;
                sources.Add(c);
            }
            foreach (Transform child in src.m_transform.m_children)
                if (!child.m_destroyed) CloneTree(child.gameObject, go, map, sources);
            return go;
        }

        // Unity's rule: game classes copy their serialized fields; the engine's own data holders copy all their data.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == Engine.StubsAssembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engine && !IsSerialized(f)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) nl.Add(CopyValue(e, map, depth));
                return nl;
            }
            if (v is UnityEventBase ev) return ev.CloneWith(d => Repoint(d, map));
            if (v is Delegate del) return Repoint(del, map);
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && depth < 10)
            {
                object n = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, map, depth + 1);
                return n;
            }
            return v;
        }

        static Delegate Repoint(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate one in d.GetInvocationList())
            {
                Delegate n = one.Target is Object target && map.TryGetValue(target, out Object to)
                    ? Delegate.CreateDelegate(one.GetType(), to, one.Method) : one;
                result = Delegate.Combine(result, n);
            }
            return result;
        }
    }

    // Serialized fields of engine types that a scene would have set get blank content named after the field.
    internal static class Blanks
    {
        const int ArrayLength = 30;

        internal static void Fill(MonoBehaviour mb)
        {
            for (Type t = mb.GetType(); t != null && t.Assembly != Engine.StubsAssembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!Cloner.IsSerialized(f) || f.GetValue(mb) != null) continue;
                    Type ft = f.FieldType;
                    if (IsEngine(ft)) f.SetValue(mb, Blank(ft, f.Name, mb.transform));
                    else if (ft.IsArray && IsEngine(ft.GetElementType()))
                    {
                        Array a = Array.CreateInstance(ft.GetElementType(), ArrayLength);
                        for (int i = 0; i < ArrayLength; i++) a.SetValue(Blank(ft.GetElementType(), f.Name + i, mb.transform), i);
                        f.SetValue(mb, a);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsEngine(ft.GetGenericArguments()[0]))
                    {
                        IList l = (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < ArrayLength; i++) l.Add(Blank(ft.GetGenericArguments()[0], f.Name + i, mb.transform));
                        f.SetValue(mb, l);
                    }
                    else if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
                    else if (!ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && !(ft.Namespace ?? "").StartsWith("System"))
                        f.SetValue(mb, Activator.CreateInstance(ft, true));   // Unity's serializer leaves no serializable field null
                }
        }

        static bool IsEngine(Type t) => typeof(Object).IsAssignableFrom(t) && t.Assembly == Engine.StubsAssembly && t != typeof(Object);

        static object Blank(Type t, string name, Transform owner)
        {
            if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject))
            {
                if (t == typeof(UI.Graphic) || t == typeof(UI.MaskableGraphic)) t = typeof(UI.Image);
                if (t == typeof(UI.Selectable)) t = typeof(UI.Button);
                if (t != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(t) && !Engine.IsBlankable(t)) return null;
                GameObject go = new GameObject(name);
                go.transform.SetParent(owner, false);
                if (t == typeof(GameObject)) return go;
                if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
                return go.AddComponent(t);
            }
            if (t.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            return asset;
        }
    }
}
