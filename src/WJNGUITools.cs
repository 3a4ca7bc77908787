// The framework's NGUI helpers.
using UnityEngine;

public static class WJNGUITools
{
    // Puts the scroll view at (x, y) from its start position, so its content sits where the
    // layout expects it.
    public static void ScrollViewAutoScroll(UIScrollView view, float x, float y)
    {
        view.ResetPosition();
        view.MoveRelative(new Vector3(x, y, 0f));
    }
}
