/*
 * Counts rewarded-video views in one PlayerPrefs key shared by all lock keys. Once the count
 * reaches the template's GetfreeTimes, the player can unlock the content named by the template
 * key. Popup builds the panel and sets Template before Start uses it. Start wires the buttons,
 * fills the icon and label, and refreshes the UI every second. Watching a video pauses the
 * refresh; when the video closes, one view is added if it matches this panel's key, and the
 * refresh restarts. Get spends the views, stores the flag that IsUnlock reads, closes the panel
 * and raises OnGetFreeCallback.
 */
using UnityEngine;

public class GetFreePanel : PopupBoxBase
{
    const string _get_free_key = "_getfreepanel_";
    protected UIButton mCloseBtn;
	protected UISprite mConnectSpr;
    protected UIButton mGetBtn;
	protected UIButton mWatch;
	protected UILabel mScheduleLab;
	protected UISprite mScheduleSpr;
	public VideoGetFreeTemplate Template;

	/// <summary>
	/// This event is static, so its subscribers belong to no single panel and stay subscribed after
	/// the panel is gone.
	/// </summary>
	static public event ED_Void OnGetFreeCallback;
	static public void Popup(string lockKey)
	{
		GameObject go = WJUtils.InstantiatePrefab ("UI/GetFree/Prefabs/GetFreePanel", 
			GameObject.Find ("UI Root"), true);
		// Template is set right after AddComponent, which is before Start reads Template.Icon and
		// Template.key.
		GetFreePanel panel = go.AddComponent<GetFreePanel> ();
		panel.Template = VideoGetFreeTemplate.Tem (lockKey);
		panel.Show (0, null, PopupMode.ScaleOutback);
	}

	void Start()
	{
		mCloseBtn = WJUtils.FindComponent<UIButton> (gameObject, "Close");
		mCloseBtn.onClick.Add (new EventDelegate (this, "OnClickClose"));
		mConnectSpr = WJUtils.FindComponent<UISprite> (gameObject, "connecting");
		mGetBtn = WJUtils.FindComponent<UIButton> (gameObject, "get");
		mGetBtn.onClick.Add (new EventDelegate (this, "OnClickGet"));
		mWatch = WJUtils.FindComponent<UIButton> (gameObject, "watch");
		mWatch.onClick.Add (new EventDelegate (this, "OnClickWatch"));

		mScheduleLab = WJUtils.FindComponent<UILabel> (gameObject, "Times");
		mScheduleSpr = WJUtils.FindComponent<UISprite> (gameObject, "schedule");

		UISprite icon = WJUtils.FindComponent<UISprite> (gameObject, "HeadIcon");
		icon.spriteName = Template.Icon;
		
        LabelAdapter label = WJUtils.FindComponent<LabelAdapter> (gameObject, "UnlockLabel");
        label.Reset ("GetFreePanel_1|" + Template.key);

		OnRefreshUI ();
		InvokeRepeating ("OnRefreshUI", 1f, 1f);

		WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
	}

	void OnDestroy()
	{
		// PopupCount is lowered only when mIsShowed is set for this panel.
		if (mIsShowed)
		{
			PopupCount--;
		}
		// The video-close event is static. Without this line it would keep calling a destroyed
		// panel.
		WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
	}

    void OnNotityGetFree(string getFreeLockKey, int rewarded)
    {
        // A view counts only when the video was started with _get_free_key and WJUtils reports it
        // unlocked. The UI refreshes and the timer restarts in every case.
        if (_get_free_key == getFreeLockKey && WJUtils.IsGetFreeUnlocked(getFreeLockKey))
        {
            AddVideoTimes();
        }
		OnRefreshUI ();
		CancelInvoke ("OnRefreshUI");
		InvokeRepeating ("OnRefreshUI", 1f, 1f);
    }

	void OnRefreshUI()
	{
		int times = GetVideoTimes ();
		int maxTimes = Template.GetfreeTimes;
		// For example, 2 views out of 3 give a fill of 0.667 and the label "2/3". The running
		// tween is killed first so two tweens never drive fillAmount at once.
		float scheduleValue = (float)times / maxTimes;

		DG.Tweening.DOTween.Kill (mScheduleSpr, false);
		DG.Tweening.DOTween.To (() => {
			return mScheduleSpr.fillAmount;
		} , (x) => {
			mScheduleSpr.fillAmount = x;
		}, scheduleValue, 0.3f).SetId (mScheduleSpr).SetEase (DG.Tweening.Ease.Linear);

		// The clamp affects only the label. For example, 5 views with 3 needed read "3/3", while
		// the fill target above stays unclamped.
		times = Mathf.Min (times, maxTimes);
		mScheduleLab.text = times.ToString () + "/" + maxTimes.ToString ();
		// Exactly one control shows: Get when enough views are counted, Watch when a video is
		// ready, otherwise the connecting sprite.
		if (times >= maxTimes)
		{
			SetActive(mConnectSpr.gameObject, false);
			SetActive(mWatch.gameObject, false);
			SetActive(mGetBtn.gameObject, true);
		}
		else if (WJUtils.IsGetFreeRewardVideoReady (false))
		{
			SetActive(mConnectSpr.gameObject, false);
			SetActive(mGetBtn.gameObject, false);
			SetActive(mWatch.gameObject, true);
		}
		else
		{
			SetActive(mWatch.gameObject, false);
			SetActive(mGetBtn.gameObject, false);
			SetActive(mConnectSpr.gameObject, true);
		}
	}

	void SetActive(GameObject go, bool enable)
	{
		// This runs every second, so SetActive is called only when the state actually changes.
		if (go.activeSelf != enable) {
			go.SetActive (enable);
		}
	}

	void OnClickClose()
	{
		Hide (null, true);
	}

	void OnClickWatch()
	{
		// The refresh is stopped while the video plays so the buttons don't change under it.
		// OnNotityGetFree restarts it.
		CancelInvoke ("OnRefreshUI");
        WJUtils.PlayGetFreeRewardVideo(_get_free_key, true);
	}

	void OnClickGet()
	{
		// The unlock flag is stored before the callback fires, so listeners that call IsUnlock
		// already see it.
		GetUnlock ();
        CancelInvoke("OnRefreshUI");
		OnClickClose ();
		if (OnGetFreeCallback != null) {
			OnGetFreeCallback ();
		}
	}

    int GetVideoTimes()
    {
        return PlayerPrefs.GetInt("GETFREE_VIDEO_TIMES", 0);
    }

    void AddVideoTimes()
    {
        PlayerPrefs.SetInt("GETFREE_VIDEO_TIMES", GetVideoTimes() + 1);
        PlayerPrefs.Save();
    }

    void GetUnlock()
    {
		// Extra views carry over. For example, 5 views with 3 needed leave 2; the count never goes
		// below 0.
		PlayerPrefs.SetInt("GETFREE_VIDEO_TIMES", Mathf.Max(0, GetVideoTimes() - Template.GetfreeTimes));
        PlayerPrefs.SetInt("VIDEO_" + Template.key + "_GetFree", 1);
        PlayerPrefs.Save();
    }

    static public bool IsUnlock(string key)
	{
        // Returns false whenever video get-free is disabled, even if the unlock flag was stored
        // earlier.
        if (Common.IsEnableVideoGetFree())
        {
            return PlayerPrefs.GetInt("VIDEO_" + key + "_GetFree", 0) == 1;
        }
        return false;
	}

}
