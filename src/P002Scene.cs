/*
 * Runs a dress-up mini game scene in which the horse wears items chosen from a scrolling list. The
 * list slides in from the right after loading. Clicking or dragging an item puts it on or takes it
 * off, unlocks it through a reward video, the store or a coin purchase, and plays a matching body
 * animation. Initialize runs at awake and sets every field the handlers use. The first use of each
 * item key flies a heart, and a full heart bar reveals the next button that leads to P004. A
 * repeating timer plays a prompt sound while no item is touched.
 */
using UnityEngine;
using System.Collections.Generic;
using WellFired;
using System;
using DG.Tweening;

/// <summary>
/// P002 - 给动物上色场景
/// </summary>
public class P002Scene : PMiniGame
{
    /// <summary>
    /// Found in Initialize, which subscribes to its click, drag-out, query, type-change and touch
    /// events; it stays parked off screen until ScrollContainerMoveIn runs.
    /// </summary>
    protected ScrollContainer m_scrollContainer;

    #region "ECN-614"
    /// <summary>
    /// Set when the heart bar first fills and the next button appears; later new item keys are
    /// still recorded but fly no more hearts.
    /// </summary>
    protected bool mIsOkBtnShowd = false;
    #endregion

    #region "P002 controll which Dressup can make up."
    /// <summary>
    /// Cleared by each handled click and restored 0.4 s later by OnChangeToCanDressup, so clicks
    /// inside that window do nothing.
    /// </summary>
    protected bool mCanMakeUp = true;
    #endregion

    #region "ECN-603"
    protected bool mCanClickCamera = false;
    #endregion

    protected P002Horse mHorse;

    protected bool mIsShowDressScroll;           //是否在看装饰

    protected ParticleSystem bgParticle;
    protected bool mIsEnablePose;

    #region "软震动相关"
    protected Transform mCameraTransform;           //摄像机
    protected Vector3 mCameraNormal;                //摄像机初始位置

    protected Vector3 mCameraUp;                    //摄像机上下移动的终点位
    protected Vector3 mCameraDown;
    #endregion


    protected FingerTip mDressFingerTip;


    #region Two features merged from P003 as follow:
    #region "From ECN-422：放到爱心框里的小马可以尝试其他的装扮 每个互动物件被使用后次序变更"
    /// <summary>
    /// Keys of items already put on; a key counts toward the heart bar only on its first
    /// appearance, so wearing the same item again adds nothing.
    /// </summary>
    protected List<string> mUsedScrollItemNameList;                     //记录已经使用过的道具
    #endregion

    #region "From ECN-526"
    protected Transform mHeartOrigin;
    #endregion
    #endregion

    #region "ECN-582"
    /// <summary>
    /// One slot for the item waiting on a reward video, so SetLockState can clear its lock flag
    /// when the video callback runs; a second GetFree click before then replaces it.
    /// </summary>
    protected ScrollItem TempItem;
    #endregion

    /// <summary>
    /// Captured in Initialize as the container's on-screen spot; mExitPos is 500 units to the
    /// right, e.g. (300, 0, 0) gives (800, 0, 0), where the container waits until the slide-in.
    /// </summary>
    protected Vector3 mEnterPos = Vector3.zero;
    protected Vector3 mExitPos = Vector3.zero;

    #region "ECN-685: 上色放置3秒后自动播（下拉菜单，上色等）引导音效"
    /// <summary>
    /// Added in Initialize; the touch handlers, the slide-in, OnTypeChange and ReStartSoundInterval
    /// keep restarting it, so the prompt repeats only while the player is idle.
    /// </summary>
    protected P004Timer mSoundTimer;

    #endregion

    protected int mActionIndex = 1;

    /// <summary>
    /// 仅对于金币物件有效
    /// </summary>
    protected GameObject FlyCoinsMask;

    #region Pre ECNs
    /// <summary>
    /// Initialize runs here, so every lookup and event binding exists before OnLoaded starts the
    /// slide-in.
    /// </summary>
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
        // Starts the slide-in once loading ends and clears the first-run flag if it is still set.
        base.OnLoaded();
        ScrollContainerMoveIn();

