/*
 * Covers a locked scene until the content is bought or unlocked for free. Popup creates the panel
 * with a lock key and store type. In Start, the lock button becomes clickable and the mini store
 * opens after 1 s, and the get-free button appears after 1.5 s if video get-free is enabled. Every
 * second, OnRefreshUI checks the purchase state and the free-unlock flag; once either is set, it
 * hides the panel and destroys it.
 */
using UnityEngine;

public class SceneLockPanel : PopupBoxBase
{
	protected UIButton mLockBtn;
    protected UIButton mGetFreeBtn;

	public string LockKey;
	public Store.StoreType storeType;

    public static void Popup(string _lockKey, Store.StoreType _storeType)
    {
        GameObject go = WJUtils.InstantiatePrefab("UI/GetFree/Prefabs/SceneLockPanel", 
            GameObject.Find("UI Root"), true);
        SceneLockPanel panel = go.AddComponent<SceneLockPanel>();
		panel.LockKey = _lockKey;
		panel.storeType = _storeType;
        panel.Show(0.3f, null, PopupMode.ScaleOutback);
    }

	void Start ()
	{
		mLockBtn = WJUtils.FindComponent<UIButton> (gameObject, "lock");
		mLockBtn.onClick.Add (new EventDelegate (this, "OnClickLock"));
		// The collider stays off until OnShowMiniStore, so the lock button can't open the store
		// before the automatic one does.
		mLockBtn.GetComponent<BoxCollider> ().enabled = false;
		mGetFreeBtn = WJUtils.FindComponent<UIButton> (gameObject, "getfree");
		mGetFreeBtn.onClick.Add (new EventDelegate (this, "OnClickGetFree"));
        mGetFreeBtn.gameObject.SetActive(false);
		
		OnRefreshUI ();
		InvokeRepeating ("OnRefreshUI", 1f, 1f);
        Invoke("OnShowMiniStore", 1.0f);
        Invoke("OnShowGetFree", 1.5f);
	}

    void OnShowMiniStore()
    {
        mLockBtn.GetComponent<BoxCollider>().enabled = true;
		Store.ShowMiniStore (storeType);
    }

    void OnShowGetFree()
    {
        if (Common.IsEnableVideoGetFree())
            mGetFreeBtn.gameObject.SetActive(true);
    }

	void OnClickClose()
	{
		Hide (null, true);
	}

	void OnClickLock()
	{
		Store.ShowMiniStore (storeType);
	}
	
	void OnClickGetFree()
	{
		GetFreePanel.Popup (LockKey);
	}

	void OnRefreshUI()
	{
		bool isUnlock = false;
		// Only Spa and TakePhotos are checked for a purchase here. Every other store type unlocks
		// only through GetFreePanel.IsUnlock.
		if (storeType == Store.StoreType.Spa)
		{
			isUnlock = Common.IsSpaPurchased ();
		}
		else if (storeType == Store.StoreType.TakePhotos)
		{
			isUnlock = Common.IsTakePhotosPurchased ();
		}
		if (isUnlock || GetFreePanel.IsUnlock (LockKey)) {
			// The repeat is cancelled first so no later tick calls Hide again while the panel
			// hides.
			CancelInvoke ("OnRefreshUI");
			Hide(delegate(){
				Destroy(this.gameObject);
			}, false);
		}
	}
}
