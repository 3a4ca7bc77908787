/*
 * Runs the dress-up scene: during awake, Initialize adds the role to the "princess" object and
 * finds the item list, the camera anchors, the background touch target and the heart origin, then
 * parks the list off-screen until loading ends. Picking a list item branches on the item's state
 * to dress, undress, unlock through a reward video, open a store or spend coins, and plays a
 * matching animation that hands back to the idle loop when it completes. Each item key used for
 * the first time sends a heart toward a bar, and a full bar shows the next button. A prompt sound
 * repeats through P004Timer while no item is held.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class P001Scene : PMiniGame
{
    protected ScrollContainer m_scrollContainer;

    /// <summary>
    /// Set just before the next button is shown; once true, CheckGameFinish stops creating hearts.
    /// </summary>
    protected bool mIsOkBtnShowd = false;
    /// <summary>
    /// Becomes true only when the list's slide-in tween completes.
    /// </summary>
    protected bool mCanClickCamera = false;

    protected P001Role mRole;

    protected bool mIsShowDressScroll = false;

    /// <summary>
    /// Gate for OnSelectedItem: every handled selection clears it, and OnChangeToCanDressup sets it
    /// again 0.4 s later through Invoke.
    /// </summary>
    protected bool mCanMakeUp = true;

    /// <summary>
    /// The list's layout position, captured in Initialize before the list is moved away.
    /// </summary>
    protected Vector3 mEnterPos = Vector3.zero;

    /// <summary>
    /// 500 units to the right of mEnterPos, e.g. an enter position of (100,0,0) gives (600,0,0);
    /// the list waits here until ScrollContainerMoveIn.
    /// </summary>
    protected Vector3 mExitPos = Vector3.zero;

    protected int mActionIndex = 1;

    protected ParticleSystem bgParticle;

    protected bool mIsEnablePose = true;

    protected Transform mCameraTransform;

    /// <summary>
    /// mCameraNormal is the camera's starting local position, and the other two are copied from the
    /// Camera_01 and Camera_02 markers; OnTypeChange tweens the camera to one of the three.
    /// </summary>
    protected Vector3 mCameraNormal, mCameraUp, mCameraDown;

    protected FingerTip mDressFingerTip;

    protected RandomIdleController randomIdleController;

    /// <summary>
    /// Item keys already counted by CheckGameFinish, so each key yields at most one heart.
    /// </summary>
    protected List<string> mUsedScrollItemNameList;

    /// <summary>
    /// RandomAnimation picks among these clips only while the role is in dress-up idle.
    /// </summary>
    private string[] idleAnimationArr = { "aniQueer", "aniHope", "aniYield", "aniWow", "aniAkimbo", "aniThinking" };
    /// <summary>
    /// For a Makeup item one of these replaces the type before "ani" is prefixed, e.g. "Eyes" gives
    /// "aniEyes".
    /// </summary>
    private string[] makeupAnimationArr =
    {
        "Lipgloss", "Facepaint", "Close_A", "Eyes"
    };

    protected Transform mHeartOrigin;

    /// <summary>
    /// The item waiting on a reward video; a second GetFree selection before the callback replaces
    /// it.
    /// </summary>
    protected ScrollItem TempItem;

    protected P004Timer mSoundTimer;

    /// <summary>
    /// Starts hidden; shown while flying coins play and hidden again in their completion callback.
    /// </summary>
    protected GameObject FlyCoinsMask;

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // Runs in awake so every reference exists before OnLoaded calls ScrollContainerMoveIn.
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
        return PageNumber.P001;
    }

    protected override void OnClickNextBtn()
    {
        GotoScene(PageNumber.P005.ToString(), "LoadingScene");
        OnExit();
    }

    //
    // Private Methods
    // ---------------------------------

    protected void Initialize()
    {
        mRole = GameObject.Find("princess").AddComponent<P001Role>();

        mRole.OldAnimatorEntity.PlayAnimation("aniDressUpIdle", 0.1f);
        mRole.ShowShadow();

        mSoundTimer = gameObject.AddComponent<P004Timer>();

        GameObject go_ui = GameObject.Find("UI Root");
        GameObject go_art = GameObject.Find("Art");

        mHeartOrigin = go_ui.FindGameObjectByNameInAllChildren("Screen_Center").transform;

        PlayerCoins.CreateCoinsLabel();

        m_scrollContainer = go_ui.FindGameObjectByNameInAllChildren("DressUpScrollContainer").GetComponent<ScrollContainer>();
        // Holding an item hides the finger tip, stops the prompt timer and cancels any pending
        // restart, so no prompt sounds while the item is held.
        m_scrollContainer.OnItemTouchBegin += ((sender) =>
        {
            mDressFingerTip.EnableTip = false;
            mSoundTimer.IsStart = false;
            CancelInvoke("ReStartSoundInterval");
        });

        m_scrollContainer.OnItemTouchEnd += ((sender) =>
        {
            mDressFingerTip.EnableTip = true;
            // Releasing the item starts the prompt cycle again from a fresh timer.
            P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
        });


        m_scrollContainer.OnItemClick += OnSelectedItem;
        m_scrollContainer.OnItemDragOut += OnDragOutItem;
        // The list asks saved progress which item is worn for this role and type.
        m_scrollContainer.OnQueryItem += QueryScrollItemKeyByType;
        m_scrollContainer.OnTypeChange += OnTypeChange;

        this.mEnterPos = m_scrollContainer.transform.localPosition;
        this.mExitPos = mEnterPos + new Vector3(500f, 0f, 0f);

        m_scrollContainer.transform.localPosition = mExitPos;

        // The particle is created once and stopped at once; the background touch handlers play it
        // and move it to the touch point.
        bgParticle = Common.ShowParticles("Particles/p001/click", go_ui, -1);
        bgParticle.Stop();



        NGUIEventDelegate delegateObject = go_art.FindGameObjectByName("BackGround").GetComponent<NGUIEventDelegate>();
        delegateObject.OnTouchBegin += OnTouchBgBegin;
        delegateObject.OnMoving += OnTouchBgMoving;
        delegateObject.OnTouchEnd += OnTouchBgEnd;

        this.mCameraTransform = go_art.FindGameObjectByName("Main Camera").GetComponent<Transform>();

        this.mCameraNormal = mCameraTransform.localPosition;
        this.mCameraUp = go_art.FindGameObjectByName("Camera_01").transform.localPosition;
        this.mCameraDown = go_art.FindGameObjectByName("Camera_02").transform.localPosition;

        this.mDressFingerTip = go_ui.FindGameObjectByNameInAllChildren("finger").GetComponent<FingerTip>();

        this.randomIdleController = gameObject.GetComponent<RandomIdleController>();
        this.randomIdleController.OnTrigger += RandomAnimation;
        this.randomIdleController.isEnable = true;

        m_scrollContainer.enabled = false;

        mUsedScrollItemNameList = new List<string>();

        FlyCoinsMask = go_ui.FindGameObjectByNameInAllChildren("FlyCoinsMask");

        FlyCoinsMask.SetActive(false);
    }


    /// <summary>
    /// Fires from the timer: plays the prompt and schedules ReStartSoundInterval 0.5 s later, which
    /// arms the timer again, so the prompt repeats until a touch cancels the pending restart.
    /// </summary>
    protected void PlaySoundInterval()
    {
        Invoke("ReStartSoundInterval", 0.5f);
        Common.PlaySoundEffect("P001:001");
    }

    protected void ReStartSoundInterval()
    {
        P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
    }

    protected void ScrollContainerMoveIn()
    {
        Common.PlaySoundEffect("Common:001");
        // Moves the list from mExitPos to mEnterPos over 0.3 s after a 0.6 s delay; the role's
        // tween below starts at 0.4 s, so the role moves first.
        var tween = DOTween.To(
            () => m_scrollContainer.gameObject.transform.localPosition,
            (pos) => m_scrollContainer.gameObject.transform.localPosition = pos,
            this.mEnterPos,
            0.3f
        );
        tween.SetEase(Ease.OutCubic).SetDelay(0.6f).OnComplete(() =>
        {
            m_scrollContainer.MoveComplete();
            // Aligns the camera and the prompt with the category shown first.
            OnTypeChange(m_scrollContainer.CurItemType);
            mCanClickCamera = true;
            mDressFingerTip.EnableTip = true;
            P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
        });

        // Moves the role to world x = -0.3 over 0.5 s.
        mRole.gameObject.transform.DOMoveX(-0.3f, 0.5f).SetDelay(0.4f).SetEase(Ease.OutCubic);
    }

    protected void OnSelectedItem(ScrollItem sender)
    {
        string item_type = sender.Template.Type;
        // While the gate is closed the selection is dropped without any change.
        if (mCanMakeUp)
        {
            switch (sender.CurState)
            {
                case ScrollItem.State.Normal:
                case ScrollItem.State.New:
                    {
                        // 音效
                        if (WJUtils.RandomInt(5) == 0)
                        {
                            if (!Common.IsPlaySoundEffect("P001:002"))
                            {
                                Common.PlaySoundEffect("P001:002");
                            }
                        }
                        Common.PlaySoundEffect("Common:006");

                        // 穿衣服
                        m_scrollContainer.RefreshCurScrollList();

                        PrincessRole.E_DressUpType itemType = PrincessRole.ConversionDressUpToEnum(item_type);
                        mRole.PutonDress(itemType, sender.Template.key, true, true);

                        if (item_type == "Makeup")
                        {
                            item_type = makeupAnimationArr[UnityEngine.Random.Range(0, makeupAnimationArr.Length)];
                        }

                        // 动作
                        if (mRole.OldAnimatorEntity.PlayAnimation("ani" + item_type, 0.1f, 1, 1f, false))
                        {
                            mRole.OldAnimatorEntity.OnAnimationCompleted += GoBackNormalIdle;
                        }
                        this.randomIdleController.isEnable = false;

                        CheckGameFinish(sender.Template.key);
                        break;
                    }
                // Tapping a worn item removes it, except paintbrush items, which stay on while the
                // list is still refreshed.
                case ScrollItem.State.Selected:
                    {

                        m_scrollContainer.RefreshCurScrollList();
                        if (!sender.Template.IsPaintbrush)
                        {
                            mRole.TakeoffDress(item_type);
                        }
                        break;
                    }
                case ScrollItem.State.GetFree:
                    {
                        this.TempItem = sender;
                        // The item stays locked while the video plays; SetLockState releases it
                        // through TempItem when the callback fires.
                        sender.isLockState = true;
                        GameUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, SetLockState);
                        break;
                    }
                case ScrollItem.State.Locked:
                    {
                        Store.ShowMiniStore(Store.StoreType.PrincessDress);
                        break;
                    }
                case ScrollItem.State.LevelLimit:
                    {
                        break;
                    }
                case ScrollItem.State.Costed:
                    {
                        // Too few coins only opens the coin dialog; otherwise the price is
                        // deducted, the key is marked purchased and coins fly between the coin
                        // icon and the item's CoinsFlyPos.
                        if (GameProgressData.Instance.GetCoins() < sender.Template.Costed)
                        {
                            CoinTipDialog.ShowDialog(this);
                        }
                        else
                        {
                            GameProgressData.Instance.ChangeCoins(-sender.Template.Costed);
                            GameProgressData.Instance.PurchasedByCoin(sender.Template.key);
                            FlyCoinsMask.SetActive(true);
                            FlyCoins.CreateCoins(PlayerCoins.Instance.coinsIconTF.position, sender.gameObject.FindGameObjectByNameInAllChildren("CoinsFlyPos").transform.position, 0, Vector3.one * 0.5f, PlayerCoins.Instance.gameObject, () =>
                            {
                                FlyCoinsMask.SetActive(false);
                            });
                            sender.CurState = ScrollItem.State.Normal;
                            // With the state now Normal, the recursive call dresses the item at
                            // once; it still passes the gate because mCanMakeUp is cleared only
                            // after the switch.
                            OnSelectedItem(sender);
                        }

                        break;
                    }
            }

            mCanMakeUp = false;
            // Cancelling first makes repeated selections restart the 0.4 s window instead of
            // stacking calls.
            this.CancelInvoke("OnChangeToCanDressup");
            this.Invoke("OnChangeToCanDressup", 0.4f);

        }
    }

    protected void SetLockState()
    {
        TempItem.isLockState = false;
    }

    protected void OnChangeToCanDressup()
    {
        mCanMakeUp = true;
    }

    /// <summary>
    /// A drag-out is handled like a click; the paintbrush sound plays even when the gate drops the
    /// selection.
    /// </summary>
    protected void OnDragOutItem(ScrollItem sender)
    {
        OnSelectedItem(sender);
        if (sender.Template.IsPaintbrush)
        {
            Common.PlaySoundEffect("Common:007");
        }
    }

    protected void OnTypeChange(string typeString)
    {
        mDressFingerTip.EnableTip = false;
        mDressFingerTip.EnableTip = true;
        P004Timer.StartToTick(mSoundTimer, PlaySoundInterval, 20);
        this.mRole.ResetLookAt();
        // Crown, Earring, Necklace and Makeup move the camera to the upper anchor, Shoes to the
        // lower one, every other type back to the start, each over 1 s.
        if (typeString == "Crown" || typeString == "Earring" || typeString == "Necklace" || typeString == "Makeup")
        {
            mCameraTransform.DOMove(mCameraUp, 1).SetEase(Ease.OutCubic);
        }
        else if (typeString == "Shoes")
        {
            mCameraTransform.DOMove(mCameraDown, 1).SetEase(Ease.OutCubic);
        }
        else
        {
            mCameraTransform.DOMove(mCameraNormal, 1).SetEase(Ease.OutCubic);
        }
    }

    protected string QueryScrollItemKeyByType(string itemTypeStr)
    {
        return GameProgressData.Instance.QueryDress(mRole.RoleKey, itemTypeStr);
    }

    /// <summary>
    /// Only a new key adds a heart; the callback reports the bar's value, and at 1 or more the next
    /// button is shown if it is still hidden.
    /// </summary>
    protected void CheckGameFinish(string scrollItemKey)
    {
        if (!mUsedScrollItemNameList.Contains(scrollItemKey))
        {
            mUsedScrollItemNameList.Add(scrollItemKey);

            if (!mIsOkBtnShowd)
            {
                FlyHeart.CreateHeart(mHeartOrigin.position, 0.13f, (barValue) =>
                {
                    if (barValue >= 1f)
                    {
                        if (!nextButton.activeSelf)
                        {
                            this.mIsOkBtnShowd = true;
                            ShowNextButton();
                        }
                    }
                });
            }
        }
    }

    protected void OnTouchBgBegin(NGUIEventDelegate eventDelegate)
    {
        bgParticle.Play();
        // The touch's screen position is converted through the UI camera, so the particle sits
        // under the finger.
        bgParticle.gameObject.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
    }

    protected void OnTouchBgMoving(NGUIEventDelegate eventDelegate, Vector2 delta)
    {
        bgParticle.gameObject.transform.position = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
    }

    protected void OnTouchBgEnd(NGUIEventDelegate eventDelegate)
    {
        bgParticle.Stop();
    }

    protected void RandomAnimation()
    {
        // Random clips start only from dress-up idle, so they never cut off a dress animation.
        if (mRole.OldAnimatorEntity.IsPlaying("aniDressUpIdle"))
        {
            string animationClip = idleAnimationArr[WJUtils.RandomInt(idleAnimationArr.Length)];
            mRole.OldAnimatorEntity.PlayAnimation(animationClip, 0.1f);
            mRole.OldAnimatorEntity.OnAnimationCompleted += GoBackNormalIdle;
        }
    }

    protected void GoBackNormalIdle()
    {
        // Detaching first makes each subscription run once; without it every later clip end would
        // restart idle again.
        mRole.OldAnimatorEntity.OnAnimationCompleted -= GoBackNormalIdle;
        mRole.OldAnimatorEntity.PlayAnimation("aniDressUpIdle", 0.1f);
        this.randomIdleController.isEnable = true;
    }
}
