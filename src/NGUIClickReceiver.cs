// Receives NGUI's OnClick message for the game's touch scripts (NGUIEventDelegate, DragObject),
// whose own OnClick is an event and so cannot also be the message method.
using UnityEngine;

public abstract class NGUIClickReceiver : MonoBehaviour
{
    void OnClick()
    {
        Clicked();
    }

    protected abstract void Clicked();
}
