// Stand-in for NGUI's UIAnchor: keeps the screen side it docks to and its pixel offset; with no
// screen to fit, it moves nothing.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Side side = Side.Center;
    public Vector2 pixelOffset = Vector2.zero;
}
