/*
 * Runs a horse-feeding mini-game. It builds a scrollable list of food items from the templates
 * whose Type is "Food", lets the player tap or drag them, and moves the horse through walking,
 * eating and reaction animations. Food counts come from GameProgressData. ResetAllItemState turns
 * each count, purchase and coin option into a ScrollItem state and label; it runs once a second
 * and after each count change made here. Feeding goes DoBeforeEat, then MoveTo or GetUp, then
 * GoBackNormalIdle, which spawns hearts toward the bar value that shows the next button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class P004Scene : PMiniGame
{
	/// <summary>
	/// Vertical gap between generated items: item n sits at ItemOffset + n * down * ItemSpace, so
	/// with ItemSpace 100 the item at index 2 is 200 units below ItemOffset.
	/// </summary>
	public float ItemSpace;
	public string ScrollItemPrefabpath = string.Empty;
	public Vector2 ItemDragValue = Vector2.zero;
	public Vector3 ItemOffset = Vector3.zero;
	public GameObject mTargetFingerPosObj;
	/// <summary>
	/// Gate for OnSelectedItem. It is cleared after each handled selection and set back by
	/// OnChangeToCanEat 0.3 s later, so a repeat tap inside that window does nothing.
	/// </summary>
	protected bool mCanEat = true;
	/// <summary>
	/// Captured once in Initialize, so it keeps the screen position from scene start even if the
	/// camera later moves.
	/// </summary>
	protected Vector3 ScreenPointY;//马头所在的位置，水果吃到哪里坐标就为哪里
	/// <summary>
	/// Built in OnMovingEnd from the key text before the first underscore, e.g. key "Apple_2" gives
	/// "aniApple". Set to null after a reaction animation so the next GoBackNormalIdle call takes
	/// its final branch.
	/// </summary>
	protected string aniName;//今天动画需要播放的动画名称
	protected GameObject m_scrollContainer = null;
	/// <summary>
	/// Once true, CheckGameFinish spawns no more hearts.
	/// </summary>
	protected bool mIsOkBtnShowd = false;
	protected Vector3 mScrollLayerPos = Vector3.zero;
	protected Vector3 mScrollContainerPos = Vector3.zero;
	protected P004Horse mHorse;
	protected bool mIsCollide = false;
	protected ParticleSystem bgParticle = null;
	protected GameObject mSceneCamera;//场景中的摄像机
	protected E_CameraAniType mCurCameraAniType = E_CameraAniType.Origion;
	protected string mCurType = "Brow";
	protected Material mCurMaterial = null;
	protected GameObject mFingerTip;
	protected List<string> mUsedScrollItemNameList;//已经用过的水果，在过关统计的时候从消耗的水果数量里面减去

	/// <summary>
	/// Reset in DoBeforeEat and set when a reaction animation is chained, so the eat effect and
	/// heart happen once per feeding.
	/// </summary>
	protected bool IsEatEffectPlayed = false;
	protected FoodControllor[] allFoods;
	protected string mFoodName;
	protected UISprite Icon;
	/// <summary>
	/// Scene FoodControllor whose GameObject name equals the food key. DoBeforeEat sets it.
	/// </summary>
	protected FoodControllor CurrentFood;

	protected bool isGrass;
	protected Transform mHeartOrigin;
	private Vector3 mFingerOriginPos = Vector3.zero;

	/// <summary>
	/// Count labels keyed by template key. "Grass" is never added, so ResetText ignores it.
	/// </summary>
	protected Dictionary<string, UILabel> mFoodLabs;
	protected ParticleSystem mClickEffect;

	protected Animation aniBed;

	/// <summary>
	/// Per entry: x is the rise above the starting local position, y the tween time, z the start
	/// delay. The targets are therefore up 0.6, back to start, up 0.48, back to start.
	/// </summary>
	protected Vector3[] TremorArr = { new Vector3(0.6f, 0.2f, 0f), new Vector3(0f, 0.1f, 0.2f), new Vector3(0.48f, 0.15f, 0.3f), new Vector3(0f, 0.1f, 0.45f) };
	protected Transform HorseTremorPos;
	protected ScrollItem TempItem;
	protected GameObject HorseEatEffectPos;
	protected P004Timer mSoundTimer;
	protected GameObject FlyCoinsMask;
	protected List<ScrollItem> ScrollItemList;
	protected Dictionary<ScrollItem, UILabel> ScrollItemUILabels;
	/// <summary>
	/// Set by ClickBed and cleared when MoveTo sends the horse off, so a ground tap during
	/// aniDown_B keeps PlayTired from starting aniTired.
	/// </summary>
	protected bool CanHorseSleep = true;

	protected override void SuperAwake()
	{
		base.SuperAwake();

		Initialize();
	}

	protected override void SuperStart()
	{
		base.SuperStart();
		AutoInitRightTopButton();
	}

	protected override void OnLoaded()
	{
		base.OnLoaded();

		ScrollContainerMoveIn();
	}

	protected override void OnExit()
	{
		base.OnExit();
	}

	protected override void SuperDestroy()
	{
		base.SuperDestroy();
	}

	protected override PageNumber GetPageNum()
	{
		return PageNumber.P004;
	}
	protected override void OnClickNextBtn()
	{
		GotoScene(PageNumber.P006.ToString(), "LoadingScene");

		OnExit();
	}

	/// <summary>
	/// Every handler below reads timers, lists or dictionaries that are created only here.
	/// </summary>
	protected void Initialize()
	{
		GameObject mUIRoot = GameObject.Find("UI Root");
		GameObject mArt = GameObject.Find("Art");

		mSoundTimer = gameObject.AddComponent<P004Timer>();
		PlayerCoins.CreateCoinsLabel();

		mHorse = mArt.transform.Find("Horse").GetComponent<P004Horse>();

		mHeartOrigin = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "mHeartOrigin").transform;
		allFoods = mArt.transform.FindChild("FoodContainer").GetComponentsInChildren<FoodControllor>();

		HorseEatEffectPos = WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Bip001 Spine1");

		GameObject mGround = WJUtils.FindGameObjectByNameInAllChildren(mArt, "P004_01").gameObject;
		// The ground gets a DragObject that cannot move; only its click is used, and that click
		// sends taps to MoveTo.
		DragObject groundDrag = mGround.AddComponent<DragObject>();
		groundDrag.NoTouchEffect = true;
		groundDrag.CanDragMove = false;
		groundDrag.OnClick += MoveTo;

		mClickEffect = WJUtils.InstantiatePrefab("Particles/P004/ClickFloor", mArt, true).GetComponent<ParticleSystem>();
		mClickEffect.Stop();

		GameObject bed = WJUtils.FindGameObjectByNameInAllChildren(mArt, "P004_06");
		HorseTremorPos = WJUtils.FindGameObjectByNameInAllChildren(bed, "HorseTremorPos").transform;
		aniBed = bed.GetComponent<Animation>();
		// The bed gets a collider here so it can receive the touches that reach ClickBed.
		BoxCollider collider = bed.AddComponent<BoxCollider>();

		collider.size = new Vector3(4f,1.2f,5f);
		collider.center = new Vector3(4.2f, 0.6f, 7f);

		NGUIEventDelegate mNguiEvent = bed.AddComponent<NGUIEventDelegate>();
		mNguiEvent.OnTouchEnd += ClickBed;

		m_scrollContainer = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "ScrollContainer");
		GameObject mTypes = WJUtils.FindGameObjectByName(m_scrollContainer, "Types");

		Dictionary<string, ScrollItemTemplate> templates = ScrollItemTemplate.Dic();
		int curIndex = 0;
		mFoodLabs = new Dictionary<string, UILabel>();

		ScrollItemList = new List<ScrollItem>();
		// curIndex counts only Food templates, so skipped templates leave no gap in the layout.
		foreach (KeyValuePair<string, ScrollItemTemplate> iter in templates)
		{
			if (iter.Value.Type == "Food")
			{
				ScrollItem mScrollItem = ScrollItem.Generate(ScrollItemPrefabpath, iter.Key, mTypes.transform, ItemOffset + curIndex * Vector3.down * ItemSpace, ItemDragValue);
				if (!mFoodLabs.ContainsKey(iter.Key))
				{
					UILabel mLab = WJUtils.FindGameObjectByNameInAllChildren(mScrollItem.gameObject, "FoodLab").GetComponent<UILabel>();
					// Grass shows a fixed 999 and is never registered in mFoodLabs, so later
					// refreshes leave its label alone.
					if (iter.Key == "Grass")
					{
						mLab.text = "999";
					}
					else
					{
						bool IsAllPurchased = WJUtils.IsInAppPurchased(StoreTemplate.Tem(iter.Value.LockType).IapId, StoreTemplate.Tem("GetAll").IapId);

						mFoodLabs.Add(iter.Key, mLab);
						// A locked item that has been purchased shows 999 here; ResetAllItemState
						// below fills in all other labels.
						if (iter.Value.IsLocked && IsAllPurchased)
						{
							mLab.text = "999";
						}
					}
				}
				ScrollItemList.Add(mScrollItem);
				mScrollItem.OnTouchBegin += OnTouchBeginItem;
				mScrollItem.OnTouchEnd += OnTouchEndItem;
				mScrollItem.OnClick += OnSelectedItem;
				mScrollItem.OnDragOut += OnDragOutItem;
				mScrollItem.OnMoving += OnMovingItem;
				mScrollItem.OnMoveEnd += OnMovingEnd;
				mScrollItem.OnReturnBack += OnReturnBackItem;
				curIndex++;
			}

		}



		ResetAllItemState();



		mScrollContainerPos = m_scrollContainer.transform.localPosition;
		// The container starts 500 units to the right, and ScrollContainerMoveIn slides it back to
		// the saved position.
		m_scrollContainer.transform.localPosition = mScrollContainerPos + new Vector3(500f, 0f, 0f);

		bgParticle = Common.ShowParticles("Particles/p001/click", mUIRoot, -1f, false);
		bgParticle.Stop();
		mSceneCamera = WJUtils.FindGameObjectByNameInAllChildren(mArt, "Camera");

		mFingerTip = WJUtils.FindGameObjectByNameInAllChildren(m_scrollContainer.gameObject, "finger");

		mUsedScrollItemNameList = new List<string>();

		mTargetFingerPosObj = mHorse.defaultEatTF.gameObject;
		ScreenPointY = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);

		Invoke("PlayFeedSound", 0.1f);

		// Counts and states changed outside this class show up within about a second.
		InvokeRepeating("ResetAllItemState", 1, 1);

		FlyCoinsMask = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "FlyCoinsMask");
		FlyCoinsMask.SetActive(false);
	}

	private void PlayFeedSound()
	{
		Common.PlaySoundEffect("P004:001");
		mHorse.ShowShadow();
	}

	/// <summary>
	/// Reacts only while aniDown plays: it shakes the horse, plays the bed animation, stops the
	/// horse timer and plays aniDown_B with PlayTired chained after it.
	/// </summary>
	void ClickBed(NGUIEventDelegate sender)
	{
		if (mHorse.OldAnimatorEntity.IsPlaying("aniDown", 0))
		{
			Tremor();
			aniBed.Play("P004_06");
			Common.PlaySoundEffect("Common:012");
			mHorse.mTimer.IsStart = false;
			mHorse.OldAnimatorEntity.PlayAnimation("aniDown_B", 0.1f, 1, 1f, true);
			CanHorseSleep = true;
			// PlayTired removes this subscription itself, so it fires once.
			mHorse.OldAnimatorEntity.OnAnimationCompleted += PlayTired;
		}
		else 
		{
			if (!mHorse.IsEating)
			{

			}
		}
	}

	void Tremor()
	{
		// The horse snaps to the tremor anchor 0.05 above it before the bounces start.
		mHorse.transform.position = HorseTremorPos.position + Vector3.up * 0.05f;
		for (int i = 0; i < TremorArr.Length; i++)
		{
			Vector3 target = TremorArr[i].x * Vector3.up + mHorse.transform.localPosition;
			// All bounces are created at once and staggered only by their delays. The last one
			// turns the horse's nav back on.
			Tween bounce = DOTween.To(() => { return mHorse.transform.localPosition; }, (pos) => { mHorse.transform.localPosition = pos; }, target, TremorArr[i].y).SetDelay(TremorArr[i].z);
			if (i == TremorArr.Length - 1)
			{
				bounce.OnComplete(() =>
				{
					mHorse.nav.enabled = true;
				});
			}
		}
	}

	/// <summary>
	/// Unsubscribes first so it runs once per chain, then plays aniTired only if no ground tap has
	/// cleared CanHorseSleep.
	/// </summary>
	void PlayTired()
	{
		mHorse.OldAnimatorEntity.OnAnimationCompleted -= PlayTired;
		if (CanHorseSleep)
		{
			mHorse.OldAnimatorEntity.PlayAnimation("aniTired", 0.1f, 1, 1f, true);
			mHorse.OldAnimatorEntity.OnAnimationCompleted += PlayTiredEnd;
		}
	}

	void PlayTiredEnd()
	{
		mHorse.OldAnimatorEntity.OnAnimationCompleted -= PlayTiredEnd;
		// Drops back to aniDown_A only if tired or idle is still playing, so it does not override
		// eating or walking.
		if (mHorse.OldAnimatorEntity.IsPlaying("aniTired", 0) || mHorse.OldAnimatorEntity.IsPlaying("aniIdle", 0))
		{
			mHorse.OldAnimatorEntity.PlayAnimation("aniDown_A", 0.1f, 1, 1f, true);
		}
	}

	/// <summary>
	/// Raycasts the touch into the scene. The horse moves only when it is not eating, the point is
	/// within range, AtLessOnce holds and the point is not near. Every path returns false.
	/// </summary>
	bool MoveTo(DragObject sender)
	{
		Ray ray = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			//只有当马不在吃食物的状态下才可以调用此方法
			if (!mHorse.IsEating)
			{
				bool isNear;
				//判断是否为可以正常移动的方法
				if (mHorse.IsInmovingRange(hit.point, out isNear))
				{
					if(mHorse.AtLessOnce)
					{
						if (!isNear)
						{
							mHorse.GetUpAndMove(mHorse.CalculateMovePos(hit.point));
							CanHorseSleep = false;
							ShowClickEffect(hit.point);
						}
					}
				}
			}
		}
		return false;
	}
	private void ShowClickEffect(Vector3 pos)
	{
		if (mClickEffect)
		{
			mClickEffect.transform.position = pos + Vector3.up * 0.05f;
			mClickEffect.Play();
		}
	}

	/// <summary>
	/// Enabling builds a looping sequence: wait intervaltime, then three times show the finger,
	/// move it for 2.5 s toward the horse's eat point, hide it, reset it and pause 0.3 s. With the
	/// default 5 one loop lasts 5 + 3 * 2.8 = 13.4 s, and the initial wait repeats on each loop.
	/// </summary>
	public void SetFingerTipEnable(bool isEnable, float intervaltime = 5)
	{
		if (isEnable)
		{
			mFingerTip.SetActive(false);
			// Killing by id before building stops two looping hint sequences running together; a
			// hint still running is put back where it started, so a finger caught mid-move is not
			// taken for the start.
			if (DOTween.Kill(mFingerTip) > 0) mFingerTip.transform.position = mFingerOriginPos;
			mFingerOriginPos = mFingerTip.transform.position;
			// The horse's world point is projected through the main camera to screen space, then
			// back through the UI camera, so the target lies in UI space.
			Vector3 mTargetWorldPos = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);
			mTargetWorldPos = UICamera.mainCamera.ScreenToWorldPoint(mTargetWorldPos);

			// The finger keeps its own z so it stays on the UI plane.
			mTargetWorldPos.z = mFingerOriginPos.z;

			//设置缓动
			Sequence Sq = DOTween.Sequence();
			Sq.AppendInterval(intervaltime);
			Sq.AppendCallback(() => { mFingerTip.SetActive(true); });
			Sq.Append(mFingerTip.transform.DOMove(mTargetWorldPos, 2.5f).SetEase(Ease.InOutSine));
			Sq.AppendCallback(() => { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
			Sq.AppendInterval(0.3f);
			Sq.AppendCallback(() => { mFingerTip.SetActive(true); });
			Sq.Append(mFingerTip.transform.DOMove(mTargetWorldPos, 2.5f).SetEase(Ease.InOutSine));
			Sq.AppendCallback(() => { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
			Sq.AppendInterval(0.3f);
			Sq.AppendCallback(() => { mFingerTip.SetActive(true); });
			Sq.Append(mFingerTip.transform.DOMove(mTargetWorldPos, 2.5f).SetEase(Ease.InOutSine));
			Sq.AppendCallback(() => { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
			Sq.AppendInterval(0.3f);
			Sq.SetLoops(-1);
			Sq.SetId(mFingerTip);
		}
		else
		{
			mFingerTip.SetActive(false);
			DOTween.Kill(mFingerTip);
			mFingerTip.transform.position = mFingerOriginPos;
		}
	}

	/// <summary>
	/// Plays the prompt sound and re-arms the 20-second timer half a second later through
	/// ReStartSoundInterval.
	/// </summary>
	protected void PlaySoundInterval()
	{
		Invoke("ReStartSoundInterval", 0.5f);
		Common.PlaySoundEffect("P004:002");
	}

	protected void ReStartSoundInterval()
	{
		P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20f);
	}

	protected void ScrollContainerMoveIn()
	{
		Common.PlaySoundEffect("Common:001");
		// The slide back in starts after 0.6 s and takes 0.3 s. The hint and prompt timer only
		// start once it completes.
		Tween mtween = m_scrollContainer.gameObject.transform.DOLocalMove(mScrollContainerPos, 0.3f);
		mtween.SetEase(Ease.OutSine);
		mtween.SetDelay(0.6f);

		mtween.OnComplete(() =>
		{
			//添加可滑动界面正确定位
			UIScrollView mScrollView = WJUtils.FindComponent<UIScrollView>(m_scrollContainer, "Types");
			WJNGUITools.ScrollViewAutoScroll(mScrollView, 3f, 0f);
			// The finger is placed at a fixed local position before SetFingerTipEnable records it
			// as the origin.
			mFingerTip.transform.localPosition = new Vector3(-30, 35, 0f);
			SetFingerTipEnable(true, 5f);
			P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20f);
		});
	}

	protected void OnTouchBeginItem(ScrollItem sender)
	{
		SetFingerTipEnable(false, 5f);
		// Both the running timer and a pending re-arm are stopped, so the prompt cannot restart
		// while an item is held.
		mSoundTimer.IsStart = false;
		CancelInvoke("ReStartSoundInterval");
	}

	protected void OnTouchEndItem(ScrollItem sender)
	{
		SetFingerTipEnable(true, 5f);
		P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20f);
	}

	protected void OnSelectedItem(ScrollItem sender)
	{
		string type = sender.Template.Type;
		if (mCanEat)
		{
			switch (sender.CurState)
			{
				case ScrollItem.State.Normal:
				case ScrollItem.State.New:
					Common.PlaySoundEffect("Common:006");
					// A New item becomes Normal, and the flag is stored so IsNewSign reports it as
					// seen later.
					sender.CurState = ScrollItem.State.Normal;
					SetIsNewSign(sender.Template.key, false);
					break;
				case ScrollItem.State.Selected:
					break;
				case ScrollItem.State.GetFree:
					// The item is remembered so AddFood, called back by the reward video, knows
					// which food to credit.
					sender.isLockState = true;
					TempItem = sender;
					GameUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, AddFood);
					break;
				case ScrollItem.State.Locked:
					Store.ShowMiniStore(Store.StoreType.HorseFood);
					break;
				case ScrollItem.State.LevelLimit:
					break;
				case ScrollItem.State.Costed:
					// With too few coins a dialog opens. Otherwise the cost is deducted, coins fly
					// with FlyCoinsMask shown until they land, one food is added and all states
					// are refreshed.
					if (GameProgressData.Instance.GetCoins() < sender.Template.Costed)
					{
						CoinTipDialog.ShowDialog(this);
					}
					else
					{
						GameProgressData.Instance.ChangeCoins(-sender.Template.Costed);
						FlyCoinsMask.SetActive(true);
						FlyCoins.CreateCoins(PlayerCoins.Instance.coinsIconTF.position, WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "CoinsFlyPos").transform.position, 0, Vector3.one * 0.5f, PlayerCoins.Instance.gameObject, () =>
						{
							FlyCoinsMask.SetActive(false);
						});
						GameProgressData.Instance.ChangeFood(sender.Template.key, 1);
						ResetAllItemState();
					}
					break;
			}

			// A 0.3 s cooldown; CancelInvoke keeps only the latest pending reset.
			mCanEat = false;
			CancelInvoke("OnChangeToCanEat");
			Invoke("OnChangeToCanEat", 0.3f);
		}
	}

	protected void AddFood()
	{
		TempItem.isLockState = false;
		GameProgressData.Instance.ChangeFood(TempItem.Template.key, 1);
		ResetAllItemState();
	}

	protected void OnChangeToCanEat()
	{
		mCanEat = true;
	}

	/// <summary>
	/// A drag out runs the same state handling as a tap. The container then slides to x = 160, and
	/// the icon is shifted by -160 so it stays at the same screen spot.
	/// </summary>
	protected void OnDragOutItem(ScrollItem sender)
	{
		OnSelectedItem(sender);

		Common.PlaySoundEffect("Common:007");

		m_scrollContainer.gameObject.transform.DOLocalMove(new Vector3(160f, 0f, 0f), 0.3f);
		DragObject mDrag = sender.mIcon.GetComponent<DragObject>();
		Vector3 orginPos= mDrag.GetRealPos() + new Vector3(-160f, 0f, 0f);
		mDrag.SetRealPos(orginPos);
	}

	protected void OnMovingItem(ScrollItem sender, Vector3 collisionPos)
	{
	}

	/// <summary>
	/// Only draggable templates are checked. The first ray hit on the ground or a FoodCollider
	/// decides the feeding path, and later hits are ignored. Always returns false.
	/// </summary>
	protected bool OnMovingEnd(ScrollItem sender, Vector3 collisionPos)
	{
		mFoodName = sender.Template.key;
		aniName = "ani" + (mFoodName.Split('_'))[0];

		isGrass = (aniName == "aniGrass");

		if (sender.Template.CanDrag)
		{
			Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(collisionPos));
			RaycastHit[] hitAll = Physics.RaycastAll(ray);
			bool feedStarted = false;
			for (int i = 0; i < hitAll.Length; i++)
			{
				Debug.DrawLine(ray.origin, hitAll[i].point,Color.green);
				if (!feedStarted)
				{
					//取到了泥坑模型或者食物被拖拽的地方
					if (hitAll[i].transform.name == "P004_01" || hitAll[i].transform.name == "FoodCollider")
					{
						if (mHorse.OldAnimatorEntity.IsPlaying("aniDown", 0))
						{
							//判断是否成功切换到泥坑坐立动作,挣扎动作播放5s之后会自动循环，此时允许喂食
							if (mHorse.OldAnimatorEntity.PlayAnimation("aniDown_B", 0.1f, 1, 1f, false))
							{
								feedStarted = true;
								bool IsNear;
								DoBeforeEat(sender,hitAll[i].point, out IsNear);
								mHorse.OldAnimatorEntity.OnAnimationCompleted += GetUp;
							}
						}
						else if (mHorse.OldAnimatorEntity.IsPlaying("aniIdle", 0) || mHorse.OldAnimatorEntity.IsPlaying("aniWalk", 0) || mHorse.OldAnimatorEntity.IsPlaying("aniTired", 0))
						{
							feedStarted = true;
							//取消移动
							mHorse.StopCoro();
							bool IsNear;
							DoBeforeEat(sender,hitAll[i].point, out IsNear);
							mHorse.MoveTo(mHorse.EatPos, () =>
							{
								CurrentFood.TargetPos = mHorse.EatPosWorld.position;
								mHorse.OldAnimatorEntity.PlayAnimation(aniName, 0.5f, 1, 1f, false);
								CurrentFood.StartToDisapear(mFoodName);
								mHorse.OldAnimatorEntity.OnAnimationCompleted += GoBackNormalIdle;

							}, IsNear);
						}
						else
						{
							// In any other animation no feeding starts and no food is used.
							aniName = null;
						}
					}
				}
			}
		}

		// With no feeding started the container slides back now; otherwise GoBackNormalIdle does
		// it when eating ends.
		if (!mHorse.IsEating)
		{
			Tween mtween = m_scrollContainer.gameObject.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.3f);
			mtween.SetEase(Ease.OutSine);
		}
		return false;
	}

	/// <summary>
	/// Hides the icon, stops the hint and timers, picks the FoodControllor by name and places it
	/// from the drop point. It then spends one food. isNear needs the horse near the food and its z
	/// within 0.1 of -3: z = -3.05 passes, while z = -2.8 (0.2 away) does not.
	/// </summary>
	protected void DoBeforeEat(ScrollItem sender,Vector3 pos, out bool isNear) 
	{
		Icon = sender.mIcon;
		sender.mIcon.alpha = 0f;
		IsEatEffectPlayed = false;
		mHorse.mTimer.IsStart = false;
		mHorse.IsEating = true;
		SetFingerTipEnable(false, 5f);

		mSoundTimer.IsStart = false;

		//创建食物
		CurrentFood = GetCurrentFood(mFoodName);

		//找到当前正要吃的食物，获取此脚本
		mHorse.FoodTF = CurrentFood.transform;
		mHorse.EatPosWorld.localPosition = CurrentFood.EatPosOffset;
		bool isNearFood;
		mHorse.EatPos = mHorse.CalculateEatPos(mHorse.CalculateFoodPos(pos, ScreenPointY), out isNearFood);
		isNear = isNearFood && Mathf.Abs(mHorse.transform.position.z + 3) < 0.1f;
		CurrentFood.CreateFood(mFoodName, mHorse.CalculateFoodPos(pos, ScreenPointY), true);

		// The count is spent here, at the start of feeding rather than when eating ends.
		GameProgressData.Instance.ChangeFood(sender.Template.key, -1);
		ResetAllItemState();
	}

	protected void OnReturnBackItem(ScrollItem sender)
	{
	}

	/// <summary>
	/// Each heart is worth 0.13 for grass and otherwise 0.15 to 0.25, since Random.Range with ints
	/// excludes 26. The callback shows the next button once the bar reaches 1 and the button is not
	/// already active.
	/// </summary>
	protected void CheckGameFinish(string scrollItemKey, bool isGrassFood, Vector3 originPos)
	{
		if (!mIsOkBtnShowd)
		{
			float mTargetValue = isGrassFood ? 0.13f : UnityEngine.Random.Range(15, 26) / 100f;

			FlyHeart.CreateHeart(originPos, mTargetValue, (barValue) =>
			{
				if (barValue >= 1f && !nextButton.activeSelf)
				{
					mIsOkBtnShowd = true;

					ShowNextButton();
					Common.PlaySoundEffect("P004:003");
				}
			});
		}
	}

	protected void OnTouchBgBegin(NGUIEventDelegate eventDelegate)
	{
		bgParticle.Play();
		// The particle follows the touch, converted to world space through the UI camera.
		bgParticle.gameObject.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
	}

	protected void OnTouchBgMoving(NGUIEventDelegate eventDelegate)
	{
		bgParticle.gameObject.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
	}

	protected void OnTouchBgEnd(NGUIEventDelegate eventDelegate)
	{
		bgParticle.Stop();
	}

	protected void RandomAnimation()
	{
	}
	/// <summary>
	/// 根据食物的key获取到对应的食物
	/// </summary>
	/// <param name="foodKey"></param>
	/// <returns></returns>
	protected FoodControllor GetCurrentFood(string foodKey)
	{
		for (int i = 0; i < allFoods.Length; i++)
		{
			//将选择的当前食物返回
			if (foodKey == allFoods[i].gameObject.name)
			{
				return allFoods[i];
			}
		}

		return null;
	}

	//反弹起来的动作
	protected void GetUp()
	{
		mHorse.OldAnimatorEntity.OnAnimationCompleted -= GetUp;
		mHorse.MoveTo(mHorse.EatPos, () =>
		{
			CurrentFood.TargetPos = mHorse.EatPosWorld.position;

			mHorse.OldAnimatorEntity.PlayAnimation(aniName, 0.5f, 1, 1f, false);
			CurrentFood.StartToDisapear(mFoodName);
			mHorse.OldAnimatorEntity.OnAnimationCompleted += GoBackNormalIdle;
		}, false);
	}
	//回到正常站立状态
	protected void GoBackNormalIdle()
	{
		if (!IsEatEffectPlayed)
		{
			GameObject eatEffect = WJUtils.InstantiatePrefab("Particles/P004/eat");
			Common.PlaySoundEffect("Particles:eat");
			// The effect is placed 2 units from the spine bone toward the camera.
			eatEffect.transform.position = HorseEatEffectPos.transform.position + (Camera.main.transform.position - HorseEatEffectPos.transform.position).normalized * 2F;
			eatEffect.gameObject.AddComponent<WJAutoDestroy>().Delay = 2;
			Vector3 viewport = Camera.main.WorldToScreenPoint(eatEffect.transform.position);
			float viewportPercent = viewport.x / Camera.main.pixelWidth;

			// Maps the effect's screen fraction onto the heart parent's width: at 25 % of the
			// screen with the parent at x = -400, x = 0.25 * 400 * 2 = 200.
			mHeartOrigin.localPosition = new Vector3(viewportPercent * System.Math.Abs(mHeartOrigin.parent.localPosition.x) * 2, mHeartOrigin.localPosition.y, 0f);
			CheckGameFinish(mFoodName, isGrass, mHeartOrigin.position);
		}

		if (aniName == "aniApple")
		{
			aniName = null;
			IsEatEffectPlayed = true;
			mHorse.OldAnimatorEntity.PlayAnimation("aniHappy", 0.1f, 1, 1f, true);
		}
		else if (aniName == "aniGrape" || aniName == "aniPop")
		{
			aniName = null;
			IsEatEffectPlayed = true;
			mHorse.OldAnimatorEntity.PlayAnimation("aniExcit", 0.1f, 1, 1f, true);
		}
		else
		{
			mHorse.OldAnimatorEntity.OnAnimationCompleted -= GoBackNormalIdle;
			mHorse.IsEating = false;
			SetFingerTipEnable(true, 5f);
			P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20f);
			Icon.alpha = 1f;
			DG.Tweening.Tween mtween = m_scrollContainer.gameObject.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.3f);
			mtween.SetEase(Ease.OutSine);
			P004Timer.StartToTick(mHorse.mTimer, mHorse.PlayTired, 10f);
			mHorse.OldAnimatorEntity.PlayAnimation("aniIdle", 0.1f, 1, 1f, true);
		}
	}
	#region 设置所有的食物显示与否

	protected void ResetText(string key, string text)
	{
		if (mFoodLabs.ContainsKey(key))
		{
			mFoodLabs[key].text = text;
		}
	}

	protected void ResetAllItemState()
	{
		for (int i = 0; i < ScrollItemList.Count; i++)
		{
			ResetItemState(ScrollItemList[i]);
		}
	}

	/// <summary>
	/// Order of checks: Grass is skipped; a locked item that has been purchased shows 999; any
	/// count above zero means Normal, with the label capped at 999.
	/// </summary>
	protected void ResetItemState(ScrollItem item)
	{
		if (item.Template.key == "Grass")
		{    //草食物不受限制
			return;
		}

		if (item.Template.IsLocked)     //限制内购商品
		{
            bool IsLockedPurchased = WJUtils.IsInAppPurchased(StoreTemplate.Tem(item.Template.LockType).IapId, StoreTemplate.Tem("GetAll").IapId);

			if(IsLockedPurchased)   //是否购买了此内购商品
			{
				item.CurState = ScrollItem.State.Normal;
				mFoodLabs[item.Template.key].text = "999";			//图标数量显示999			
			}
			else                    //未购买此内购商品
			{
				if (GameProgressData.Instance.GetFood(item.Template.key) > 0)   //是否有此食物
				{
					item.CurState = ScrollItem.State.Normal;
					ResetText(item.Template.key, Mathf.Min(GameProgressData.Instance.GetFood(item.Template.key), 999).ToString());
				}
				else                                                            //无此食物
				{
					bool IsCoinsStoreRemoved = GameUtils.IsCoinsStoreRemoved();
					bool IsCoinsAdsRemoved = GameUtils.IsCoinsAdsRemoved();
					// With both the store and ads removed, a zero-count item is GetFree if its
					// template allows it and a reward video is ready, otherwise Locked. Otherwise
					// it is Costed only when its cost is nonzero; at zero cost its state is left
					// unchanged.
					if (IsCoinsStoreRemoved && IsCoinsAdsRemoved)        //移除了此食物的广告和商城
					{
						if (item.Template.CanGetFree && WJUtils.IsGetFreeRewardVideoReady(true))   //是否可免费获得此食物
						{
							item.CurState = ScrollItem.State.GetFree;       //可免费获得
						}
						else
						{
							item.CurState = ScrollItem.State.Locked;        //不可免费获得
						}
						ResetText(item.Template.key, string.Empty);         
					}
					else if (item.Template.Costed != 0)                     //还未移除该食物的广告和商城
					{
						item.CurState = ScrollItem.State.Costed;  //可以金币购买此食物
						ResetText(item.Template.key, string.Empty);
					}
				}
			}
		}
		else                    //未进行限制：见最初定义的物体
		{
			if (GameProgressData.Instance.GetFood(item.Template.key) > 0)
			{
				item.CurState = ScrollItem.State.Normal;
				ResetText(item.Template.key, Mathf.Min(GameProgressData.Instance.GetFood(item.Template.key), 999).ToString());
			}
			else
			{
				// An unlocked item with no food left is always offered for coins.
				item.CurState = ScrollItem.State.Costed;  //首次购买物体，需要进行金币购买
				ResetText(item.Template.key, string.Empty);
			}
		}
	}
	#endregion


	public bool IsNewSign(string key)
	{
		// Defaults to 1, so a key never written counts as new.
		return PlayerPrefs.GetInt("IsNewSign_" + key, 1) != 0 ? true : false;
	}

	public void SetIsNewSign(string key, bool isNew)
	{
		PlayerPrefs.SetInt("IsNewSign_" + key, isNew ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Resumes from the clip's current time. Reversing from time 0 starts at the end instead: a 2 s
	/// clip at time 0 starts at 2 and plays at speed -1.
	/// </summary>
	public static void PlayLegacyAnimation(GameObject target, string animationName, bool isReverse)
	{
		float time = target.animation[animationName].time;
		if (!isReverse)
		{
			target.animation[animationName].time = time;
			target.animation[animationName].speed = 1.0f;
			target.animation.CrossFade(animationName);
		}
		else
		{
			time = (time != 0) ? time : target.animation[animationName].length;
			target.animation[animationName].time = time;
			target.animation[animationName].speed = -1.0f;
			target.animation.CrossFade(animationName);
		}
	}

	public enum E_CameraAniType
	{
		Origion, EyesPos, MouthPos
	}
}
