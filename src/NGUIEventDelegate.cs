// The game's NGUIEventDelegate: turns the NGUI messages sent to its object (OnPress, OnDrag,
// OnClick) into the events OnTouchBegin, OnMoving(sender, delta), OnTouchEnd and OnClick.
using UnityEngine;

public class NGUIEventDelegate : NGUIClickReceiver
{
    public delegate void EventNGUI(NGUIEventDelegate sender);
    public delegate void EventNGUIMoving(NGUIEventDelegate sender, Vector2 delta);

    public event EventNGUI OnClick;
    public event EventNGUI OnTouchBegin;
    public event EventNGUIMoving OnMoving;
    public event EventNGUI OnTouchEnd;

    void OnPress(bool isPressed)
    {
        EventNGUI handler = isPressed ? OnTouchBegin : OnTouchEnd;
        if (handler != null)
        {
            handler(this);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (OnMoving != null)
        {
            OnMoving(this, delta);
        }
    }

    protected override void Clicked()
    {
        if (OnClick != null)
        {
            OnClick(this);
        }
    }
}
