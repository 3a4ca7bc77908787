// Stand-in for the spline path plug-in: a path through this object's child transforms (its nodes),
// in child order, straight from node to node in world space. A place on it is given as the
// fraction 0..1 of its length, as SplineMotion uses it.
using UnityEngine;

public class Spline : MonoBehaviour
{
    // A placeholder path (the missing scene held its nodes) gets two nodes, "Node_0" here and
    // "Node_1" PlaceholderLength ahead along its forward axis: a straight path with a length.
    private const float PlaceholderLength = 1000f;

    void Awake()
    {
        if (transform.childCount == 0 && Engine.IsPlaceholder(gameObject))
        {
            Engine.CreatePlaceholder("Node_0", transform);
            Engine.CreatePlaceholder("Node_1", transform).transform.localPosition = Vector3.forward * PlaceholderLength;
        }
    }

    // The path's length in world units (0 with fewer than two nodes).
    public float Length
    {
        get
        {
            float length = 0f;
            for (int i = 1; i < transform.childCount; i++)
                length += Vector3.Distance(Node(i - 1), Node(i));
            return length;
        }
    }

    public Vector3 GetPositionOnSpline(float param)
    {
        int i;
        float f;
        if (!Locate(param, out i, out f))
            return transform.childCount > 0 ? Node(0) : transform.position;
        return Vector3.Lerp(Node(i), Node(i + 1), f);
    }

    // Faces along the path at that place (the direction of its segment).
    public Quaternion GetOrientationOnSpline(float param)
    {
        int i;
        float f;
        if (!Locate(param, out i, out f))
            return transform.rotation;
        return Quaternion.LookRotation(Node(i + 1) - Node(i));
    }

    // Finds the segment (node i to node i + 1, of non-zero length) holding the fraction param of
    // the length, and the fraction f along that segment. False when the path has no length.
    private bool Locate(float param, out int segment, out float f)
    {
        segment = -1;
        f = 1f;
        float rest = (param > 0f ? Mathf.Min(param, 1f) : 0f) * Length;
        for (int i = 0; i + 1 < transform.childCount; i++)
        {
            float d = Vector3.Distance(Node(i), Node(i + 1));
            if (d <= 0f)
                continue;
            segment = i;
            if (rest <= d)
            {
                f = rest / d;
                return true;
            }
            rest -= d;
        }
        f = 1f;
        return segment >= 0;
    }

    private Vector3 Node(int i)
    {
        return transform.GetChild(i).position;
    }
}