        if (Singleton<GameProgressData>.Instance.IsFirstRunMiniGame())
        {
            Singleton<GameProgressData>.Instance.DisenableFirstRunMiniGame();
        }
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
        return PageNumber.P002;
    }


    /// <summary>
    /// 跳到P004 预设按钮为NextButton
    /// </summary>
    protected override void OnClickNextBtn()
    {
        // Loads P004 through the loading scene, then runs the exit handling.
        GotoScene(PageNumber.P004.ToString(), "LoadingScene");

        OnExit();
    }



    protected void Initialize()
    {
        // Every later lookup is relative to "UI Root" or "Art", so these names and the child names
        // below must match the scene hierarchy.
        GameObject UI = GameObject.Find("UI Root");

        GameObject art = GameObject.Find("Art");

        #region Set global ui
        PlayerCoins.CreateCoinsLabel();
        #endregion


        //ini horse seat
        mHorse = WJUtils.FindGameObjectByName(art, "Horse").AddComponent <P002Horse>();

        mHorse.ShowShadow();

        mSoundTimer = gameObject.AddComponent<P004Timer>();

        //ini scrollContainer
        m_scrollContainer = WJUtils.FindGameObjectByNameInAllChildren(UI, "HorseScrollContainer").GetComponent<ScrollContainer>();
        #region "ECN-547 没有点击前不显示手指提示 点按后手指提示消失 小时候语音更新 或者3秒后有一次"
        // Touching an item hides the finger tip, stops the prompt timer and cancels a restart
        // already scheduled by PlaySoundInterval, so no prompt plays during a drag.
        m_scrollContainer.OnItemTouchBegin += delegate(ScrollItem sender)
        {
            mDressFingerTip.EnableTip = false;

            //ECN-685
            mSoundTimer.IsStart = false;
            CancelInvoke("ReStartSoundInterval");
        };

        m_scrollContainer.OnItemTouchEnd += delegate(ScrollItem sender)
        {
            // Releasing the item brings the tip back and starts the prompt timer again.
            mDressFingerTip.EnableTip = true;

            //ECN-685
            P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
        };
        #endregion
        m_scrollContainer.OnItemClick += OnSelectedItem;
        m_scrollContainer.OnItemDragOut += OnDragOutItem;
        m_scrollContainer.OnQueryItem += QueryScrollItemKeyByType;
        m_scrollContainer.OnTypeChange += OnTypeChange;
        mEnterPos = m_scrollContainer.transform.localPosition;
        mExitPos = mEnterPos + new Vector3(500, 0, 0);

        #region "ECN-526"
        mHeartOrigin = WJUtils.FindGameObjectByNameInAllChildren(UI, "Screen_Center").transform;
        #endregion

        // Parks the list off screen; it is also disabled further down until the slide-in.
        m_scrollContainer.transform.localPosition = mExitPos;

        // One click particle is reused for every background touch; stopping it at once keeps it
        // hidden until a touch begins.
        bgParticle = Common.ShowParticles("Particles/p001/click", UI, -1.0f);
        bgParticle.Stop();


        //Bound events
        NGUIEventDelegate bg = WJUtils.FindGameObjectByName(art, "BackGround").GetComponent<NGUIEventDelegate>();
        bg.OnTouchBegin += OnTouchBgBegin;
        bg.OnMoving += OnTouchBgMoving;
        bg.OnTouchEnd += OnTouchBgEnd;

        mCameraTransform = WJUtils.FindGameObjectByName(art, "Camera").GetComponent<Transform>();
        mCameraNormal = mCameraTransform.localPosition;



        mDressFingerTip = WJUtils.FindGameObjectByNameInAllChildren(UI, "finger").GetComponent<FingerTip>();
        m_scrollContainer.enabled = false;


        #region "ECN-422"
        mUsedScrollItemNameList = new List<string>();
        #endregion

        FlyCoinsMask = WJUtils.FindGameObjectByNameInAllChildren(UI, "FlyCoinsMask");
        // Hidden until a coin purchase starts its flying coins, whose completion callback hides it
        // again.
        FlyCoinsMask.SetActive(false);
    }


    //改成Tween动画了 刷新卡片会让iTween重启 位置会跳动
    protected void ScrollContainerMoveIn()
    {
        // The list slides in over 0.3 s after a 0.6 s delay, and the horse moves to world x -0.6
        // over 0.5 s after 0.4 s; both therefore finish at 0.9 s.
        Common.PlaySoundEffect("Common:001");
        Tween tween = DOTween.To(() => m_scrollContainer.gameObject.transform.localPosition, (pos) => m_scrollContainer.gameObject.transform.localPosition = pos, mEnterPos, 0.3f);
        tween.SetEase(Ease.OutSine);
        tween.SetDelay(0.6f);
        tween.OnComplete(() =>
        {
            m_scrollContainer.MoveComplete();
            OnTypeChange(m_scrollContainer.CurItemType);

            #region "ECN-603"
            mCanClickCamera = true;
            #endregion

            mDressFingerTip.EnableTip = true;

            //ECN-685
            P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
        });

        tween = mHorse.gameObject.transform.DOMoveX(-0.6f, 0.5f);
        tween.SetDelay(0.4f);
        tween.SetEase(Ease.OutSine);
    }
    

    #region "ECN-685"
    protected void PlaySoundInterval()
    {
        // Each prompt schedules a restart half a second later, so the timer is re-armed after
        // every sound until an item touch cancels it.
        Invoke("ReStartSoundInterval", 0.5f);
        Common.PlaySoundEffect("P002:001");
    }

    protected void ReStartSoundInterval()
    {
        P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
    }
    #endregion

    //物件处理
    protected void OnSelectedItem(ScrollItem sender)
    {
        // A click is handled by the item's state; nothing happens while mCanMakeUp is false, and
        // any handled click locks clicks for 0.4 s.
        string itemType = sender.Template.Type;

        if (mCanMakeUp)
        {
            switch (sender.CurState)
            {
                case ScrollItem.State.Normal:
                case ScrollItem.State.New:
                    // Extra voice line only when RandomInt(5) returns 0 and that clip is not
                    // already playing, so it never stacks.
                    if (WJUtils.RandomInt(5) == 0)
                    {
                        if (!Common.IsPlaySoundEffect("P002:002"))
                        {
                            Common.PlaySoundEffect("P002:002");
                        }
                    }

                    Common.PlaySoundEffect("Common:006");
                    m_scrollContainer.RefreshCurScrollList();

                    HorseRole.E_DressUpType dress = HorseRole.ConversionDressUpToEnum(itemType);

                    mHorse.PutonDress(dress, sender.Template.key, true);
                    // GetAniName picks the animation from the item type; the idle return is hooked
                    // only if PlayAnimation reports true, and GoBackNormalIdle unhooks itself so
                    // handlers do not pile up.
                    if (mHorse.OldAnimatorEntity.PlayAnimation(GetAniName(itemType), 0.1f, 1, 1.0f, false, 0))
                    {
                        mHorse.OldAnimatorEntity.OnAnimationCompleted += GoBackNormalIdle;
                    }
 
                    // Only put-on clicks count toward the heart bar, including a coin purchase
                    // through the nested call.
                    CheckGameFinish(sender.Template.key);
                    break;
                case ScrollItem.State.Selected:
                    m_scrollContainer.RefreshCurScrollList();
                    // A selected paintbrush just refreshes the list; other selected items come
                    // off.
                    if (!sender.Template.IsPaintbrush)
                    {
                        mHorse.TakeoffDress(itemType);
                    }
                    break;
                case ScrollItem.State.GetFree:
                    #region "ECN-582"
                    // Locked while the reward video plays; SetLockState, passed as the callback,
                    // unlocks it through TempItem.
                    sender.isLockState = true;
                    TempItem = sender;
                    GameUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, SetLockState);
                    #endregion
                    break;
                case ScrollItem.State.Locked:
                    Store.ShowMiniStore(Store.StoreType.HorseDress);
                    break;
                case ScrollItem.State.LevelLimit:
                    break;
                case ScrollItem.State.Costed:

                    #region "ECN-709"
                    // On purchase the coins are taken, ownership saved, the state set to Normal
                    // and the item worn by a nested call in the same click; e.g. a 30-coin item
                    // with 50 coins leaves 20, while 20 coins opens only the coin dialog. The
                    // nested call locks clicks and schedules the reset, and the outer call
                    // schedules it again.
                    if (Singleton<GameProgressData>.Instance.GetCoins() >= sender.Template.Costed)
                    {
                        Singleton<GameProgressData>.Instance.ChangeCoins(-sender.Template.Costed);
                        FlyCoinsMask.SetActive(true);
                        FlyCoins.CreateCoins(PlayerCoins.Instance.coinsIconTF.position, WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "CoinsFlyPos").transform.position, 0, Vector3.one * 0.5f, PlayerCoins.Instance.gameObject, delegate() { FlyCoinsMask.SetActive(false); });
                        Singleton<GameProgressData>.Instance.PurchasedByCoin(sender.Template.key);
                        sender.CurState = ScrollItem.State.Normal;
                        OnSelectedItem(sender);
                    }
                    else
                    {
                        CoinTipDialog.ShowDialog(this);
                    }
                    #endregion
                    break;
            }

            mCanMakeUp = false;

            // Cancelling first makes the 0.4 s window count from the latest click, not an earlier
            // pending one.
            CancelInvoke("OnChangeToCanDressup");
            Invoke("OnChangeToCanDressup", 0.4f);
        }

    }


    protected void SetLockState()
    {
        TempItem.isLockState = false;
    }

    protected string GetAniName(string itemType)
    {
        // "Leg" maps to the leg animation, "HorseEyes" and "Head" to the head one, and every other
        // type, unknown ones included, to the body one.
        if(itemType == "Leg")
        {
            return "aniLegs";
        }
        else if (itemType == "HorseEyes" || itemType == "Head")
        {
            return "aniHead";
        }

        return "aniBody";
    }

    protected void GoBackNormalIdle()
    {
        mHorse.OldAnimatorEntity.OnAnimationCompleted -= GoBackNormalIdle;
        mHorse.OldAnimatorEntity.PlayAnimation("aniIdle", 0.1f, 1, 1.0f, true, 0);
        // Integer Random.Range(5, 8) gives 5, 6 or 7, so the random idle interval is 10, 12 or 14.
        mHorse.mRandomIdleController.intervalTime = UnityEngine.Random.Range(5,8) * 2;
        mHorse.mRandomIdleController.isEnable = true;
    }

    protected void OnChangeToCanDressup()
    {
        mCanMakeUp = true;
    }

    protected void OnDragOutItem(ScrollItem sender)
    {
        // Dragging out counts as a click with the same handling and lock; paintbrushes add a sound
        // even when the lock made the click do nothing.
        OnSelectedItem(sender);
        #region "ECN-722"
        if (sender.Template.IsPaintbrush)
        {
            Common.PlaySoundEffect("Common:007");
        }
        #endregion
    }

    #region "ECN-547"
    protected void OnTypeChange(string typeString)
    {
        mDressFingerTip.EnableTip = false;

        // Switching item type shows the tip and restarts the prompt timer.
        mDressFingerTip.EnableTip = true;

        //ECN-685
        P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
    }
    #endregion


    protected string QueryScrollItemKeyByType(string itemTypeStr)
    {
        // Answers the container's OnQueryItem from saved progress, keyed by the horse's role key
        // and the item type.
        return Singleton<GameProgressData>.Instance.QueryDress(mHorse.RoleKey, itemTypeStr);
    }

    #region "ECN-614: 发现玩道具的人中途到20个 弹胜利提示 并创建portal 允许而不是强制玩完40个再玩游戏"
    #region "ECN-526：发现玩道具的人只有20个就自动下一步 心形动画 来自标记篇skipAll"
    protected void CheckGameFinish(string scrollItemKey)
    { 
        if (!mUsedScrollItemNameList.Contains(scrollItemKey))
        {
            mUsedScrollItemNameList.Add(scrollItemKey);

            if (!mIsOkBtnShowd)
            {
                // Each new key flies one heart from screen centre; when its callback reports a bar
                // value of 1 or more while the next button is hidden, the button appears.
                FlyHeart.CreateHeart(mHeartOrigin.position, 0.13f, delegate(float barValue) 
                {
                    if(barValue >= 1 && !nextButton.activeSelf)
                    {
                        mIsOkBtnShowd = true;
                        ShowNextButton();
                    }
                });
            }
        }
    }

    #endregion
    #endregion

    #region "点击背景显示粒子"
    protected void OnTouchBgBegin(NGUIEventDelegate eventDelegate)
    {
        bgParticle.Play();
        // Converts the touch's screen position through the UI camera; moving keeps the particle on
        // the finger, and lifting it stops the effect.
        bgParticle.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
    }

    protected void OnTouchBgMoving(NGUIEventDelegate eventDelegate, Vector2 delta)
    {
        bgParticle.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
    }

    protected void OnTouchBgEnd(NGUIEventDelegate eventDelegate)
    {
        bgParticle.Stop();
    }
    #endregion
    #endregion
}
