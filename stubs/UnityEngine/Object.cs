// Stand-in for the Unity engine: UnityEngine.Object (fake null, Instantiate, Destroy, DontDestroyOnLoad).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps Unity's fake null, so a destroyed object equals null and tests false. Destroy only
    /// queues the object with a due time on the game clock. DontDestroyOnLoad moves the object's
    /// root into the engine's keep-alive scene.
    /// </summary>
    public class Object
    {
        [NonSerialized] string m_name = "";
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] readonly int m_id = ++s_nextId;
        static int s_nextId;

        public virtual string name { get => m_name; set => m_name = value; }

        internal static bool Alive(Object o) => (object)o != null && !o.m_destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && !Alive(this);
        public override int GetHashCode() => m_id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Clone(original, parent, worldPositionStays);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            Engine.destroyQueue.Add(new Engine.PendingDestroy { obj = obj, due = Time.time + t });
        }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (!Alive(go)) return;
            go.transform.root.gameObject.m_scene = Engine.DontDestroyScene;
        }
    }
}
