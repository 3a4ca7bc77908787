// Stand-in for NGUI's UIButton: on the OnClick message, while enabled (its collider on), runs its
// onClick list with UIButton.current set to it; its sprite shows normalSprite, or disabledSprite
// while disabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    // The button whose onClick list is running, for handlers that several buttons share.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    string mNormalSprite;
    bool mIsEnabled = true;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set { mNormalSprite = value; ShowSprite(); }
    }

    // As in NGUI, the button is enabled while its collider is; one with no collider keeps a flag.
    public bool isEnabled
    {
        get
        {
            Collider[] colliders = GetComponents<Collider>();
            return enabled && (colliders.Length > 0 ? System.Array.Exists(colliders, c => c.enabled) : mIsEnabled);
        }
        set
        {
            foreach (Collider c in GetComponents<Collider>()) c.enabled = value;
            mIsEnabled = value;
            ShowSprite();
        }
    }

    void ShowSprite()
    {
        // The sprite on this object or the first one under it; the plural lookup adds none.
        UISprite[] sprites = GetComponentsInChildren<UISprite>();
        string name = isEnabled || string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite;
        if (sprites.Length > 0 && !string.IsNullOrEmpty(name)) sprites[0].spriteName = name;
    }

    void OnClick()
    {
        if (!isEnabled) return;
        UIButton previous = current;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = previous;
        }
    }
}
