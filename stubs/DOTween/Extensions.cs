// Stand-in for DOTween's extension classes: the chained settings (SetEase, SetDelay, SetId,
// SetLoops, OnComplete), Kill on a tween (a null tween is ignored), and the DO... shortcuts on
// Transform and Material that tween their position, rotation, scale or colour.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        // -1 loops for ever; every loop restarts from the beginning.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.Stop(complete);
            }
        }
    }

    public static class ShortcutExtensions
    {
        // snapping (rounding to whole numbers) is not done; callers pass false.
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(() => t.position, v => t.position = v, endValue, duration, DOTween.LerpVector, t);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return DOTween.Make(() => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration, Lerp, t);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Make(() => t.localPosition, v => t.localPosition = v, endValue, duration, DOTween.LerpVector, t);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return DOTween.Make(() => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration, Lerp, t);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return DOTween.Make(() => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration, Lerp, t);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Make(() => t.localScale, v => t.localScale = v, endValue, duration, DOTween.LerpVector, t);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Goes the short way to the rotation given as Euler angles.
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return t.DORotateQuaternion(Quaternion.Euler(endValue), duration);
        }

        public static Tweener DORotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            return DOTween.Make(() => t.rotation, q => t.rotation = q, endValue, duration, Quaternion.Slerp, t);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration)
        {
            return DOTween.Make(() => t.localRotation, q => t.localRotation = q, endValue, duration, Quaternion.Slerp, t);
        }

        // Fast goes the short way to the given Euler angles; LocalAxisAdd turns by them about the
        // object's own axes, whole turns included (720 about z is two turns).
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.Fast)
            {
                return t.DOLocalRotateQuaternion(Quaternion.Euler(endValue), duration);
            }
            // The tweened value is the share of the turn done (0..1); the start is read with it.
            Quaternion start = Quaternion.identity;
            return DOTween.Make(() => { start = t.localRotation; return 0f; },
                k => t.localRotation = start * Quaternion.Euler(endValue * k), 1f, duration, Lerp, t);
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration)
        {
            return DOTween.Make(() => m.color, c => m.color = c, endValue, duration, (a, b, k) => a + (b - a) * k, m);
        }

        public static int DOKill(this Transform t, bool complete = false)
        {
            return DOTween.Kill(t, complete);
        }

        public static int DOKill(this Material m, bool complete = false)
        {
            return DOTween.Kill(m, complete);
        }

        public static int DOPause(this Transform t)
        {
            return DOTween.ForEach(t, tw => tw.paused = true);
        }

        public static int DOPlay(this Transform t)
        {
            return DOTween.ForEach(t, tw => tw.paused = false);
        }

        static float Lerp(float a, float b, float k)
        {
            return a + (b - a) * k;
        }
    }
}
