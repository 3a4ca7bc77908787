// Stand-in for Unity's Camera: the projection math of a perspective or orthographic camera that
// looks down its transform's forward axis onto the Screen.width x Screen.height screen. Nothing
// is drawn. Camera.main is the first active camera tagged MainCamera; where there is none, a
// placeholder "Main Camera" is made for it, where a new scene's camera stands: (0, 1, -10),
// looking along +z.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.Roots)
                {
                    if (root == null)
                    {
                        continue;
                    }
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                    {
                        if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                        {
                            return c;
                        }
                    }
                }
                GameObject go = Engine.CreatePlaceholder("Main Camera");
                go.tag = "MainCamera";
                go.transform.position = new Vector3(0f, 1f, -10f);
                return go.AddComponent<Camera>();
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        private float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        // Half the view's height at distance z in front of the camera.
        private float HalfHeight(float z)
        {
            return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        // x, y in pixels, z the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            Vector3 local = new Vector3((p.x / pixelWidth * 2f - 1f) * h * Aspect, (p.y / pixelHeight * 2f - 1f) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z);
            return new Vector3((local.x / (h * Aspect) + 1f) * 0.5f * pixelWidth, (local.y / h + 1f) * 0.5f * pixelHeight, local.z);
        }

        // From the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 a = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 b = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }
    }
}
