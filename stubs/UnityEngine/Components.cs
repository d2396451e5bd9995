// Stand-in for the Unity engine: sound, particles, renderers, colliders, camera and canvas components (data holders, nothing is drawn or played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
    }

    public class LineRenderer : Renderer
    {
        List<Vector3> m_positions = new List<Vector3>();
        public int positionCount
        {
            get => m_positions.Count;
            set { while (m_positions.Count < value) m_positions.Add(Vector3.zero); if (m_positions.Count > value) m_positions.RemoveRange(value, m_positions.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) => m_positions[index] = position;
    }

    public class TrailRenderer : Renderer { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    // Screen pixels map to world units one to one, with world (0,0) at the centre of the screen.
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
