// The library's pop-up menu, as PopupMenu uses it: the toggle button "but_menu_open" opens and
// closes a row of buttons, and every button tap is passed on to the PopupMenu beside it
// (OnPopupMenuClick); "but_mic_o" toggles WJSound2D.Mute and shows it (but_mic_c / but_mic_o, as
// the home page does). Current is the scene's menu: the one on the PopupMenu's object.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Awake finds each button named in msButtonNames, wires its tap to OnClickButton, hides it and
/// keeps it in mButtons; the toggle is wired but not kept, so it stays visible and can't be
/// removed. Each tap is handled here first (toggle or mic), then passed to the PopupMenu host, so
/// the host sees the new open state and mute setting. mIsOpen is the only open state, and OpenMenu
/// and CloseMenu both stop running scale tweens first.
/// </summary>
public class LBPopupMenu : MonoBehaviour
{
    public delegate void EventMenu();
    /// <summary>
    /// Both fire after the buttons have been told to change, before any scale tween ends.
    /// </summary>
    public event EventMenu OnOpenMenu;
    public event EventMenu OnCloseMenu;

    // The atlas and depth of the menu's buttons.
    public UIAtlas ButtonAtlas;
    public int ButtonDepth = 100;

    /// <summary>
    /// Set by the last menu to wake; Current searches only while it is null.
    /// </summary>
    protected static LBPopupMenu sCurrent;
    protected static string[] msButtonNames = { "but_take_photo", "but_home", "but_store", "but_mic_o", "but_mgame", "but_info", "but_gamecenter" };
    protected List<GameObject> mButtons = new List<GameObject>();
    protected bool mIsOpen = false;

    public static LBPopupMenu Current
    {
        get
        {
            // Unity's null check is also true for a destroyed menu, so a new scene's menu is
            // looked up again; the result is null if the first PopupMenu's object has no
            // LBPopupMenu.
            if (sCurrent == null)
            {
                PopupMenu[] menus = FindObjectsOfType<PopupMenu>();
                if (menus.Length > 0)
                {
                    sCurrent = menus[0].GetComponent<LBPopupMenu>();
                }
            }
            return sCurrent;
        }
    }

    void Awake()
    {
        sCurrent = this;
        WireButton(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "but_menu_open"));
        for (int i = 0; i < msButtonNames.Length; ++i)
        {
            GameObject button = WJUtils.FindGameObjectByNameInAllChildren(gameObject, msButtonNames[i]);
            WireButton(button);
            // The buttons start hidden and only OpenMenu shows them.
            button.SetActive(false);
            mButtons.Add(button);
        }
        // Makes the mic button show the stored mute state from the start.
        ResetSoundDisplay();
    }

    protected void ResetSoundDisplay()
    {
        GameObject button = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "but_mic_o");
        button.GetComponent<UIButton>().normalSprite = WJSound2D.Mute ? "but_mic_c" : "but_mic_o";
        // The shown sprite is set as well, so the change appears at once.
        button.GetComponent<UISprite>().spriteName = button.GetComponent<UIButton>().normalSprite;
    }

    protected void WireButton(GameObject button)
    {
        // NGUI finds the handler by its name, so renaming OnClickButton breaks every button.
        button.GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickButton"));
    }

    protected void OnClickButton()
    {
        // Buttons are told apart by object name, so the scene's names must match these strings.
        if (UIButton.current.name == "but_menu_open")
        {
            if (mIsOpen)
            {
                CloseMenu(true);
            }
            else
            {
                OpenMenu();
            }
        }
        else if (UIButton.current.name == "but_mic_o")
        {
            WJSound2D.Mute = !WJSound2D.Mute;
            ResetSoundDisplay();
        }
        // Every tap reaches the host, including the toggle and mic taps after they are handled.
        PopupMenu host = GetComponent<PopupMenu>();
        if (host != null)
        {
            host.OnPopupMenuClick(this);
        }
    }

    protected void OpenMenu()
    {
        mIsOpen = true;
        foreach (GameObject button in mButtons)
        {
            // Stops a closing shrink, whose end would otherwise hide a button just reopened.
            DOTween.Kill(button.transform);
            button.SetActive(true);
            button.transform.localScale = Vector3.zero;
            button.transform.DOScale(Vector3.one, 0.2f);
        }
        if (OnOpenMenu != null)
        {
            OnOpenMenu();
        }
    }

    // isAnimated: the buttons shrink away instead of going at once.
    public void CloseMenu(bool isAnimated)
    {
        // Closing a closed menu does nothing and fires no event.
        if (!mIsOpen)
        {
            return;
        }
        mIsOpen = false;
        foreach (GameObject button in mButtons)
        {
            // The lambda hides the same button that this tween shrinks.
            GameObject go = button;
            DOTween.Kill(go.transform);
            if (isAnimated)
            {
                // The button stays active until it has shrunk to zero over 0.2 seconds.
                go.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() => go.SetActive(false));
            }
            else
            {
                go.SetActive(false);
            }
        }
        if (OnCloseMenu != null)
        {
            OnCloseMenu();
        }
    }

    public void RemoveButton(string buttonName)
    {
        // Only buttons from msButtonNames can be found; an unknown name is ignored.
        GameObject button = mButtons.Find(b => b.name == buttonName);
        if (button != null)
        {
            mButtons.Remove(button);
            Destroy(button);
        }
    }
}
