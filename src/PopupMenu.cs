/*
 * Connects the shared LBPopupMenu to this scene. It subscribes to the menu's open and close events
 * and to store purchases, and raises its own events for each. It also places a mask sprite behind
 * the menu buttons. Opening the menu enables the mask and fades it in so it catches touches;
 * touching the mask closes the menu; closing fades the mask out and then hides it. Menu button
 * clicks are dispatched by button name.
 */
using UnityEngine;

public class PopupMenu : MonoBehaviour
{
	protected DragObject mMask;

	public delegate void EventParamNull();
	public event EventParamNull OnClickGoHome;
	public event EventParamNull OnClickTakePhoto;
	public event EventParamNull OnPurchased;
	public event EventParamNull OnMenuOpen;
	public event EventParamNull OnMenuClose;

    void Start()
    {
		// This is a static event, so OnDestroy must unsubscribe from it.
		Store.OnStorePurchasedCallback += OnStoreCallback;

		// Subscribed to the current menu; OnDestroy unsubscribes, as that menu may outlive this object.
		LBPopupMenu.Current.OnCloseMenu += OnClosePopupMenu;
		LBPopupMenu.Current.OnOpenMenu += OnOpenPopupMenu;

		CreateMaskSprite ();
		// The store button is removed at start if everything is already bought, and again in
		// OnStoreCallback after a purchase.
		if (Common.IsInAppPurchased ()) {
			LBPopupMenu.Current.RemoveButton ("but_store");
		}
        if (!WJUtils.IsMoreGameEnabled())
        {
            LBPopupMenu.Current.RemoveButton("but_mgame");
        }

    }

	void OnDestroy()
	{
		Store.OnStorePurchasedCallback -= OnStoreCallback;
		// Current may already be gone when this object is destroyed, so it is checked for null.
		if (LBPopupMenu.Current != null) {
			LBPopupMenu.Current.OnCloseMenu -= OnClosePopupMenu;
			LBPopupMenu.Current.OnOpenMenu -= OnOpenPopupMenu;
		}
	}

	void CreateMaskSprite()
	{
		UISprite spr = NGUITools.AddSprite (gameObject, LBPopupMenu.Current.ButtonAtlas, "none");
		// The mask sits 50 below the button depth, so it covers what is behind the menu but not
		// the menu itself.
		spr.depth = LBPopupMenu.Current.ButtonDepth - 50;
		// The mask is fully transparent until the menu opens. Its scale of 2999 spreads it far
		// beyond the buttons.
		spr.color = new Color (0, 0, 0, 0);
		mMask = spr.gameObject.AddComponent<DragObject> ();
		mMask.NoTouchEffect = true;
		mMask.CanDragMove = false;
		mMask.TouchIncreaseZorder = 0;
		mMask.transform.localScale = new Vector3 (2999, 2999, 1);
		// The mask starts hidden and disabled, so it takes no touches until the menu opens.
		mMask.gameObject.SetActive (false);
		mMask.enabled = false;
		mMask.OnTouchBegin += OnTouchMaskSprite;
		mMask.name = "Mask";
	}

	bool OnTouchMaskSprite(DragObject sender)
	{
		LBPopupMenu.Current.CloseMenu (true);
		mMask.RemoveEventFocus ();
		return true;
	}

	void OnOpenPopupMenu()
	{
		mMask.enabled = true;
		mMask.gameObject.SetActive (true);

		UISprite spr = mMask.GetComponent<UISprite> ();
		// Any running color tween is killed so an open and a close never fade the mask at the same
		// time.
		Holoville.HOTween.HOTween.Kill (spr);

		Holoville.HOTween.TweenParms info = new Holoville.HOTween.TweenParms ();
		info.Prop ("color", new Color(0, 0, 0, 0.3f));
		Holoville.HOTween.HOTween.To (spr, 0.3f, info);

		if (OnMenuOpen != null) {
			OnMenuOpen();
		}
	}

	void OnClosePopupMenu()
	{
		UISprite spr = mMask.GetComponent<UISprite> ();
		Holoville.HOTween.HOTween.Kill (spr);

		Holoville.HOTween.TweenParms info = new Holoville.HOTween.TweenParms ();
		info.Prop ("color", new Color(0, 0, 0, 0));
		// The mask is disabled only when the 0.3 s fade ends. During the fade it still catches
		// touches.
		info.OnComplete (() => {
			mMask.enabled = false;
			mMask.gameObject.SetActive(false);
		});
		Holoville.HOTween.HOTween.To (spr, 0.3f, info);

		if (OnMenuClose != null) {
			OnMenuClose();
		}
	}

	void OnStoreCallback()
	{
		if (OnPurchased != null) {
			OnPurchased();
		}
		// Checked after the listeners run. The store button is removed only once everything is
		// bought.
		if (Common.IsInAppPurchased ()) {
			LBPopupMenu.Current.RemoveButton ("but_store");
		}
	}

	public void OnPopupMenuClick(LBPopupMenu popupMenu)
	{
		string objName = UIButton.current.name;

		if (objName == "but_take_photo") {
			if (OnClickTakePhoto != null) {
				OnClickTakePhoto();
			}
		}
		else if (objName == "but_home") {
			Common.PlaySoundEffect("Common:button");
			if (OnClickGoHome != null) {
				OnClickGoHome();
			}
		}
		else if (objName == "but_store") {
			Store.ShowMainStore();
			// The menu is closed as the store opens over it.
			LBPopupMenu.Current.CloseMenu(false);
		}
		else if (objName == "but_menu_open") {
			Common.PlaySoundEffect("Common:button");
		}
		else if (objName == "but_mic_o") {
			Common.PlaySoundEffect("Common:button");
		}
        else if (objName == "but_mgame")
        {
            Common.PlaySoundEffect("Common:button");
            WJUtils.ShowMoreGameDialog("20170908prh", "market://search?q=examplestudio&c=apps");
        }
		else if (objName == "but_info"){
			InfoDialog.ShowDialog();
		}
		else if (objName == "but_gamecenter"){
			Common.PlaySoundEffect("Common:button");
			WJUtils.GameCenterShowLeaderBoard();
		}
	}
}
