// Stand-in for HOTween's static HOTween class (with its EaseType and LoopType): it keeps the live
// tweens, advances them once a frame from Engine.TweenUpdate, makes tweens of named fields or
// properties of a target, and kills them by target.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInBack,
        EaseOutBack,
    }

    public enum LoopType
    {
        // Back and forth, the way back running the ease curve in reverse.
        YoyoInverse,
    }

    public static class HOTween
    {
        static readonly List<Tweener> sLive = new List<Tweener>();

        static HOTween()
        {
            Engine.TweenUpdate += Update;
        }

        static void Update(float dt)
        {
            foreach (Tweener t in sLive.ToArray())
            {
                if (t.killed)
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

        internal static void Add(Tweener t)
        {
            if (!sLive.Contains(t))
            {
                sLive.Add(t);
            }
        }

        internal static void Remove(Tweener t)
        {
            sLive.Remove(t);
        }

        // Runs a callback; an exception is printed and does not stop the other tweens.
        internal static void Call(Action callback)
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

        // Nothing to set up: tweens run from the engine's frame loop.
        public static void Init(bool permanentInstance, bool renameInstance, bool allowOverwrite)
        {
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener t = new Tweener(target, duration, parms);
            Add(t);
            return t;
        }

        public static Tweener To(object target, float duration, string propName, object endValue)
        {
            return To(target, duration, new TweenParms().Prop(propName, endValue));
        }

        public static Tweener To(object target, float duration, string propName, object endValue, bool isRelative, EaseType easeType, float delay)
        {
            TweenParms parms = new TweenParms().Ease(easeType);
            parms.props.Add((propName, endValue, isRelative));
            parms.delay = delay;
            return To(target, duration, parms);
        }

        // Kills every tween, without calling OnComplete.
        public static void Kill()
        {
            foreach (Tweener t in sLive.ToArray())
            {
                t.Drop();
            }
        }

        // Kills the tweens of the target and the sequences that hold one.
        public static void Kill(object target)
        {
            foreach (Tweener t in sLive.ToArray())
            {
                if (t.Has(target))
                {
                    t.Drop();
                }
            }
        }
    }
}
