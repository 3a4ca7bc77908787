// Stand-in for NGUI's UIPanel: keeps its draw depth and alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
}
