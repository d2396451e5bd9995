// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, local/world position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores local position, rotation and scale and derives world values by walking up the parent
    /// chain. With worldPositionStays, SetParent keeps the world values by dividing the scale on
    /// each axis, giving 0 where the parent axis is 0. A detached object keeps its old scene, or
    /// takes the active scene if it had none.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Quaternion rotation
        {
            get => (object)m_parent == null ? localRotation : m_parent.rotation * localRotation;
            set => localRotation = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => (object)m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => (object)m_parent == null ? localPosition : m_parent.TransformPoint(localPosition);
            set => localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public Transform parent { get => m_parent; set => SetParent(value); }
        public Transform root { get { Transform t = this; while ((object)t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount => m_children.Count;
        public Transform GetChild(int index) => m_children[index];
        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_parent)) return;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            string scene = root.gameObject.m_scene;
            if ((object)m_parent != null) Engine.RemoveRef(m_parent.m_children, this);
            m_parent = p;
            if ((object)p != null) p.m_children.Add(this);
            else gameObject.m_scene = scene ?? Engine.activeScene;
            if (worldPositionStays)
            {
                rotation = wr;
                Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z);
                position = wp;
            }
            Engine.Refresh(gameObject);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        void SetSiblingIndex(int index)
        {
            if ((object)m_parent == null) return;
            List<Transform> list = m_parent.m_children;
            Engine.RemoveRef(list, this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        // A blank child is made for each missing step (engine content is not written).
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.Child(part);
                if (next == null)
                {
                    GameObject blank = new GameObject(part);
                    blank.transform.SetParent(t, false);
                    next = blank.transform;
                }
                t = next;
            }
            return t;
        }
        Transform Child(string n)
        {
            foreach (Transform c in m_children) if (!c.m_destroyed && c.gameObject.name == n) return c;
            return null;
        }
    }

    // Anchors and pivot at the centre: anchoredPosition is localPosition's x and y.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
