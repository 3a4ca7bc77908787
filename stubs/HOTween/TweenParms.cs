// Stand-in for HOTween's TweenParms and SequenceParms (the fluent settings of a tween or a
// sequence) and its Core.TweenDelegate callback types and TweenEvent (the parms passed on).
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    public class TweenParms
    {
        internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
        internal EaseType ease;
        internal float delay;
        internal int loops = 1;
        internal bool yoyo;
        internal Action onComplete;

        public TweenParms Prop(string propName, object endValue)
        {
            props.Add((propName, endValue, false));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        // -1 loops for ever.
        public TweenParms Loops(int count, LoopType loopType)
        {
            loops = count;
            yoyo = loopType == LoopType.YoyoInverse;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback callback)
        {
            onComplete = () => callback?.Invoke();
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms callback, params object[] parms)
        {
            onComplete = () => callback?.Invoke(new TweenEvent(parms));
            return this;
        }
    }

    /// <summary>
    /// Carries only the values given to OnComplete, unlike HOTween's TweenEvent, which also gives
    /// the tween that raised the event.
    /// </summary>
    public class TweenEvent
    {
        // The values given to OnComplete after the callback.
        public readonly object[] parms;

        internal TweenEvent(object[] parms)
        {
            this.parms = parms;
        }
    }

    public class SequenceParms
    {
        internal Action onComplete;

        public SequenceParms OnComplete(TweenDelegate.TweenCallbackWParms callback, params object[] parms)
        {
            onComplete = () => callback?.Invoke(new TweenEvent(parms));
            return this;
        }
    }
}

namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();

        public delegate void TweenCallbackWParms(TweenEvent e);
    }
}
