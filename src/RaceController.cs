// The player's race controls: a swipe over this object (NGUI's OnPress / OnDrag messages) becomes
// a direction, up to jump and left or right to change lanes, reported through onController. The
// same directions name IntelligentModule's tutorial tips.
using UnityEngine;

public class RaceController : MonoBehaviour
{
    public enum E_ControllerType
    {
        eUp,
        eLeft,
        eRight,
    }

    public delegate void ControllerCallback(E_ControllerType controllerType);
    public event ControllerCallback onController;

    /// <summary>
    /// The shortest swipe, in screen pixels, that counts.
    /// </summary>
    public float minSwipeLength = 30f;

    protected Vector2 mSwipe = Vector2.zero;

    void OnPress(bool isPressed)
    {
        // The direction is read when the finger lifts: the longer axis wins, and a swipe down
        // does nothing.
        if (!isPressed && onController != null && mSwipe.magnitude >= minSwipeLength)
        {
            if (Mathf.Abs(mSwipe.x) > Mathf.Abs(mSwipe.y))
            {
                onController(mSwipe.x < 0 ? E_ControllerType.eLeft : E_ControllerType.eRight);
            }
            else if (mSwipe.y > 0)
            {
                onController(E_ControllerType.eUp);
            }
        }
        mSwipe = Vector2.zero;
    }

    void OnDrag(Vector2 delta)
    {
        mSwipe += delta;
    }
}
