// The game's XMScrollview: the main scene's town, wider than the screen, that scrolls sideways;
// its x runs from its start (the left end shown) to Width less (the right end shown).
using UnityEngine;
using DG.Tweening;

public class XMScrollview : MonoBehaviour
{
    // How much wider than the screen the town is, in its parent's units.
    public float Width = 0f;

    protected float mLeftX;

    void Awake()
    {
        mLeftX = transform.localPosition.x;
    }

    public void MoveToRight()
    {
        transform.DOLocalMoveX(mLeftX - Width, 0.5f).SetEase(Ease.OutCubic);
    }
}
