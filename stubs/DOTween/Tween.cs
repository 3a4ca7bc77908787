// Stand-in for DOTween's Tween, Tweener and Sequence: a tween's own clock (delay, easing, loops,
// OnComplete) driven by DOTween's frame update; a Tweener moves one value; a Sequence runs its
// appended tweens, intervals and callbacks one after another on one timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float delay;
        internal float duration;
        internal float waited;
        internal float position;
        internal int loops = 1;
        internal int loopsDone;
        /// <summary>
        /// New tweens ease linearly in this stub, unlike DOTween, whose default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool started;
        internal bool paused;
        internal bool killed;
        internal TweenCallback onComplete;

        // Reads the start values, the first time the tween runs.
        internal virtual void Begin()
        {
        }

        // Puts the tween at time t (0..duration) of the current loop.
        internal abstract void Goto(float t);

        internal virtual void NextLoop()
        {
        }

        // True when the tween works on a Unity object that has been destroyed.
        internal virtual bool TargetGone()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !ReferenceEquals(o, null) && o == null;
        }

        internal void Advance(float dt)
        {
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay)
                {
                    return;
                }
                dt = waited - delay;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            position += dt;
            while (position >= duration)
            {
                Goto(duration);
                if (killed)
                {
                    return;
                }
                loopsDone++;
                if (loops >= 0 && loopsDone >= loops)
                {
                    Finish();
                    return;
                }
                if (duration <= 0)
                {
                    position = 0;
                    return;
                }
                // There is no loop type here: each loop restarts from the beginning, as with
                // DOTween's default Restart, and Yoyo or Incremental loops are not available.
                position -= duration;
                NextLoop();
            }
            Goto(position);
        }

        // Jumps to the end and calls OnComplete.
        internal void JumpToEnd()
        {
            if (killed)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            Goto(duration);
            if (!killed)
            {
                Finish();
            }
        }

        internal void Stop(bool complete)
        {
            if (complete)
            {
                JumpToEnd();
            }
            Drop();
        }

        internal void Drop()
        {
            killed = true;
            DOTween.Remove(this);
        }

        void Finish()
        {
            Drop();
            DOTween.Call(onComplete);
        }

        internal float Eased(float k)
        {
            switch (ease)
            {
                case Ease.OutSine:
                    return (float)Math.Sin(k * Math.PI / 2);
                case Ease.InOutSine:
                    return (float)(1 - Math.Cos(k * Math.PI)) / 2;
                case Ease.OutCubic:
                    return 1 - (1 - k) * (1 - k) * (1 - k);
                case Ease.OutExpo:
                    return k >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * k);
                case Ease.InOutBack:
                    float s = 1.70158f * 1.525f;
                    float u = k * 2;
                    if (u < 1)
                    {
                        return u * u * ((s + 1) * u - s) / 2;
                    }
                    u -= 2;
                    return (u * u * ((s + 1) * u + s) + 2) / 2;
                default:
                    return k;
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;

        // These two are also instance methods because a caller chains them without importing
        // DG.Tweening (the other settings are extension methods).
        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetId(object id)
        {
            this.id = id;
            return this;
        }

        internal override void Begin()
        {
            begin();
        }

        internal override void Goto(float t)
        {
            apply(duration > 0 ? Eased(t / duration) : 1);
        }
    }

    /// <summary>
    /// This stub's Sequence can only append; DOTween's Sequence also has Join, Insert and Prepend,
    /// with their interval and callback forms.
    /// </summary>
    public class Sequence : Tween
    {
        class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        readonly List<Item> mItems = new List<Item>();

        internal Sequence()
        {
        }

        public Sequence Append(Tween t)
        {
            // The sequence drives the tween from now on.
            DOTween.Remove(t);
            return Add(t, null, t.duration);
        }

        public Sequence AppendInterval(float interval)
        {
            return Add(null, null, interval);
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return Add(null, callback, 0);
        }

        Sequence Add(Tween t, TweenCallback callback, float length)
        {
            mItems.Add(new Item { at = duration, tween = t, callback = callback });
            duration += length;
            return this;
        }

        // The sequence's ease maps its own time; each child then runs with its own ease.
        internal override void Goto(float t)
        {
            if (duration > 0)
            {
                t = duration * Eased(t / duration);
            }
            foreach (Item item in mItems)
            {
                if (t < item.at)
                {
                    break;
                }
                if (item.done)
                {
                    continue;
                }
                Tween tw = item.tween;
                if (tw == null)
                {
                    item.done = true;
                    DOTween.Call(item.callback);
                }
                else
                {
                    if (!tw.started)
                    {
                        tw.started = true;
                        tw.Begin();
                    }
                    float local = Math.Min(t - item.at, tw.duration);
                    tw.Goto(local);
                    if (local >= tw.duration)
                    {
                        item.done = true;
                        DOTween.Call(tw.onComplete);
                    }
                }
                if (killed)
                {
                    return;
                }
            }
        }

        internal override void NextLoop()
        {
            foreach (Item item in mItems)
            {
                item.done = false;
            }
        }

        internal override bool TargetGone()
        {
            foreach (Item item in mItems)
            {
                if (item.tween != null && item.tween.TargetGone())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
