// Stand-in for DOTween's static entry (DG.Tweening.DOTween) and its tween list, driven by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Keeps one static list of live top-level tweens; each EngineHost.Tick advances them by
    /// Time.deltaTime, kills those whose destroyed Unity object is their target, then drops killed
    /// and nested ones, and EngineHost.Resetting empties the list.
    /// </summary>
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            EngineHost.Tick += Update;
            EngineHost.Resetting += () => active.Clear();
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new ValueTweener<float>(null, () => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new ValueTweener<int>(null, () => getter(), v => setter(v), endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t));
        }

        internal static void Add(Tween t)
        {
            active.Add(t);
        }

        internal static void Remove(Tween t)
        {
            active.Remove(t);
        }

        internal static List<Tween> TweensOf(object target)
        {
            return active.FindAll(t => !t.isKilled && t.sequence == null && ReferenceEquals(t.target, target));
        }

        // A callback that throws is logged and the tweens go on (as the library's safe mode does).
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogError("DOTween callback error: " + e);
            }
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in active.ToArray())
            {
                if (t.isKilled || t.sequence != null) continue;
                if (t.TargetGone())
                {
                    t.Kill(false);
                    continue;
                }
                t.Update(dt);
            }
            active.RemoveAll(t => t.isKilled || t.sequence != null);
        }
    }
}
