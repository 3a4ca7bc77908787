// Stand-ins for Unity's Bounds, Ray, RaycastHit and LayerMask: plain value types used by
// the physics stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 size { get { return extents * 2f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds o)
        {
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
        }

        // Distance along the ray to where it enters the box (0 when it starts inside), or -1.
        internal float IntersectRay(Ray ray)
        {
            float near = 0f, far = float.MaxValue;
            Vector3 lo = min, hi = max;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : (i == 1 ? ray.origin.y : ray.origin.z);
                float d = i == 0 ? ray.direction.x : (i == 1 ? ray.direction.y : ray.direction.z);
                float l = i == 0 ? lo.x : (i == 1 ? lo.y : lo.z);
                float h = i == 0 ? hi.x : (i == 1 ? hi.y : hi.z);
                if (System.Math.Abs(d) < 1e-8f)
                {
                    // A NaN origin lies in no box.
                    if (!(o >= l && o <= h))
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (l - o) / d, t2 = (h - o) / d;
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
                if (near > far)
                {
                    return -1f;
                }
            }
            return near;
        }
    }

    public struct Ray
    {
        private Vector3 mDirection;

        public Vector3 origin;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            mDirection = direction.normalized;
        }

        public Vector3 direction
        {
            get { return mDirection; }
            set { mDirection = value.normalized; }
        }

        public Vector3 GetPoint(float distance) { return origin + mDirection * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Vector2 textureCoord { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        private static readonly List<string> sLayers = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI"
        };

        // Known names keep their number; any other name gets the next free layer (up to 31).
        public static int NameToLayer(string layerName)
        {
            // Unity returns -1 for a name not defined in its layer settings; this stub does so
            // only once all 32 slots are taken.
            int i = sLayers.IndexOf(layerName);
            if (i < 0 && sLayers.Count < 32)
            {
                sLayers.Add(layerName);
                i = sLayers.Count - 1;
            }
            return i;
        }
    }
}
