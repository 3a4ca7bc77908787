// Stand-in for DOTween's Vector3Wrapper surrogate: a Vector3 in a wrapper, made by an explicit
// cast from a Vector3 and turned back into one implicitly (so DOTween.To takes it as a Vector3).
using UnityEngine;

namespace DG.Tweening.Core.Surrogates
{
    public struct Vector3Wrapper
    {
        public Vector3 value;

        public static explicit operator Vector3Wrapper(Vector3 v)
        {
            return new Vector3Wrapper { value = v };
        }

        public static implicit operator Vector3(Vector3Wrapper w)
        {
            return w.value;
        }
    }
}
