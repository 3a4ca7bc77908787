// Stand-in for DOTween's static DOTween class (with its Ease, RotateMode and TweenCallback): it
// keeps the live tweens, advances them once a frame from Engine.TweenUpdate, and makes, finds,
// completes and kills them by target or id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only six eases are defined in this stub; DOTween's Ease has many more, OutQuad among them.
    /// </summary>
    public enum Ease
    {
        Linear,
        InOutBack,
        InOutSine,
        OutCubic,
        OutExpo,
        OutSine,
    }

    /// <summary>
    /// Only two modes exist here; DOTween's RotateMode also has FastBeyond360 and WorldAxisAdd.
    /// </summary>
    public enum RotateMode
    {
        Fast,
        LocalAxisAdd,
    }

    public static class DOTween
    {
        static readonly List<Tween> sLive = new List<Tween>();

        /// <summary>
        /// Tweens advance only when Engine.TweenUpdate fires, with its dt, unlike DOTween, which
        /// drives them from the Update of a component it creates itself.
        /// </summary>
        static DOTween()
        {
            Engine.TweenUpdate += Update;
        }

        static void Update(float dt)
        {
            foreach (Tween t in sLive.ToArray())
            {
                if (t.killed || t.paused)
                {
                    continue;
                }
                if (t.TargetGone())
                {
                    t.Drop();
                    continue;
                }
                try
                {
                    t.Advance(dt);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    t.Drop();
                }
            }
        }

        internal static void Add(Tween t)
        {
            sLive.Add(t);
        }

        internal static void Remove(Tween t)
        {
            sLive.Remove(t);
        }

        // Runs a callback; an exception is printed and does not stop the other tweens.
        internal static void Call(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        // Acts on every live tween whose id or target is the given one; returns how many.
        internal static int ForEach(object targetOrId, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in sLive.ToArray())
            {
                if (!t.killed && (targetOrId == null || Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)))
                {
                    action(t);
                    n++;
                }
            }
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            return targetOrId == null ? 0 : ForEach(targetOrId, t => t.Stop(complete));
        }

        public static int KillAll(bool complete = false)
        {
            return ForEach(null, t => t.Stop(complete));
        }

        public static int Complete(object targetOrId)
        {
            return targetOrId == null ? 0 : ForEach(targetOrId, t => t.JumpToEnd());
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k, null);
        }

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * k), null);
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, LerpVector, null);
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            return Make(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k, null);
        }

        internal static Vector3 LerpVector(Vector3 a, Vector3 b, float k)
        {
            return a + (b - a) * k;
        }

        // A tweener that reads its start value when it starts and then sets lerp(start, end, eased).
        internal static Tweener Make<T>(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, object target)
        {
            T start = default(T);
            Tweener t = new Tweener();
            t.duration = duration;
            t.target = target;
            t.begin = () => start = getter();
            t.apply = k => setter(lerp(start, endValue, k));
            Add(t);
            return t;
        }
    }
}
