// Stand-in for NGUI's UIScrollView: moving the view shifts its object; ResetPosition moves it
// back by all it has been moved.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    Vector3 mMoved = Vector3.zero;

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        mMoved += relative;
    }

    public void ResetPosition()
    {
        transform.localPosition -= mMoved;
        mMoved = Vector3.zero;
    }
}
