// Stand-in for NGUI's UIWidget: keeps its size, pivot, depth and colour (alpha is the colour's
// alpha); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    // Declared in rows from the top, so (int)pivot % 3 is the column and / 3 the row.
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Pivot pivot = Pivot.Center;
    public int depth;
    public int width = 100;
    public int height = 100;

    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}
