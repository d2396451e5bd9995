// Stand-in for DOTween's Tween/Tweener/Sequence (DG.Tweening): linear tweens with delay, loops and callbacks, run by the engine stand-in's frames.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens advance by frame time: Update waits out the delay, then moves the position and ends a
    /// loop each time it passes the duration, with Yoyo mirroring odd loops. A Tweener reads its
    /// start value at its first Render and writes a straight interpolation toward the end value. No
    /// ease is ever applied, so motion is always linear, unlike DOTween. A Sequence takes appended
    /// tweens out of the frame list and renders each at its own offset as the Sequence's position
    /// moves.
    /// </summary>
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist here, and none of them changes the motion.
    /// </summary>
    public enum Ease { Linear, OutBack, InOutQuad }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete, onUpdate, onKill, onPause;
        internal Sequence sequence;
        internal bool isPlaying = true, isKilled, isComplete, started;
        internal float delayDone, position;
        internal int loopsDone;

        // Puts the tween at pos (0..duration) of one loop.
        internal abstract void Render(float pos, bool callbacks);

        internal abstract bool TargetGone();

        float LoopPos(float p)
        {
            return loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? duration - p : p;
        }

        void EndLoop(bool callbacks)
        {
            Render(LoopPos(duration), callbacks);
            loopsDone++;
            if (loops >= 0 && loopsDone >= Math.Max(loops, 1))
            {
                isComplete = true;
                position = duration;
                return;
            }
            if (loopType == LoopType.Restart) Render(0, callbacks);
        }

        // One frame of a playing top-level tween.
        internal void Update(float dt)
        {
            if (!isPlaying || isKilled || isComplete) return;
            if (delayDone < delay)
            {
                delayDone += dt;
                if (delayDone < delay) return;
                dt = delayDone - delay;
                delayDone = delay;
            }
            if (duration <= 0)
            {
                EndLoop(true);
            }
            else
            {
                position += dt;
                while (position >= duration && !isComplete)
                {
                    position -= duration;
                    EndLoop(true);
                }
                if (!isComplete) Render(LoopPos(position), true);
            }
            if (isKilled) return;
            DOTween.Fire(onUpdate);
            if (isComplete && !isKilled)
            {
                DOTween.Fire(onComplete);
                Kill(false);
            }
        }

        internal void Complete(bool withCallbacks)
        {
            if (isKilled || isComplete || loops < 0) return;
            delayDone = delay;
            while (!isComplete) EndLoop(withCallbacks);
            if (withCallbacks) DOTween.Fire(onComplete);
            Kill(false);
        }

        internal void Kill(bool complete)
        {
            if (isKilled) return;
            if (complete) Complete(true);
            if (isKilled) return;
            isKilled = true;
            isPlaying = false;
            DOTween.Fire(onKill);
        }

        internal void Pause()
        {
            if (isKilled || !isPlaying) return;
            isPlaying = false;
            DOTween.Fire(onPause);
        }

        internal void Restart(bool includeDelay, float changeDelayTo)
        {
            if (isKilled) return;
            if (changeDelayTo >= 0) delay = changeDelayTo;
            delayDone = includeDelay ? 0 : delay;
            loopsDone = 0;
            position = 0;
            isComplete = false;
            if (started) Render(0, false);
            isPlaying = true;
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void Startup();

        internal abstract void Apply(float t);

        internal abstract void MakeFrom();

        internal override void Render(float pos, bool callbacks)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            Apply(duration > 0 ? Math.Min(pos / duration, 1f) : 1f);
        }

        internal override bool TargetGone()
        {
            return target is UnityEngine.Object o && o == null;
        }
    }

    // A tween between two values read and written through a getter and a setter.
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly Func<T> get;
        readonly Action<T> set;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> adjustEnd;
        T start, end;

        internal ValueTweener(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> adjustEnd = null)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            this.lerp = lerp;
            this.adjustEnd = adjustEnd;
            DOTween.Add(this);
        }

        internal override void Startup()
        {
            start = get();
            if (adjustEnd != null) end = adjustEnd(start, end);
        }

        internal override void Apply(float t)
        {
            set(lerp(start, end, t));
        }

        internal override void MakeFrom()
        {
            T current = get();
            start = end;
            end = current;
            started = true;
            set(start);
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float at;
            internal Tween tween;
            internal bool done;
            internal float Span { get { return tween.delay + tween.duration; } }
        }

        readonly List<Item> items = new List<Item>();
        float last;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal void AppendTween(Tween t)
        {
            if (t == null || t.sequence != null) return;
            t.sequence = this;
            t.isPlaying = false;
            DOTween.Remove(t);
            items.Add(new Item { at = duration, tween = t });
            duration += t.delay + t.duration;
        }

        internal void AppendGap(float interval)
        {
            duration += interval;
        }

        static void RenderNested(Item item, float local, bool callbacks)
        {
            Tween t = item.tween;
            float p = local - t.delay;
            if (p < 0)
            {
                if (!t.started) return;
                p = 0;
            }
            t.Render(Math.Min(p, t.duration), callbacks);
            if (callbacks) DOTween.Fire(t.onUpdate);
        }

        internal override void Render(float pos, bool callbacks)
        {
            started = true;
            if (pos >= last)
            {
                foreach (Item item in items)
                {
                    if (item.done || item.at > pos) continue;
                    float local = Math.Min(pos - item.at, item.Span);
                    RenderNested(item, local, callbacks);
                    if (local >= item.Span)
                    {
                        item.done = true;
                        if (callbacks) DOTween.Fire(item.tween.onComplete);
                    }
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    Item item = items[i];
                    if (item.at > last) continue;
                    float local = Math.Max(pos - item.at, 0f);
                    if (local < item.Span) RenderNested(item, local, false);
                    if (pos < item.at + item.Span || pos <= item.at) item.done = false;
                }
            }
            last = pos;
        }

        internal override bool TargetGone()
        {
            foreach (Item item in items)
            {
                if (item.tween.TargetGone()) return true;
            }
            return false;
        }
    }
}
