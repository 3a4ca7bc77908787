/*
 * Runs a daily sign-in screen where the player opens reward boxes. CreateSignInUI, also reached
 * through Instance, does nothing but run the callback when the stored sign date is today.
 * Otherwise it instantiates the prefab and stores today's sign count through ChangeDays, and Start
 * then wires labels, buttons and a randomly idling horse. Each box tap goes through
 * OnRewardsClick, which spends one open from CanOpenCount and starts CloseAni to reveal and grant
 * the reward. Setting CanOpenCount greys or re-enables the unopened boxes through SetAsh, and
 * Update derives button visibility every frame from remaining opens, revealed boxes and per-box
 * animation flags.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SignInManager : MonoBehaviour {
    
	public delegate void OnCloseSignIn();
	/// <summary>
	/// Set by CreateSignInUI and invoked on each CloseSignInBtn call.
	/// </summary>
	private OnCloseSignIn onCloseSignIn;
	/// <summary>
	/// True while the sign-in scene is still shown; false when there is no instance or scene.
	/// </summary>
	public static bool IsSignShown {get{bool isShown = false;if(Instance!=null&&Instance.mSignScene!=null){isShown = Instance.mSignScene.activeSelf;}return isShown;}}
	
	private static SignInManager _signInManager;
	private RewardsContainer mRewardsContainer;
	private SignDaysContaiter mSignDaysContaiter;
	private UIButton closeBtn;
	private UIButton moreRewardsBtn;
	private UIButton finishBtn;
	private UIButton allRewardsBtn;
	
	private GameObject mSignScene;
    private UILabel mNoticeLab;
    private RandomIdleController mRandomIdleController;
    private AnimatorEntity OldAnimatorEntity;
    private string[] RandomIdleArr = new string[]{"aniIdle01", "aniSide"};
    /// <summary>
    /// True when the stored sign count is 4 or ads are removed; such a session starts with eight
    /// opens and the collect-all button instead of the video and finish buttons.
    /// </summary>
    private bool noNeedWatchVideo;
    private bool isOpened = true;
	
	private bool needRewards = true;
	private bool canWatchVideo;
	/// <summary>
	/// Set by FinishBtn; stops Update from driving moreRewardsBtn, so hiding it there sticks.
	/// </summary>
	private bool finish ;
    /// <summary>
    /// Incremented in CloseAni once a box is revealed; the video and finish buttons only show while
    /// it is below eight.
    /// </summary>
    private int OpenedCount = 0;
    
    private bool FinishBtnClicked = false;
    private bool AllRewardsBtnClicked = false;
    /// <summary>
    /// Box tag to true while that box's open and reward sequence runs; the close button waits until
    /// all are false.
    /// </summary>
    private Dictionary<int,bool> IsPlayingOpenBoxDic;
    /// <summary>
    /// Starts at 1, so the video path begins with one free box.
    /// </summary>
    private int mCanOpenCount = 1;
    private int boxIndex;
    private bool HasBoxSoundPlayed = false;

    private int CanOpenCount
    {
        get
        {
            return mCanOpenCount;
        }
        set
        {
            mCanOpenCount = value;
            
            // Runs on every assignment, including ++ and --. Reaching 0 greys the unopened boxes
            // and lets the video button show; any positive value un-greys them.
            SetAsh(mCanOpenCount == 0);
        }
    }

    public static SignInManager Instance
	{
		get
		{
			if(_signInManager == null)
			{
				_signInManager = FindObjectOfType(typeof(SignInManager)) as SignInManager;
				if(_signInManager == null)
				{
					// CreateSignInUI returns the field unchanged when today is already signed, so
					// Instance can return null.
					_signInManager = CreateSignInUI();
				}
			}
			return _signInManager;
		}
	}
	
	void Start () 
    {
        // Created here so IsPlayingAni in Update finds it from the first frame.
        IsPlayingOpenBoxDic = new Dictionary<int, bool>();
        InitSignIn();
	}

    void Update()
    {
        if (!noNeedWatchVideo && !finish)
        {
            // canWatchVideo mirrors CanOpenCount == 0, so the video button only appears once all
            // opens are spent, fewer than eight boxes are revealed and a video is ready.
            moreRewardsBtn.gameObject.SetActive(canWatchVideo && OpenedCount < 8 && GameUtils.IsGetFreeRewardVideoReady());
        }
        // Close waits until no box is still revealing or flying coins.
        closeBtn.gameObject.SetActive(mCanOpenCount == 0 && !IsPlayingAni());
        finishBtn.gameObject.SetActive(!noNeedWatchVideo&&mCanOpenCount == 0 && OpenedCount < 8 && !FinishBtnClicked);
    }

    public static SignInManager CreateSignInUI(OnCloseSignIn callBack = null)
    {
        // Already signed today: the callback runs at once, nothing is created, and the result may
        // be null.
        if (SignDaysContaiter.mSignInfo.mTime == DateTime.Today)
        {
            if (callBack != null)
            {
                callBack();
            }
            return _signInManager;
        }
        if (_signInManager == null)
        {
            // An existing manager is reused and only its callback is replaced.
            GameObject gameObj = WJUtils.InstantiatePrefab("Entities/Common/Prefab/SignIn", GameObject.Find("Screen_Center"), true);
            SignInManager manager = gameObj.GetComponent<SignInManager>();
            _signInManager = manager == null ? gameObj.AddComponent<SignInManager>() : manager;
        }
        ChangeDays();
        _signInManager.onCloseSignIn = callBack;
        return _signInManager;
    }
    
    /// <summary>
    /// 客户端修改今日签到
    /// </summary>
    public static void ChangeDays()
    {
        // Signed yesterday continues the cycle: count 2 becomes 3, and 4 wraps to 0. Any other gap
        // restarts at 1. The saved text is year/month/day, an underscore, then the count.
        if (SignDaysContaiter.mSignInfo.mTime.AddDays(1) == DateTime.Today)
        {
            int signTime = (SignDaysContaiter.mSignInfo.mSignTimes + 1) % 5;
            Singleton<GameProgressData>.Instance.SaveSignInfo(DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + signTime);
        }
        else
        {
            Singleton<GameProgressData>.Instance.SaveSignInfo(DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + 1);
        }
    }

	//关闭签到
	public void CloseSignInBtn()
	{
		Common.PlaySoundEffect("Common:button");
		// The scene is only hidden, so IsSignShown turns false while Instance still finds this
		// manager.
		mSignScene.SetActive(false);
		if (onCloseSignIn != null) 
		{
			onCloseSignIn();
		}
	}
	//领取更多礼物
	public void MoreRewardsBtn()
	{
		Common.PlaySoundEffect("Common:button");
		// AddOpenCount runs as the video callback and grants one more open.
		GameUtils.PlayGetFreeRewardVideo("SignIn", AddOpenCount);
         WJUtils.UmengEvent("opengift");
	}
	//全部领取
	public void FinishBtn()
	{
		Common.PlaySoundEffect("Common:button");
        FinishBtnClicked = true;
		// Collect-all after ads only opens the boxes visually: CloseAni grants nothing for a box
		// opened while needRewards is false.
		needRewards = false;
		finish = true;
		moreRewardsBtn.gameObject.SetActive(false);
		StartCoroutine(OpenAllBox());
	}
	//一键领取
	public void AllRewardsBtn()
	{
		Common.PlaySoundEffect("Common:button");
		allRewardsBtn.gameObject.SetActive(false);
		// Keeps SetAsh from re-enabling box colliders while OpenAllBox works through the boxes.
		AllRewardsBtnClicked = true;
		StartCoroutine(OpenAllBox());
    }

    private void InitSignIn()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        uiRoot.transform.localPosition = Vector3.left * 900;
        Camera cameraObj = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "Camera").GetComponent<Camera>();
        cameraObj.farClipPlane = 5;
        cameraObj.transform.localPosition = Vector3.back * 1500;
        PlayerCoins.CreateCoinsLabel();
        mNoticeLab = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "NoticeLab").GetComponent<UILabel>();
        mNoticeLab.text = StringsTemplate.Tem("ChoiceGift").text;
        mSignScene = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SignInScene");
        mRewardsContainer = WJUtils.FindComponent<RewardsContainer>(this.gameObject, "RewardsContainer");
        mRewardsContainer.OnClick += OnRewardsClick;
        mRewardsContainer.InitRewards();

        mSignDaysContaiter = WJUtils.FindComponent<SignDaysContaiter>(this.gameObject, "SignDaysContaiter");
        mSignDaysContaiter.InitSignDays();

        closeBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "CloseBtn");
        closeBtn.onClick.Add(new EventDelegate(() => { CloseSignInBtn(); }));

        moreRewardsBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "MoreRewardsBtn");
        moreRewardsBtn.GetComponentInChildren<UILabel>().text = StringsTemplate.Tem("SignMoreRewardsBtn").text;
        moreRewardsBtn.onClick.Add(new EventDelegate(() => { MoreRewardsBtn(); }));

        finishBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "FinishBtn");
        finishBtn.GetComponentInChildren<UILabel>().text = StringsTemplate.Tem("SignFinishBtn").text;
        finishBtn.onClick.Add(new EventDelegate(() => { FinishBtn(); }));

        allRewardsBtn = WJUtils.FindComponent<UIButton>(this.gameObject, "AllRewardsBtn");
        allRewardsBtn.GetComponentInChildren<UILabel>().text = StringsTemplate.Tem("SignAllRewardsBtn").text;
        allRewardsBtn.onClick.Add(new EventDelegate(() => { AllRewardsBtn(); }));
        WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Title_Gift").GetComponentInChildren<UILabel>().text = StringsTemplate.Tem("SignTitle").text;
        closeBtn.gameObject.SetActive(false);
        bool b=false;
        if (GameUtils.IsAdsRemoved())
        {
            b = Common.IsAdsRemoved();
        }
        // Ads count as removed only when both GameUtils and Common report it.
        noNeedWatchVideo = SignDaysContaiter.mSignInfo.mSignTimes == 4||b;
        if (noNeedWatchVideo)
        {
            moreRewardsBtn.gameObject.SetActive(false);
            finishBtn.gameObject.SetActive(false);
            // Must follow the mRewardsContainer lookup, because the setter's SetAsh walks its
            // boxes.
            CanOpenCount = 8;
        }
        else
        {
            allRewardsBtn.gameObject.SetActive(false);
        }
        GameObject horseGO = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Signhorse");
        horseGO.AddComponent<HorseRole>();
        TORVILOR.SpringSkeleton[] springSkeletons = horseGO.GetComponentsInChildren<TORVILOR.SpringSkeleton>();
        foreach (TORVILOR.SpringSkeleton springSkeleton in springSkeletons)
        {
            springSkeleton.SetScale(0.26041666f);
        }
        OldAnimatorEntity = horseGO.AddComponent<AnimatorEntity>();
        mRandomIdleController = horseGO.AddComponent<RandomIdleController>();
        mRandomIdleController.isEnable = true;
        mRandomIdleController.OnTrigger = delegate()
        {
            OldAnimatorEntity.PlayAnimation(RandomIdleArr[UnityEngine.Random.Range(0, RandomIdleArr.Length)], 0.1f, 1, 1f, true, 0);
            mRandomIdleController.isEnable = true;
            // Integer Random.Range excludes the upper bound, so the next interval is 10, 12 or 14.
            mRandomIdleController.intervalTime = UnityEngine.Random.Range(5, 8) * 2;
        };
    }

    private bool IsPlayingAni()
    {
        foreach (KeyValuePair<int, bool> kvp in IsPlayingOpenBoxDic)
        {
            if (kvp.Value)
                return true;
        }
        return false;
    }

    private void AddOpenCount()
    {
        // The increment calls SetAsh(false): unopened boxes become clickable again and the video
        // button hides until this open is spent.
        CanOpenCount++;
        mNoticeLab.text = StringsTemplate.Tem(CanOpenCount == 0 ? "ComeBackTomorrow" : "ChoiceAnotherGift").text;
    }

    private bool OnRewardsClick(DragObject sender)
    {
        // Stays true when the tag is no longer in mTagList, meaning the box was already opened;
        // OpenAllBox reads it after the call to choose its wait.
        isOpened = true;
        for (int i = 0; i < mRewardsContainer.mTagList.Count; i++)
        {
            if (mRewardsContainer.mTagList[i] == sender.Tag)
            {
                mRewardsContainer.mTagList.RemoveAt(i);
                isOpened = false;
                break;
            }
        }
        if (isOpened) return false;
        // A tag is added only once because removing it from mTagList prevents a second open.
        if (!IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
        {
            IsPlayingOpenBoxDic.Add(sender.Tag, true);
        }
        // The box still opens at zero, as OpenAllBox does after FinishBtn; the count just floors
        // at 0.
        if (CanOpenCount > 0)
        {
            CanOpenCount--;
        }
        mNoticeLab.text = StringsTemplate.Tem(CanOpenCount == 0 ? "ComeBackTomorrow" : "ChoiceAnotherGift").text;
        
        
        SkeletonAnimation ani = sender.GetComponentInChildren<SkeletonAnimation>();
        ani.AnimationName = "aniOpen";
        // Plays the open sound at most once per half second; SetBoxSoundState clears the flag.
        if (!HasBoxSoundPlayed)
        {
            HasBoxSoundPlayed = true;
            Common.PlaySoundEffect("Common:018");
            Invoke("SetBoxSoundState", 0.5f);
        }
        ani.skeleton.a = 1;
        StartCoroutine(CloseAni(ani, sender));
        return false;
    }

    IEnumerator CloseAni(SkeletonAnimation ani, DragObject sender)
    {
        // Whether the box pays is decided when it is opened, before a collect-all that follows.
        bool reward = needRewards;
        yield return new WaitForSeconds(1.2f);
        ani.gameObject.SetActive(false);
        string rewardKey = mRewardsContainer.IdKeyDic[sender.Tag];

        // Keys beginning with "Horse" use RewardIcon_1; all others use RewardIcon_0.
        UISprite rewardIcon = sender.transform.FindChild("RewardIcon_" + (rewardKey.StartsWith("Horse") ? 1 : 0)).GetComponent<UISprite>();
        bool isCoin = rewardKey.StartsWith("Coin");
        if(isCoin)
            sender.transform.FindChild("RewardLab").GetComponent<UILabel>().text = string.Format("{0:N0}", SignRewardsTemplate.Tem(rewardKey).Number);
        rewardIcon.spriteName = isCoin ? "Icon_Gold" : ScrollItemTemplate.Tem(rewardKey).Icon;
        rewardIcon.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        OpenedCount ++;
        if (reward == true)
        {
            SignRewardsTemplate rewardTem = SignRewardsTemplate.Tem(rewardKey);
            // Direct grants clear the playing flag at once; coin flights clear it in the FlyCoins
            // completion callback, so closing waits for the coins to land.
            switch (rewardTem.Type)
            {
                case "Coin":
                    FlyCoins.CreateCoins(sender.transform.position, PlayerCoins.Instance.coinsIconTF.position, rewardTem.Number, Vector3.one, PlayerCoins.Instance.gameObject, delegate()
                    {
                        if (IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
                            IsPlayingOpenBoxDic[sender.Tag] = false;
                    });
                    break;
                case "Food":
                    Singleton<GameProgressData>.Instance.ChangeFood(rewardTem.key, rewardTem.Number);
                    if (IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
                        IsPlayingOpenBoxDic[sender.Tag] = false;
                    break;
                case "Dress":
                    // A dress already owned pays its CoinValue in coins; otherwise it is marked as
                    // purchased.
                    if (Singleton<GameProgressData>.Instance.IsPurchasedByCoin(rewardTem.key))
                    {
                        FlyCoins.CreateCoins(sender.transform.position, PlayerCoins.Instance.coinsIconTF.position, rewardTem.CoinValue, Vector3.one, PlayerCoins.Instance.gameObject, delegate()
                        {
                            if (IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
                                IsPlayingOpenBoxDic[sender.Tag] = false;
                        });
                    }
                    else
                    {
                        Singleton<GameProgressData>.Instance.PurchasedByCoin(rewardTem.key);
                        if (IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
                            IsPlayingOpenBoxDic[sender.Tag] = false;
                    }
                    break;
                default: break;
            }
        }
        else
        {
            if (IsPlayingOpenBoxDic.ContainsKey(sender.Tag))
                IsPlayingOpenBoxDic[sender.Tag] = false;
        }
    }
	//全部领取方法
	IEnumerator OpenAllBox()
	{
        
        // Disabling every collider under the container blocks taps while the sequence opens the
        // boxes.
        Collider[] colls = mRewardsContainer.GetComponentsInChildren<Collider>();
        foreach (Collider item in colls)
        {
            item.enabled = false;
        }

        DragObject[] dragArr = mRewardsContainer.GetComponentsInChildren<DragObject>();
        for (int i = 0; i < dragArr.Length; i++)
        {
            OnRewardsClick(dragArr[i]);
            // Boxes already opened cost one frame; each newly opened box is followed by 0.5 s.
            yield return isOpened?null:new WaitForSeconds(0.5f);
        }
        // The 4 s wait lets the last open animation and coin flights finish before the screen
        // closes, unless the player closed it meanwhile.
        yield return new WaitForSeconds(4f);
		if (mSignScene.activeSelf) CloseSignInBtn ();
	}

    private void SetAsh(bool isAshState)
    {
        canWatchVideo = isAshState;
        DragObject[] dragArr = mRewardsContainer.GetComponentsInChildren<DragObject>();
        for (int i = 0; i < dragArr.Length; i++)
        {
            // A box counts as unopened while its tag is still in mTagList; only such boxes get the
            // mask and collider changes.
            bool opened = true;
            for (int j = 0; j < mRewardsContainer.mTagList.Count; j++)
            {
                if (mRewardsContainer.mTagList[j] == dragArr[i].Tag)
                {
                    opened = false ;
                }
            }
            if (!opened)
            {
                // Alpha 0.4 dims the box, while 0.005 leaves the mask almost invisible.
                dragArr[i].transform.Find("RewardMask").GetComponent<UISprite>().color = new Color(0, 0, 0, isAshState ? 0.4f : 0.005f);
                dragArr[i].collider.enabled = !isAshState && !AllRewardsBtnClicked;
            }
        }
    }

    private void SetBoxSoundState()
    {
        HasBoxSoundPlayed = false;
    }
}
