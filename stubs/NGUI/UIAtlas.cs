// Stand-in for NGUI's UIAtlas: the sprite sheet a sprite names; it holds no art here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
