/*
 * Store popup in two forms. The main store has one item per StoreType; the mini store has one item
 * renamed to the requested type. Create instantiates the prefab under Screen_Center, and
 * SuperAwake runs Init and shows the store. Ads are hidden while the store shows and restored
 * after it hides, if they were visible when it opened. Purchase and restore results arrive at
 * OnNotifyIapCallback, which marks the items dirty, raises OnStorePurchasedCallback, and closes
 * the store 1 s later once everything is bought.
 */
using UnityEngine;

public class Store : PopupBoxBase
{
	/// <summary>
	/// These names are also used as item GameObject names and inside label keys. Values start at 0.
	/// </summary>
	public enum StoreType
	{
        GetAll = 0,
        NoAds,
        Spa,
        TakePhotos,
		HorseDress,
		HorseFood,
		PrincessDress
	};
	
	/// <summary>
	/// These tags are passed to the purchase calls and come back in the callback, so it can tell a
	/// restore from a purchase.
	/// </summary>
	public const int RESTORE_TAG = 9001;
	public const int PURCHASED_TAG = 9002;
	
	public delegate void EventStore();
	public static event EventStore OnHide;
	public static event EventStore OnStorePurchasedCallback;

	protected bool mIsAdsVisible;

	protected UIButton mBtnRestore;
	protected UIButton mBtnBuyAll;
	protected UIButton mBtnClose;
	protected UIButton mBtnCoinStore;

	[HideInInspector]
	public System.Collections.Generic.List<StoreItem> StoreItems = new System.Collections.Generic.List<StoreItem> ();
	
	/// <summary>
	/// Lets code outside a store instance, such as the gift-code handler, notify the purchase
	/// listeners.
	/// </summary>
	public static void NotifyPurchasedCallback()
	{
		if (OnStorePurchasedCallback != null)
		{
			OnStorePurchasedCallback();
		}
	}
	
	public static void ShowMainStore()
	{
		Create ("UI/Prefabs/Base/Store");
	}
	
	public static void ShowMiniStore(StoreType type)
	{
		Store store = Create ("UI/Prefabs/Base/MiniStore");
		GameObject go = WJUtils.FindGameObjectByNameInAllChildren (store.gameObject, "StoreItem");
		// For example, StoreType.Spa renames the item to "Spa" and sets its label key to
		// "Store_Spa_Label".
		go.name = type.ToString ();
		LabelAdapter label = go.GetComponentInChildren<LabelAdapter> ();
		if (label != null)
		{
			label.stringKey = "Store_" + go.name + "_Label";
			label.Reset();
		}
	}
	
	protected static Store Create(string prefabName)
	{
		GameObject parent = GameObject.Find("UI Root/Screen_Center");
		return WJUtils.InstantiatePrefab(prefabName, parent, true).GetComponent<Store>();
	}
	
	override protected void SuperAwake()
	{
		base.SuperAwake ();
		
		Init ();
		
		// Read before Show, so OnBeginShow and OnHidedOver know whether ads were up when the store
		// opened.
		mIsAdsVisible = WJUtils.IsAdsVisible ();
		Show (null, PopupMode.ScaleOutbackWithAlpha);
	}
	
	override protected void SuperStart()
	{
		base.SuperStart ();
		
		this.transform.localPosition = new Vector3 (0, 0, -500);
	}
	
	override protected void OnBeginShow()
	{
		base.OnBeginShow ();
		
		if (mIsAdsVisible) {
			WJUtils.HideAds();
		}
	}
	
	override protected void OnHidedOver()
	{
		base.OnHidedOver ();
		
		if (mIsAdsVisible) {
			Common.ShowAdsLastPos();
		}
	}
	
	protected void OnClickRestore()
	{
		WJUtils.InAppRestore (RESTORE_TAG, OnNotifyIapCallback);
	}
	
	protected void OnClickClose()
	{
		// Cancels a pending auto-close so the store is not hidden twice.
		CancelInvoke ("OnClickClose");
		Hide (delegate() {
			if (OnHide != null) {
				OnHide();
			}
		});
    }


	
	protected void OnClickBuyAll()
	{
		// The current store finishes hiding, and only then does the main store open.
		Hide (delegate() {
			ShowMainStore();
		});
	}
	
	public void OnNotifyIapCallback(int callbackTag, string callbackValue)
	{
		// A restore counts only when the value is "R"; other restore results change nothing.
		if (callbackTag == Store.PURCHASED_TAG
		    || (callbackTag == Store.RESTORE_TAG && callbackValue == "R"))
		{
			for (int i = 0; i < StoreItems.Count; ++ i)
			{
				StoreItems[i].Dirty();
			}
			
			if (OnStorePurchasedCallback != null)
			{
				OnStorePurchasedCallback();
			}
			
			if (Common.IsInAppPurchased())
			{
				CancelInvoke("OnClickClose");
				// Cancelling first keeps a single pending close when several callbacks arrive in
				// quick succession.
				Invoke("OnClickClose", 1f);
			}
		}
	}
	
	protected void Init()
	{
		// Close is required here. Restore, BuyAll and CoinStore are optional and checked for null.
		mBtnClose = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Close").GetComponent<UIButton>();
		mBtnClose.onClick.Add(new EventDelegate( OnClickClose));
		GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Restore");
		if (go != null)
		{
			mBtnRestore = go.GetComponent<UIButton>();
			mBtnRestore.onClick.Add(new EventDelegate( OnClickRestore));
		}
		go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "BuyAll");
		if (go != null)
		{
			mBtnBuyAll = go.GetComponent<UIButton>();
			mBtnBuyAll.onClick.Add(new EventDelegate( OnClickBuyAll));
		}
        go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "CoinStore");
        if (go != null)
        {
            mBtnCoinStore = go.GetComponent<UIButton>();
            mBtnCoinStore.onClick.Add(new EventDelegate(OnClickBuyAll));
			// The coin-store button is wired first and then hidden if the coin store has been
			// removed.
			if (GameUtils.IsCoinsStoreRemoved())
			{
				mBtnCoinStore.gameObject.SetActive(false);
			}
        }
		// The prefabs carried the items: the main store one StoreItem per StoreType, named after
		// it, the mini store the one "StoreItem" that ShowMiniStore renames.
		string[] items = name == "MiniStore" ? new string[] { "StoreItem" } : System.Enum.GetNames(typeof(StoreType));
		foreach (string item in items)
		{
			WJUtils.FindComponent<StoreItem>(gameObject, item);
		}
		// The restore button is wired above but always hidden here.
		if (mBtnRestore != null)
		{
			mBtnRestore.gameObject.SetActive (false);
		}
	}
}
