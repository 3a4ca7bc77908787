// Stand-in for Spine's SkeletonAnimation component (spine-unity): it keeps the animation name, the
// loop flag and the skeleton's tint that code sets. Nothing is drawn or animated.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    // The animation to play; an empty name plays none.
    public string AnimationName;
    public bool loop;

    private Spine.Skeleton mSkeleton;

    public Spine.Skeleton skeleton
    {
        get
        {
            if (mSkeleton == null)
                mSkeleton = new Spine.Skeleton();
            return mSkeleton;
        }
    }
}
