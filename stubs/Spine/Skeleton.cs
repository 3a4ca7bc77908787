// Stand-in for Spine's Skeleton (the runtime skeleton behind a SkeletonAnimation): only its alpha,
// which the game sets both as field `a` (older runtime) and as property `A` (newer runtime).
namespace Spine
{
    public class Skeleton
    {
        public float a = 1f;

        public float A
        {
            get { return a; }
            set { a = value; }
        }
    }
}
