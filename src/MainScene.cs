/*
 * Runs the main hub: seven clickable buildings that load their scenes, a coin bag that crosses the
 * scene on one of three splines, sign-in and first-run tutorial hooks, and a sound every ten
 * seconds. OnLoaded and the tutorial use the objects Initialize finds. The bag cycle goes
 * SetCoinsPackageEnable, a delayed OnCoinsPackageStart, then a click that plays a reward video
 * whose callback flies coins and restarts the cycle; reaching the path end also restarts it. The
 * 007 building sends the player to a scene it requests instead of loading its own.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class MainScene : PMiniGame
{
	protected XMScrollview mSceneScrollview = null;
	public float coinsPackageInterval = 60;
	protected SplineMotion mCoinsPackageSplineMotion = null;
	protected Vector3 mAddCoinsOrigin = Vector3.zero;
	protected List<Spline> mSplinePathList = null;
	protected List<SkeletonAnimation> mBuildingSkeletonList = null;
	/// <summary>
	/// Page numbers the 007 building may request; Initialize drops the one saved in
	/// g_SaveRaceNeedScene so a draw in this scene never repeats it.
	/// </summary>
	protected List<int> mRandomSceneList = null;

	private void Update()
	{
	}
	
	protected override void SuperAwake()
	{
		base.SuperAwake ();
		// Creates the coin label behind PlayerCoins.Instance; flying coins use its coinsIconTF as
		// their target.
		PlayerCoins.CreateCoinsLabel ();
	}
	
	protected override void SuperStart()
	{
		base.SuperStart ();
		Initialize ();
	}
	
	protected override void OnLoaded()
	{
		base.OnLoaded ();
		SetCoinsPackageEnable (true);

        // When this returns null the tutorial check below runs now; otherwise it waits for
        // OnCloseSignIn, which is handed to the sign-in UI.
        SignInManager signIn = SignInManager.CreateSignInUI(this.OnCloseSignIn);

		InvokeRepeating ("OnRandomMusic", 1f, 10f);

		if (Singleton<GameProgressData>.Instance.IsFirstRunMainScene ()) {
			Singleton<GameProgressData> .Instance.DisenableFirstRunMainScene(); 
		}

		if (signIn == null && Singleton<GameProgressData>.Instance.IsFirstRunMiniGame()) { 
			NewbieTutorial();
		}

	}
	
	protected override void OnExit()
	{
		base.OnExit ();
	}
	
	protected override void SuperDestroy()
	{
		base.SuperDestroy ();
		// Undoes the subscription made in Initialize so purchase notifications stop reaching this
		// scene once it is destroyed.
		Store.OnStorePurchasedCallback -= OnNotifyPurchased;
	}

	protected override PageNumber GetPageNum ()
	{
		return PageNumber.Main;
	}

	protected override void AutoInitLeftTopButton ()
	{
		CreatePopupMenu ();
		mPopupMenu.GetComponent<PopupMenu> ().OnMenuOpen += OnPopupMenuOpen;
		mPopupMenu.GetComponent<PopupMenu> ().OnMenuClose += OnPopupMenuClose;
	}

	protected void OnPopupMenuOpen()
	{
		PlayerCoins.Instance.gameObject.SetActive (false);
	}

	protected void OnPopupMenuClose()
	{
		PlayerCoins.Instance.gameObject.SetActive (true);
	}

    protected void OnCloseSignIn()
    {
        if (Singleton<GameProgressData>.Instance.IsFirstRunMiniGame())
        {
            NewbieTutorial();
        }
    }

	protected void Initialize()
	{
		GameObject rootGo = GameObject.Find("UI Root");
		GameObject artGo = GameObject.Find ("Art");

		mSceneScrollview = WJUtils.FindGameObjectByName (artGo, "XMScrollView").GetComponent<XMScrollview> ();
		mSceneScrollview.MoveToRight ();

		mCoinsPackageSplineMotion= WJUtils.FindGameObjectByName (artGo, "CoinsPackage").GetComponent<SplineMotion>();
		mCoinsPackageSplineMotion.Reset ();
		// The scene held the bag hidden until OnCoinsPackageStart, and set its speed.
		mCoinsPackageSplineMotion.gameObject.SetActive (false);
		mCoinsPackageSplineMotion.speed = 100f;
		mCoinsPackageSplineMotion.onCallback += CoinsPackageSplineMotionEnd;
		mCoinsPackageSplineMotion.GetComponent<NGUIEventDelegate> ().OnClick += OnCoinsPackageClick;

		mSplinePathList = new List<Spline> ();
		for (int i = 0; i < 3; ++i) {
			Spline sp = WJUtils.FindGameObjectByName(artGo, "CoinsPackagePath_" + i).GetComponent<Spline>();
			mSplinePathList.Add(sp);
		}

		//init button and click callback
		GameObject buildingRootGo = WJUtils.FindGameObjectByNameInAllChildren (artGo, "BuildingRoot");
		mBuildingSkeletonList = new List<SkeletonAnimation> ();
		// Buildings are named 001 to 007, so list index i holds building i + 1: index 2 is 003,
		// index 4 is 005 and index 6 is 007, which later code relies on.
		for (int i = 0; i < 7; ++i) {
			SkeletonAnimation sa = 
				WJUtils.FindGameObjectByName(buildingRootGo, "00" + (i + 1)).GetComponent<SkeletonAnimation>();
			sa.loop = true;
			sa.AnimationName = "aniIdle";
			NGUIEventDelegate ed = sa.GetComponent<NGUIEventDelegate>();
			ed.OnClick += ClickBuildingCallBack;
			mBuildingSkeletonList.Add (sa);

			Material mat = WJUtils.FindGameObjectByName(sa.gameObject, "SceneLabelName").renderer.material;
			string resPath = string.Empty;
			// Chinese uses the Chinese label folder and every other language the English one, with
			// textures SceneLabelName_d_01 to _07.
			if(TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language == SystemLanguage.Chinese)
			{
				resPath = "Entities/MainScene/Texture/Chinese/SceneLabelName_d_0" + (i + 1);
			}
			else
			{
				resPath = "Entities/MainScene/Texture/English/SceneLabelName_d_0" + (i + 1);
			}
			mat.SetTexture ("_MainTex", Resources.Load<Texture>(resPath));
		}

		mRandomSceneList = new List<int> ();
		mRandomSceneList.Add ((int)PageNumber.RoleDress);
		mRandomSceneList.Add ((int)PageNumber.Cooking);
		//是否购买了Spa
		if (Common.IsSpaPurchased ()) {
			mRandomSceneList.Add ((int)PageNumber.Spa);
		}
		mRandomSceneList.Add ((int)PageNumber.Design);
		mRandomSceneList.Add ((int)PageNumber.Dessert);

		for (int i = 0; i < mRandomSceneList.Count; ++i) {
			// Only the first match is removed, which is enough because each page is added once.
			if(mRandomSceneList[i] == Singleton<GameProgressData>.Instance.g_SaveRaceNeedScene)
			{
				mRandomSceneList.RemoveAt(i);
				break;
			}
		}
		// Spa and photo buildings drop their lock panels only once bought; OnNotifyPurchased
		// repeats this when a purchase happens while the scene is open.
		if (Common.IsSpaPurchased ()) {
			WJUtils.FindGameObjectByName(mBuildingSkeletonList[2].gameObject, "LockPanel").SetActive(false);
		}
		if (Common.IsTakePhotosPurchased ()) {
			WJUtils.FindGameObjectByName(mBuildingSkeletonList[4].gameObject, "LockPanel").SetActive(false);
		}

		Store.OnStorePurchasedCallback += OnNotifyPurchased;

		GameObject princessGo = WJUtils.FindGameObjectByNameInAllChildren(artGo, "princess");
		GameObject horseGo = WJUtils.FindGameObjectByNameInAllChildren(artGo, "Horse");
		TORVILOR.SpringSkeleton[] princessSprings = princessGo.GetComponentsInChildren<TORVILOR.SpringSkeleton> ();
		TORVILOR.SpringSkeleton[] horseSprings = horseGo.GetComponentsInChildren<TORVILOR.SpringSkeleton> ();
		for (int i = 0; i < princessSprings.Length; ++i) {
			princessSprings[i].DynamicRatio = 0;
		}
		for (int i = 0; i < horseSprings.Length; ++i) {
			horseSprings[i].DynamicRatio = 0;
		}
	}
	
	protected void OnRandomMusic()
	{
		Common.PlaySoundEffect ("Home:001");
	}

	protected void NewbieTutorial()
	{
        for (int i = 0; i < 7; ++i)
        {
            // Only building index 1 (002) stays clickable while the finger is shown.
            if (i != 1)
            {
                mBuildingSkeletonList[i].GetComponent<BoxCollider>().enabled = false;
            }
        }

        GameObject artGo = GameObject.Find("Art");
        GameObject fingerGo = WJUtils.FindGameObjectByNameInAllChildren(artGo, "finger");
        fingerGo.SetActive(true);

        // Presets the saved race scene to Cooking, which Initialize removes from the 007
        // building's candidates the next time it runs.
        Singleton<GameProgressData>.Instance.g_SaveRaceNeedScene = (int)PageNumber.Cooking;
	}

	protected void OnNotifyPurchased()
	{
		if (Common.IsSpaPurchased ()) {
			WJUtils.FindGameObjectByName(mBuildingSkeletonList[2].gameObject, "LockPanel").SetActive(false);
		}
		if (Common.IsTakePhotosPurchased ()) {
			WJUtils.FindGameObjectByName(mBuildingSkeletonList[4].gameObject, "LockPanel").SetActive(false);
		}
	}

	protected void SetCoinsPackageEnable(bool _isEnable)
	{
		// Cancelling first keeps repeated calls from queuing more than one bag start.
		CancelInvoke ("OnCoinsPackageStart");

		if (_isEnable)
		{
			// The result indexes the three paths, so it must be 0, 1 or 2.
			int i = WJUtils.RandomInt(3);
			mCoinsPackageSplineMotion.spline = mSplinePathList[i];
			Invoke("OnCoinsPackageStart", coinsPackageInterval);
		}
		else
		{
			// Disabling only makes the bag unclickable; its pending start was already cancelled
			// above.
			mCoinsPackageSplineMotion.GetComponent<BoxCollider>().enabled = false;
		}
	}

	protected void OnCoinsPackageStart()
	{
		// Nothing reschedules from here: with ads removed or no video ready the bag stays hidden
		// until SetCoinsPackageEnable(true) is called again.
		if (Common.IsAdsRemoved ()) {
						
		} else {
			if (GameUtils.IsGetFreeRewardVideoReady ()) {
				mCoinsPackageSplineMotion.gameObject.SetActive (true);
				mCoinsPackageSplineMotion.GetComponent<BoxCollider> ().enabled = true;
				mCoinsPackageSplineMotion.isRun = true;
			}
		}
	}

	//点击建筑物回调
	protected void ClickBuildingCallBack(NGUIEventDelegate sender)
	{
		// The collider stays off until the callback below, blocking repeat taps. DOScale with a
		// float sets all three axes from the x scale: at 1 the building shrinks to 0.5 and back
		// over 0.3 s, waits 0.5 s, then loads.
		sender.GetComponent<BoxCollider> ().enabled = false;
		SkeletonAnimation sa = sender.GetComponent<SkeletonAnimation> ();
		sa.loop = true;
		sa.AnimationName = "aniClick";
		float cacheScale = sa.transform.localScale.x;
		float scaleValue = cacheScale - 0.5f;
		Sequence seq = DOTween.Sequence ();
		seq.Append (sa.transform.DOScale (scaleValue, 0.15f));
		seq.Append (sa.transform.DOScale (cacheScale, 0.15f));
		seq.AppendInterval (0.5f).AppendCallback (delegate() {
			ClickBuilding (sender.name);
			sender.GetComponent<BoxCollider> ().enabled = true;
		});
		Common.PlaySoundEffect ("Particles:choice");
	}
	
	protected void ClickBuilding(string buildingName)
	{
		
		//咖啡店特殊处理
		if(buildingName == "007")
		{
			SkeletonAnimation sa = mBuildingSkeletonList[6];
			int raceNeedScene = Singleton<GameProgressData>.Instance.GetRaceNeedScene();
			// 0 draws a new requested scene, saves it in both places and shows its tip; 1 loads
			// the 007 scene; any other value is a pending request whose tip is shown again.
			if(raceNeedScene == 0)
			{
				// The int overload of Random.Range excludes the upper bound, so Count reaches every entry.
				int index = Random.Range(0, mRandomSceneList.Count);
				int needScene = mRandomSceneList[index];
				Singleton<GameProgressData>.Instance.SetRaceNeedScene(needScene);
				Singleton<GameProgressData>.Instance.g_SaveRaceNeedScene = needScene;
				sa.AnimationName = "aniIdle";
				
				PageNumber pageNum = (PageNumber)needScene;
				SceneTipDialog.ShowDialog(this, pageNum);
			}
			else if(raceNeedScene == 1)
			{
				GotoScene("P007", "LoadingScene");
			}
			else
			{
				sa.AnimationName = "aniIdle";
				
				PageNumber pageNum = (PageNumber)raceNeedScene;
				SceneTipDialog.ShowDialog(this, pageNum);
			}
		}
		else
		{
			// Other buildings load the scene named P plus the building name, for example P003.
			GotoScene("P" + buildingName, "LoadingScene");
		}
	}

	protected void OnCoinsPackageClick(NGUIEventDelegate sender)
	{
		mCoinsPackageSplineMotion.Reset ();
		mCoinsPackageSplineMotion.gameObject.SetActive (false);
		if (GameUtils.IsGetFreeRewardVideoReady ()) {
			// Converts the bag's world position to a screen point with the scene camera, then to
			// UI space at the UI camera's near plane, and keeps it because the coins fly only
			// after the video callback.
			Vector3 StartPosition = Camera.main.WorldToScreenPoint (sender.transform.position);
			StartPosition = UICamera.mainCamera.ScreenToWorldPoint (StartPosition);
			StartPosition.z = UICamera.mainCamera.nearClipPlane;
			mAddCoinsOrigin = StartPosition;
			GameUtils.PlayGetFreeRewardVideo ("CoinsGetFreeReward", CoinsGetFreeRewardCallBack);
		} else {
			// With no video ready the click only hides the bag and schedules the next one.
			SetCoinsPackageEnable(true);
		}
	}

	protected void CoinsPackageSplineMotionEnd(SplineMotion splineMotion)
	{
		mCoinsPackageSplineMotion.Reset ();
		SetCoinsPackageEnable (true);
	}

	protected void CoinsGetFreeRewardCallBack()
	{
		// Restarting the 0.2 s delay means several callbacks in quick succession pay out once.
		CancelInvoke ("OnCoinsGetFreeRewardFinish");
		Invoke ("OnCoinsGetFreeRewardFinish", 0.2f);
	}

	protected void OnCoinsGetFreeRewardFinish()
	{
		// The int overload excludes 31, so the reward is 5 to 30 coins.
		int value = UnityEngine.Random.Range (5, 31);
		FlyCoins.CreateCoins (mAddCoinsOrigin, PlayerCoins.Instance.coinsIconTF.position, value, Vector3.one);
		SetCoinsPackageEnable (true);

		WJUtils.UmengEvent ("opengold");
	}
}
