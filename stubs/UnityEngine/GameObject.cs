// Stand-in for the Unity engine: GameObject (components, activation, tags, lenient lookups of engine content).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly RectTransform m_transform;
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_activeState;      // activeInHierarchy as last processed (Awake/OnEnable/OnDisable sent)
        internal bool m_isPrefab;         // template root: never active, in no scene
        internal string m_scene;          // scene of a root object

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            m_scene = Engine.activeScene;
            Engine.objects.Add(this);
            m_activeState = live && activeInHierarchy;
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here; Unity rejects a tag that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed) return false;
                Transform p = m_transform.m_parent;
                return (object)p == null ? !m_isPrefab : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            m_activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (Find(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            if (type == typeof(Transform) || type == typeof(RectTransform)) return m_transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            if (m_activeState) Engine.Activate(c);
            return c;
        }

        internal Component Find(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Lenient for engine types (a blank one is added), strict for the game's own types.
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>
        /// Unity's GetComponent returns null when no match is attached and never adds one.
        /// </summary>
        public Component GetComponent(Type type)
        {
            Component c = Find(type);
            if (c == null && Engine.IsBlankable(type)) c = AddComponent(type);
            return c;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components) if (!c.m_destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        // An active object of the loaded scenes by name or path; a blank one when none exists.
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.LiveSceneObjects())
                if (go.activeInHierarchy && EndsWith(go.transform, parts)) return go;
            // Unity's GameObject.Find returns null when nothing matches, where this stub creates a
            // new object.
            GameObject blank = new GameObject(parts[0]);
            return parts.Length == 1 ? blank : blank.transform.Find(string.Join("/", parts, 1, parts.Length - 1)).gameObject;
        }

        static bool EndsWith(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.m_parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return true;
        }

        /// <summary>
        /// Unity throws for a tag not defined in the project; this stub accepts any string and can
        /// return an empty array.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.LiveSceneObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
