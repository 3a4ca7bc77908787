// The framework's spring-bone component: makes the bones under its object swing after their
// movement. The engine stand-in has no bone motion, so it keeps its switches and values.
using UnityEngine;

namespace TORVILOR
{
    public class SpringSkeleton : MonoBehaviour
    {
        // How much the bones swing (0 = none).
        public float DynamicRatio = 1f;

        protected bool mEnabled = true;
        protected float mScale = 1f;

        public void SetEnable(bool enable)
        {
            mEnabled = enable;
        }

        // The size of the model the springs are on, which scales their swing.
        public void SetScale(float scale)
        {
            mScale = scale;
        }
    }
}
