// The game's GestureProcessor, polled by P005 each frame: reports one finger's touch and moves
// (its screen position) and two fingers' touch, moves and end (their centre and distance). The
// engine stand-in has one touch, NGUI's current touch (a new one at each press), so the
// two-finger events are declared for P005 but never raised here.
using UnityEngine;

public class GestureProcessor
{
    public delegate void EventSingleTouch(Vector2 mousePosition);
    public delegate void EventDoubleTouch(Vector2 mousePosition, float simulateDis);

    public event EventSingleTouch onSingleTouchBegin;
    public event EventSingleTouch onSingleMoving;
    public event EventDoubleTouch onDoubleTouchBegin;
    public event EventDoubleTouch onDoubleMoving;
    public event EventDoubleTouch onDoubleTouchEnd;

    protected UICamera.MouseOrTouch mLastTouch = UICamera.currentTouch;
    protected Vector2 mLastPos = UICamera.currentTouch.pos;

    public void Update()
    {
        UICamera.MouseOrTouch touch = UICamera.currentTouch;
        if (touch != mLastTouch)
        {
            mLastTouch = touch;
            mLastPos = touch.pos;
            if (onSingleTouchBegin != null)
            {
                onSingleTouchBegin(touch.pos);
            }
        }
        else if (touch.pos != mLastPos)
        {
            mLastPos = touch.pos;
            if (onSingleMoving != null)
            {
                onSingleMoving(touch.pos);
            }
        }
    }
}
