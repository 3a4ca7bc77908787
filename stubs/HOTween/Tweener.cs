// Stand-in for HOTween's Tweener and Sequence. A Tweener moves named fields or properties of its
// target (found by reflection) from their values at its start to the given ones (Vector3, Color,
// Quaternion by Slerp), with delay, ease, loops and OnComplete; a Sequence plays appended
// tweeners one after another.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public class Tweener
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float waited;
        internal float position;
        internal int loops = 1;
        internal int loopsDone;
        internal bool yoyo;
        internal bool started;
        internal bool killed;
        internal EaseType ease;
        internal Action onComplete;
        readonly List<(string name, object value, bool relative)> mProps = new List<(string, object, bool)>();
        readonly List<Action<float>> mApply = new List<Action<float>>();

        internal Tweener()
        {
        }

        internal Tweener(object target, float duration, TweenParms p)
        {
            this.target = target;
            this.duration = duration;
            mProps.AddRange(p.props);
            ease = p.ease;
            delay = p.delay;
            loops = p.loops;
            yoyo = p.yoyo;
            onComplete = p.onComplete;
        }

        // Reads the start values of the props, the first time the tween runs.
        internal virtual void Begin()
        {
            foreach (var p in mProps)
            {
                MemberInfo m = Find(target.GetType(), p.name);
                PropertyInfo pi = m as PropertyInfo;
                FieldInfo fi = m as FieldInfo;
                if (m == null)
                {
                    Debug.LogError("HOTween: " + target.GetType().Name + " has no " + p.name);
                    continue;
                }
                object start = pi != null ? pi.GetValue(target) : fi.GetValue(target);
                // Only a Vector3 prop adds a relative end value to its start here. HOTween also
                // applies relative end values to numeric props.
                object end = p.relative && start is Vector3 v ? v + (Vector3)p.value : p.value;
                mApply.Add(k =>
                {
                    object value = Lerp(start, end, k);
                    if (pi != null)
                    {
                        pi.SetValue(target, value);
                    }
                    else
                    {
                        fi.SetValue(target, value);
                    }
                });
            }
        }

        static MemberInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; type != null; type = type.BaseType)
            {
                MemberInfo m = (MemberInfo)type.GetProperty(name, flags) ?? type.GetField(name, flags);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        static object Lerp(object a, object b, float k)
        {
            if (a is Vector3 v)
            {
                return v + ((Vector3)b - v) * k;
            }
            if (a is Quaternion q)
            {
                return Quaternion.Slerp(q, (Quaternion)b, k);
            }
            if (a is Color c)
            {
                return c + ((Color)b - c) * k;
            }
            // Any other type, float and int included, keeps its start value until the eased
            // position reaches 1 and then jumps to its end value. HOTween instead moves numbers
            // smoothly between the two.
            return k < 1 ? a : b;
        }

        // Puts the tween at time t (0..duration) of the current loop; odd yoyo loops run back.
        internal virtual void Goto(float t)
        {
            float e = Eased(duration > 0 ? t / duration : 1);
            if (yoyo && loopsDone % 2 == 1)
            {
                e = 1 - e;
            }
            foreach (Action<float> apply in mApply)
            {
                apply(e);
            }
        }

        internal virtual bool Has(object t)
        {
            return target != null && ReferenceEquals(target, t);
        }

        // True when the target is a Unity object that has been destroyed.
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
                    Drop();
                    HOTween.Call(onComplete);
                    return;
                }
                if (duration <= 0)
                {
                    position = 0;
                    return;
                }
                position -= duration;
            }
            Goto(position);
        }

        internal void Drop()
        {
            killed = true;
            HOTween.Remove(this);
        }

        float Eased(float k)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case EaseType.EaseInBack:
                    return k * k * ((s + 1) * k - s);
                case EaseType.EaseOutBack:
                    k -= 1;
                    return k * k * ((s + 1) * k + s) + 1;
                default:
                    return k;
            }
        }
    }

    public class Sequence : Tweener
    {
        class Item
        {
            public float at;
            public Tweener tween;
            public bool done;
        }

        readonly List<Item> mItems = new List<Item>();

        public Sequence(SequenceParms parms)
        {
            onComplete = parms.onComplete;
        }

        public Sequence Append(Tweener t)
        {
            // The sequence drives the tweener from now on.
            HOTween.Remove(t);
            mItems.Add(new Item { at = duration, tween = t });
            duration += t.duration;
            return this;
        }

        public void Play()
        {
            HOTween.Add(this);
        }

        internal override void Goto(float t)
        {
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
                Tweener tw = item.tween;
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
                    HOTween.Call(tw.onComplete);
                    if (killed)
                    {
                        return;
                    }
                }
            }
        }

        internal override bool Has(object t)
        {
            return mItems.Exists(item => item.tween.Has(t));
        }

        internal override bool TargetGone()
        {
            return mItems.Exists(item => item.tween.TargetGone());
        }
    }
}
