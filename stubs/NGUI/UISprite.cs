// Stand-in for NGUI's UISprite: a widget that keeps its atlas, sprite name and fill amount.
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = "";

    float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    // There is no sprite art to take a native size from, so the size is left as it is.
    public void MakePixelPerfect()
    {
    }
}
