// Stand-in for NGUI's UICamera: the touch state that the host sets before it sends OnPress,
// OnDrag, OnClick or OnDrop to the touched object, and the camera the UI is seen through.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static Vector2 lastTouchPosition;

    public static Camera mainCamera
    {
        get { return Camera.main; }
    }

    public bool allowMultiTouch = true;
}
