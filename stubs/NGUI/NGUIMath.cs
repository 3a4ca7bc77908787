// Stand-in for NGUI's NGUIMath: the box around the widgets on an object and below it, in that
// object's local space, from each widget's size and pivot.
using System;
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform root)
    {
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = -min;
        foreach (UIWidget w in widgets)
        {
            // Pivot as a fraction of the size: x 0 left .. 1 right, y 0 bottom .. 1 top.
            float px = ((int)w.pivot % 3) * 0.5f;
            float py = 1f - ((int)w.pivot / 3) * 0.5f;
            for (int c = 0; c < 4; c++)
            {
                Vector3 v = new Vector3(((c & 1) - px) * w.width, ((c >> 1) - py) * w.height, 0f);
                for (Transform t = w.transform; t != root; t = t.parent)
                {
                    Vector3 s = t.localScale;
                    v = t.localPosition + t.localRotation * new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
                }
                min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}
