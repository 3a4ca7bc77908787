/*
 * Runs a photo scene in which a horse and a princess model stand in front of a live camera feed.
 * The player picks poses, backgrounds and particle effects from a scroll list and drags or turns
 * the models. Initialize finds the scene objects, saves the models' start poses, wires gesture,
 * drag and list events, and parks the list off screen. OnLoaded slides the list in, starts the
 * rear camera and checks the lock panel after a second. mPhotoKeyDic holds the chosen key for each
 * item type. The lock state decides whether the models ride under the gyro camera or stand beside
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Surrogates;
using TORVILOR;

public class P005Scene : PMiniGame
{
    protected GyroController mGyroController;
    protected CamDeviceController mCamDeviceController;
    protected GameObject mHorseRoot;
    protected GameObject mPrincessRoot;
    protected Quaternion mHorseRootOriginQuaternion;
    protected Quaternion mPrincessRootOriginQuaternion;
    protected GestureProcessor mGestureProcessor;
    /// <summary>
    /// Screen position of the previous two-finger centre; each move turns the model by the
    /// difference from it.
    /// </summary>
    protected Vector2 mLastDoubleTouchCenterPos;
    /// <summary>
    /// Model under the current single touch, or null; the two-finger handlers act only while it is
    /// set.
    /// </summary>
    protected GameObject mLastSingleTouchObj;
    protected Vector3 mLastSingleTouchObjScale;
    protected float mLastSimulateDis;
    protected Vector3 mDrag3DObjectLastPosInWorld;
    /// <summary>
    /// Set at drag start by CalcGameObjectScaleFactorIn3D; it scales the world movement of the
    /// touch point into model movement.
    /// </summary>
    protected float mScaleFactor;
    protected GameObject mShadowReference;
    protected Animator mHorseAnimator;
    protected Animator mPrincessAnimator;
    protected SpringSkeleton[] mPrincessSpringArray;
    protected SpringSkeleton[] mHorseSpringArray;

    /// <summary>
    /// True while both models are parented to the gyro camera at their saved start poses.
    /// </summary>
    protected bool mIsLockPos = true;
    protected ScrollContainer mScrollContainer;
    protected int mParticleIndex;
    protected int mPhotoWaterMarkIndex;
    protected int mCurSceneBackGround;
    protected Vector3 mHorseRootOriginPos = Vector3.zero;
    protected Vector3 mPrincessRootOriginPos = Vector3.zero;
    protected GameObject FlyCoinsMask;

    protected Dictionary<string, string> mPhotoKeyDic;
    protected Dictionary<string, ParticleSystem> mBgParticleDic;
    /// <summary>
    /// Cleared while two fingers turn a model, so the single-touch drag does not also move it.
    /// </summary>
    protected bool mCanDragMove = true;
    protected Vector3 mEnterPos = Vector3.zero;
    protected Vector3 mExitPos = Vector3.zero;
    /// <summary>
    /// Slots for BackGround_01 to BackGround_06; mCurSceneBackGround indexes the one last shown.
    /// </summary>
    protected GameObject[] mSceneBackGround = new GameObject[6];
    /// <summary>
    /// Cleared by each accepted item tap and set again 0.4 s later by OnEnableTouchItem.
    /// </summary>
    protected bool mCanTouchItem = true;
    
    // Update is called once per frame
    void Update()
    {
        // The gesture processor is updated every frame; the touch callbacks it raises are wired in
        // Initialize.
        mGestureProcessor.Update();
    }

    
    protected override void SuperAwake()
    {
        base.SuperAwake();
        PlayerCoins.CreateCoinsLabel();
        // Runs in SuperAwake, so every reference exists before OnLoaded and the handlers use it.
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
        Common.PlaySoundEffect("P005:001");
        PhotoScrollLayerMoveIn();
        Invoke("delaySceneLockPanel", 1f);
        // The spring arrays are gathered again here, after Initialize filled them through
        // SetLockPosState.
        mPrincessSpringArray = mPrincessRoot.GetComponentsInChildren<SpringSkeleton>();
        mHorseSpringArray = mHorseRoot.GetComponentsInChildren<SpringSkeleton>();
        // The rear camera starts at load; SuperDestroy stops the same controller.
        mCamDeviceController.ShowWebCamera(CamDeviceController.E_CamDeviceType.eRear);
    }

    protected override void OnExit()
    {
        base.OnExit();
    }

    protected override void SuperDestroy()
    {
        mCamDeviceController.HideWebCamera();
        base.SuperDestroy();
    }

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P005;
    }

    protected void OnSingleTouchBegin(Vector2 mousePosition)
    {

    }

    protected void OnSingleMoving(Vector2 mousePosition)
    {

    }

    protected void OnDoubleTouchBegin(Vector2 mousePosition, float simulateDis)
    {
        // Only while a model is held: the start centre is stored and dragging is paused until the
        // fingers lift.
        if (mLastSingleTouchObj != null)
        {
            mLastSimulateDis = simulateDis;
            mLastDoubleTouchCenterPos = mousePosition;
            mCanDragMove = false;
        }
    }

    protected void OnDoubleMoving(Vector2 mousePosition, float simulateDis)
    {
        if (mLastSingleTouchObj != null)
        {
            // Each screen unit of horizontal finger movement turns the model 0.2 degrees about Y;
            // for example, moving the centre 50 units left (x falls by 50) adds 10 degrees.
            float yawDelta = (mLastDoubleTouchCenterPos.x - mousePosition.x) * 0.2f;
            Transform childTrans = mLastSingleTouchObj.transform.GetChild(0);
            // The new rotation keeps only the yaw, so any x or z tilt on the first child is reset
            // to 0.
            childTrans.localRotation = Quaternion.Euler(0, yawDelta + childTrans.localRotation.eulerAngles.y, 0);
            // Stored so the next move turns by the new step only, not the total since touch began.
            mLastDoubleTouchCenterPos = mousePosition;
        }
    }

    protected void OnDoubleTouchEnd(Vector2 mousePosition, float simulateDis)
    {
        if (mLastSingleTouchObj != null)
        {
            mCanDragMove = true;
        }
    }

    /// <summary>
    /// Divides the camera-to-object distance, measured to this component's own object, by the
    /// camera-to-touch-hit distance and caps the result at 1. It is 0 when nothing is hit. For
    /// example, 5 and 10 give 0.5.
    /// </summary>
    protected float CalcGameObjectScaleFactorIn3D()
    {
        bool isHit;
        // Also saves the starting hit point, which DragObjectMove treats as the previous touch
        // point.
        mDrag3DObjectLastPosInWorld = CalculateTouchPointInWorld(out isHit);
        float factor = 0;
        if (isHit)
        {
            Vector3 vCamera = Camera.main.gameObject.transform.position;
            factor = (gameObject.transform.position - vCamera).magnitude / (vCamera - mDrag3DObjectLastPosInWorld).magnitude;
            factor = Mathf.Min(1f, factor);
        }
        return factor;
    }

    /// <summary>
    /// Casts a ray from the current NGUI touch through the main camera. Of the hits other than this
    /// object, only those named or layered DragObjectCollider count, and the one nearest the camera
    /// is returned. With none, it returns Vector3.zero and sets isHit to false.
    /// </summary>
    protected Vector3 CalculateTouchPointInWorld(out bool isHit)
    {
        Vector3 hitPoint = Vector3.zero;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.currentTouch.pos);
        RaycastHit[] hits = Physics.RaycastAll(ray);
        isHit = false;
        for (int i = 0; i < hits.Length; ++i)
        {
            RaycastHit hit = hits[i];
            if (hit.transform.gameObject != gameObject)
            {
                if (hit.transform.gameObject.name == "DragObjectCollider" || hit.transform.gameObject.layer == LayerMask.NameToLayer("DragObjectCollider"))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.blue, 1f);
                    // The first qualifying hit is taken as is; later ones replace it only when
                    // closer to the camera.
                    if (isHit)
                    {
                        if ((Camera.main.transform.position - hit.point).magnitude < (Camera.main.transform.position - hitPoint).magnitude)
                        {
                            hitPoint = hit.point;
                        }
                    }
                    else
                    {
                        hitPoint = hit.point;
                    }
                    isHit = true;
                }
            }
        }
        Debug.DrawLine(ray.origin, hitPoint, Color.red, 1f);
        return hitPoint;
    }

    /// <summary>
    /// The held model and its scale are recorded, and its springs are turned off so the skeleton
    /// does not react to the drag. The scale factor is then measured from the touch point.
    /// </summary>
    protected void DragObjectTouchBegin(NGUIEventDelegate sender)
    {
        mLastSingleTouchObj = sender.gameObject;
        mLastSingleTouchObjScale = mLastSingleTouchObj.transform.localScale;

        if (sender.gameObject == mHorseRoot)
        {
            for (int i = 0; i < mHorseSpringArray.Length; ++i)
            {
                mHorseSpringArray[i].SetEnable(false);
            }
        }
        else if (sender.gameObject == mPrincessRoot)
        {
            for (int i = 0; i < mPrincessSpringArray.Length; ++i)
            {
                mPrincessSpringArray[i].SetEnable(false);
            }
        }
        mScaleFactor = CalcGameObjectScaleFactorIn3D();
    }

    protected void DragObjectMove(NGUIEventDelegate sender, Vector2 delta)
    {
        if (mCanDragMove)
        {
            bool isHit;
            Vector3 touchPointInWorld = CalculateTouchPointInWorld(out isHit);
            if (isHit)
            {
                // Touch-point movement in the world, scaled; for example, a touch that moves 2
                // units with a factor of 0.5 moves the model 1 unit.
                Vector3 diff = (touchPointInWorld - mDrag3DObjectLastPosInWorld) * mScaleFactor;
                Vector3 predict = sender.transform.position;
                predict += diff;
                // The predicted position is converted into the parent's local space to compare it
                // with the shadow object's local y.
                predict = sender.transform.parent.transform.worldToLocalMatrix.MultiplyPoint(predict);
                // At or below that height, the model still moves in x and z but its y is pinned to
                // the shadow's y, so it never goes lower.
                if (predict.y <= mShadowReference.transform.localPosition.y)
                {
                    Vector3 target = sender.transform.position + diff;
                    target = sender.transform.parent.transform.worldToLocalMatrix.MultiplyPoint(target);
                    sender.transform.localPosition = new Vector3(target.x, mShadowReference.transform.localPosition.y, target.z);
                }
                else
                {
                    sender.transform.position += diff;
                }
                // The previous point moves on only after a hit; frames with no hit leave it, so
                // their movement is added to the next hit.
                mDrag3DObjectLastPosInWorld = touchPointInWorld;
            }
        }
    }

    protected void DragObjectTouchEnd(NGUIEventDelegate sender)
    {
        // Ending a drag clears the held model, turns the springs back on and lets dragging resume.
        mLastSingleTouchObj = null;
        mLastSingleTouchObjScale = Vector3.one;
        if (sender.gameObject == mHorseRoot)
        {
            for (int i = 0; i < mHorseSpringArray.Length; ++i)
            {
                mHorseSpringArray[i].SetEnable(true);
            }
        }
        else if (sender.gameObject == mPrincessRoot)
        {
            for (int i = 0; i < mPrincessSpringArray.Length; ++i)
            {
                mPrincessSpringArray[i].SetEnable(true);
            }
        }
        mCanDragMove = true;
    }

    protected void PhotoScrollLayerMoveIn()
    {
        Common.PlaySoundEffect("Common:001");

        // The list slides from where it is to mEnterPos in 0.3 s with an OutSine ease after a 0.6
        // s delay; MoveComplete runs when the slide ends.
        Tween tween = DOTween.To(
            () => mScrollContainer.gameObject.transform.localPosition,
            (pos) => mScrollContainer.gameObject.transform.localPosition = pos, mEnterPos, 0.3f);

        tween.SetEase(DG.Tweening.Ease.OutSine);

        tween.SetDelay(0.6f);

        tween.OnComplete(() =>
        {
            mScrollContainer.MoveComplete();
        });

        mParticleIndex = 0;
    }

    #region
    /// <summary>
    /// Acts on the tapped item's state. Normal or New items are recorded, the list is refreshed and
    /// the choice is applied. A selected item is deselected and its key cleared, except PhotoPlace,
    /// which is applied again. GetFree plays a reward video, Locked opens the store and LevelLimit
    /// does nothing. Costed items are paid for with coins if enough are held, then selected.
    /// </summary>
    protected void OnSelectedItem(ScrollItem sender)
    {
        string itemTypeStr = sender.Template.Type;
        string itemKeyStr = sender.Template.key;
        // Taps within 0.4 s of the last accepted tap are ignored.
        if (mCanTouchItem)
        {
            Common.PlaySoundEffect("Particles:change003");
            switch (sender.CurState)
            {
                case ScrollItem.State.Normal:
                case ScrollItem.State.New:
                    // The type's chosen key is replaced, so each type holds at most one selection.
                    mPhotoKeyDic[itemTypeStr] = sender.key;
                    mScrollContainer.RefreshCurScrollList();
                    OnItemSelectedSolver(sender);
                    break;

                case ScrollItem.State.Selected:
                    if (itemTypeStr == "PhotoPlace")
                    {
                        OnItemSelectedSolver(sender);
                    }
                    else
                    {
                        sender.CurState = ScrollItem.State.Normal;
                        mPhotoKeyDic[itemTypeStr] = string.Empty;
                        OnItemUnSelectedSolver(sender);
                    }
                    break;

                case ScrollItem.State.GetFree:
                    sender.isLockState = true;
                    WJUtils.PlayGetFreeRewardVideo(sender.GetFreeKey, true);
                    break;

                case ScrollItem.State.Locked:
                    Store.ShowMainStore();
                    break;

                case ScrollItem.State.LevelLimit:
                    break;

                case ScrollItem.State.Costed:
                    // Short of coins, only the dialog shows and nothing is charged.
                    if(Singleton<GameProgressData>.Instance.GetCoins() < sender.Template.Costed)
                    {
                        CoinTipDialog.ShowDialog(this);
                    }
                    else
                    {
                        Singleton<GameProgressData>.Instance.ChangeCoins(-sender.Template.Costed);
                        Singleton<GameProgressData>.Instance.PurchasedByCoin(sender.Template.key);
                        // The mask stays up while the coins fly and is hidden in the fly's
                        // completion callback.
                        FlyCoinsMask.SetActive(true);
                        FlyCoins.CreateCoins(PlayerCoins.Instance.coinsIconTF.position, WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "CoinsFlyPos").transform.position, 0, Vector3.one * 0.5f, PlayerCoins.Instance.gameObject, () =>
                        {
                            FlyCoinsMask.SetActive(false);
                        });

                        sender.CurState = ScrollItem.State.Normal;
                        // The nested call still sees mCanTouchItem as true, because it is cleared
                        // only after this switch, so the now Normal item is selected at once.
                        OnSelectedItem(sender);
                    }
                    break;
            }
            mCanTouchItem = false;
            // Any pending re-enable is cancelled first, so exactly one is scheduled, 0.4 s after
            // the latest accepted tap.
            CancelInvoke("OnEnableTouchItem");
            Invoke("OnEnableTouchItem", 0.4f);

        }
    }

    protected void OnDragOutItem(ScrollItem sender)
    {
        // Dragging an item out of the list counts as a tap on it.
        OnSelectedItem(sender);
    }

    protected string OnQueryPhoto(string itemTypeStr)
    {
        // The dictionary indexer throws KeyNotFoundException for any type other than the four
        // seeded in Initialize.
        return mPhotoKeyDic[itemTypeStr];
    }



    protected void OnItemSelectedSolver(ScrollItem sender)
    {
        string itemTypeStr = sender.Template.Type;
        string itemKeyStr = sender.Template.key;
        // Keys carry a number after the underscore; for example, "PhotoPlace_03" gives the part
        // "03". int.Parse throws if that part is missing or not numeric.
        string[] parseStr = itemKeyStr.Split('_');

        if (itemTypeStr == "PrincessAni")
        {
            Common.PlaySoundEffect("P005:002", 0.2f, false, 1f);
            int index = int.Parse(parseStr[1]);
            // OnAnimatorStateEnter puts ClickAni back to 0 when the animator enters aniIdle.
            mPrincessAnimator.SetInteger("ClickAni", index);
        }
        else if (itemTypeStr == "HorseAni")
        {
            Common.PlaySoundEffect("P005:003", 0.2f, false, 1f);
            int index = int.Parse(parseStr[1]);
            mHorseAnimator.SetInteger("ClickAni", index);
        }
        else if (itemTypeStr == "PhotoPlace")
        {
            Common.PlaySoundEffect("P005:002", 0.2f, false, 1f);
            GameObject switchCameraGo = WJUtils.FindGameObjectByNameInAllChildren(mScrollContainer.gameObject, "SwitchCamera");
            // PhotoPlace_01 shows the switch-camera button and hides the current background; any
            // other place hides the button and shows its own background.
            if (itemKeyStr == "PhotoPlace_01")
            {
                switchCameraGo.SetActive(true);
                mSceneBackGround[mCurSceneBackGround].SetActive(false);
            }
            else
            {
                switchCameraGo.SetActive(false);
                mSceneBackGround[mCurSceneBackGround].SetActive(false);
                // The number is one-based: "PhotoPlace_03" gives 3 - 1 = 2, the third slot, so
                // only 1 to 6 fit the array.
                mCurSceneBackGround = int.Parse(parseStr[1]) - 1;
                mSceneBackGround[mCurSceneBackGround].SetActive(true);
            }

        }
        else if (itemTypeStr == "PhotoParticle")
        {
            Common.PlaySoundEffect("P005:002", 0.2f, false, 1f);
            // Each particle effect is created on first use under the gyro camera, then reused by
            // reactivating it. Only the chosen one plays: the one chosen before is stopped.
            foreach (ParticleSystem other in mBgParticleDic.Values) { other.Stop(); other.gameObject.SetActive(false); }
            if (!mBgParticleDic.ContainsKey(itemKeyStr))
            {
                // The effect is loaded from a path built from the key's number and placed under
                // the gyro camera's object.
                ParticleSystem goParticle = Common.ShowParticles("Particles/P005/particle" + parseStr[1], mGyroController.gameObject);
                goParticle.Play();
                mBgParticleDic.Add(itemKeyStr, goParticle);
            }
            else
            {
                ParticleSystem goParticle = mBgParticleDic[itemKeyStr];
                goParticle.gameObject.SetActive(true);
                goParticle.Play();
            }
        }

    }

    /// <summary>
    /// Clears what OnItemSelectedSolver applied: animations go back to ClickAni 0 and a created
    /// particle effect is stopped and hidden. PhotoPlace has nothing to undo, since OnSelectedItem
    /// never deselects it.
    /// </summary>
    protected void OnItemUnSelectedSolver(ScrollItem sender)
    {
        string itemTypeStr = sender.Template.Type;
        string itemKeyStr = sender.Template.key;
        if (itemTypeStr == "PrincessAni")
        {
            mPrincessAnimator.SetInteger("ClickAni", 0);
        }
        else if (itemTypeStr == "HorseAni")
        {
            mHorseAnimator.SetInteger("ClickAni", 0);
        }
        else if (itemTypeStr == "PhotoPlace")
        {

        }
        else if (itemTypeStr == "PhotoParticle")
        {
            if (mBgParticleDic.ContainsKey(itemKeyStr))
            {
                ParticleSystem goParticle = mBgParticleDic[itemKeyStr];
                goParticle.Stop();
                goParticle.gameObject.SetActive(false);
            }
        }
    }






    protected void OnEnableTouchItem()
    {
        mCanTouchItem = true;
    }

    /// <summary>
    /// Only the x scale is replaced by the coefficient; y and z keep their values.
    /// </summary>
    protected void ChangeScale(GameObject go, float coefficient)
    {
        go.transform.localScale = new Vector3(coefficient, go.transform.localScale.y, go.transform.localScale.z);
    }


    #endregion

    #region initialize
    /// <summary>
    /// Requires objects named "UI Root" and "Art" in the scene. The models' start poses must be
    /// saved before SetLockPosState(true) places the models back at them.
    /// </summary>
    protected void Initialize()
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        GameObject artRoot = GameObject.Find("Art");
        WJUtils.FindGameObjectByName(mGameMenu, "Photo").SetActive(false);
        Input.gyro.enabled = true;
        mGyroController = WJUtils.FindGameObjectByName(artRoot, "Camera").GetComponent<GyroController>();
        // The scene starts locked, so the gyro is detached from the camera.
        mGyroController.DetachGyro();
        mCamDeviceController = WJUtils.FindGameObjectByNameInAllChildren(artRoot, "CamPlane").GetComponent<CamDeviceController>();
        mHorseRoot = (WJUtils.FindGameObjectByNameInAllChildren(artRoot, "HorseRoot"));
        mHorseRootOriginPos = mHorseRoot.transform.localPosition;
        mHorseRootOriginQuaternion = mHorseRoot.transform.localRotation;
        mPrincessRoot = (WJUtils.FindGameObjectByNameInAllChildren(artRoot, "PrincessRoot"));
        mPrincessRootOriginPos = mPrincessRoot.transform.localPosition;
        mPrincessRootOriginQuaternion = mPrincessRoot.transform.localRotation;
        mHorseAnimator = mHorseRoot.GetComponentInChildren<Animator>();
        mPrincessAnimator = mPrincessRoot.GetComponentInChildren<Animator>();
        // Both animators report state entries to the same handler, which resets ClickAni.
        mHorseAnimator.gameObject.AddComponent<StateMachineBehaviour4DotX>().onStateEnter += OnAnimatorStateEnter;
        mPrincessAnimator.gameObject.AddComponent<StateMachineBehaviour4DotX>().onStateEnter += OnAnimatorStateEnter;
        
        // Needs the gyro controller, both model roots and their start poses, which are all set
        // above.
        SetLockPosState(true);

        mGestureProcessor = new GestureProcessor();
        mGestureProcessor.onSingleTouchBegin += OnSingleTouchBegin;
        mGestureProcessor.onSingleMoving += OnSingleMoving;
        mGestureProcessor.onDoubleTouchBegin += OnDoubleTouchBegin;
        mGestureProcessor.onDoubleMoving += OnDoubleMoving;
        mGestureProcessor.onDoubleTouchEnd += OnDoubleTouchEnd;
        
        // Both models share the same drag handlers; the sender tells them which model moved.
        NGUIEventDelegate ngui_event = mHorseRoot.GetComponent<NGUIEventDelegate>();
        ngui_event.OnTouchBegin += DragObjectTouchBegin;
        ngui_event.OnMoving += DragObjectMove;
        ngui_event.OnTouchEnd += DragObjectTouchEnd;

        ngui_event = mPrincessRoot.GetComponent<NGUIEventDelegate>();
        ngui_event.OnTouchBegin += DragObjectTouchBegin;
        ngui_event.OnMoving += DragObjectMove;
        ngui_event.OnTouchEnd += DragObjectTouchEnd;


        // Every type is seeded with an empty key so OnQueryPhoto can look up any of the four.
        mPhotoKeyDic = new Dictionary<string, string>();
        mPhotoKeyDic["PrincessAni"] = string.Empty;
        mPhotoKeyDic["HorseAni"] = string.Empty;
        mPhotoKeyDic["PhotoPlace"] = string.Empty;
        mPhotoKeyDic["PhotoParticle"] = string.Empty;
        mScrollContainer = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "PhotoScrollContainer").GetComponent<ScrollContainer>();
        mScrollContainer.OnItemClick += OnSelectedItem;
        mScrollContainer.OnItemDragOut += OnDragOutItem;
        mScrollContainer.OnQueryItem += OnQueryPhoto;
        // The scene wired its buttons to the public handlers below.
        WJUtils.FindComponent<UIButton>(mScrollContainer.gameObject, "SwitchCamera").onClick.Add(new EventDelegate(this, "OnClickSwitchCamera"));
        WJUtils.FindComponent<UIButton>(uiRoot, "LockBtn").onClick.Add(new EventDelegate(this, "OnClickLock"));
        WJUtils.FindComponent<UIButton>(uiRoot, "CameraBtn").onClick.Add(new EventDelegate(this, "OnClickCamera"));



        FlyCoinsMask = WJUtils.FindGameObjectByNameInAllChildren(mScrollContainer.gameObject, "FlyCoinsMask");
        FlyCoinsMask.SetActive(false);

        mEnterPos = mScrollContainer.transform.localPosition;
        // The list is parked 500 units to the right of its place; PhotoScrollLayerMoveIn later
        // slides it back to mEnterPos.
        mExitPos = mEnterPos + new Vector3(500, 0, 0);
        mScrollContainer.transform.localPosition = mExitPos;

        mHorseAnimator.gameObject.AddComponent<HorseRole>();
        mPrincessAnimator.gameObject.AddComponent<PrincessRole>();
        mShadowReference = WJUtils.FindGameObjectByNameInAllChildren(artRoot, "Shadow");
        for (int i = 0; i < 6; i++)
        {
            // Builds the names BackGround_01 to BackGround_06 from the loop index.
            mSceneBackGround[i] = WJUtils.FindGameObjectByNameInAllChildren(artRoot, "BackGround_0" + (i + 1));
        }
        // The current index starts at the last slot, BackGround_06, so the first place choice
        // hides that one.
        mCurSceneBackGround = 5;
        mBgParticleDic = new Dictionary<string, ParticleSystem>();
    }

    protected void delaySceneLockPanel()
    {
        // The lock panel appears unless the photo feature is bought or unlocked for free for this
        // scene.
        bool isUnlock = Common.IsTakePhotosPurchased() || GetFreePanel.IsUnlock("P005");
        
        if (!isUnlock)
        {
            SceneLockPanel.Popup("P005", Store.StoreType.TakePhotos);
        }
        
    }

    protected void OnAnimatorStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("aniIdle"))
        {
            animator.SetInteger("ClickAni", 0);
        }
    }

    protected bool GetLockPosState()
    {
        return mIsLockPos;
    }

    /// <summary>
    /// Every spring is turned off, then the models are moved. Locked puts them under the gyro
    /// camera at their saved start poses and detaches the gyro. Unlocked attaches the gyro and
    /// moves the models to the camera's parent. The springs come back 0.3 s later.
    /// </summary>
    protected void SetLockPosState(bool isLock)
    {
        mPrincessSpringArray = mPrincessRoot.GetComponentsInChildren<SpringSkeleton>();
        mHorseSpringArray = mHorseRoot.GetComponentsInChildren<SpringSkeleton>();
        for (int i = 0; i < mHorseSpringArray.Length; ++i)
        {
            mHorseSpringArray[i].SetEnable(false);
        }
        for (int i = 0; i < mPrincessSpringArray.Length; ++i)
        {
            mPrincessSpringArray[i].SetEnable(false);
        }
        if (isLock)
        {
            mHorseRoot.transform.parent = mGyroController.transform;
            mHorseRoot.transform.localPosition = mHorseRootOriginPos;
            mHorseRoot.transform.localRotation = mHorseRootOriginQuaternion;
            mPrincessRoot.transform.parent = mGyroController.transform;
            mPrincessRoot.transform.localPosition = mPrincessRootOriginPos;
            mPrincessRoot.transform.localRotation = mPrincessRootOriginQuaternion;
            mGyroController.DetachGyro();
        }
        else
        {
            mGyroController.AttachGyro();
            mGyroController.ForceUpdate();
            // Unity's parent setter keeps the world pose, so the models stay where they were seen
            // but stop following the camera.
            mHorseRoot.transform.parent = mGyroController.transform.parent;
            mPrincessRoot.transform.parent = mGyroController.transform.parent;
        }
        mIsLockPos = isLock;


        // Cancelling first leaves one pending re-enable, even when the lock button is pressed
        // quickly several times.
        CancelInvoke("OnEnableSpringSkeleton");
        Invoke("OnEnableSpringSkeleton", 0.3f);

    }

    /// <summary>
    /// Gathers the spring components again and turns every one back on.
    /// </summary>
    protected void OnEnableSpringSkeleton()
    {
        mPrincessSpringArray = mPrincessRoot.GetComponentsInChildren<SpringSkeleton>();
        mHorseSpringArray = mHorseRoot.GetComponentsInChildren<SpringSkeleton>();
        for (int i = 0; i < mHorseSpringArray.Length; ++i)
        {
            mHorseSpringArray[i].SetEnable(true);
        }
        for (int i = 0; i < mPrincessSpringArray.Length; ++i)
        {
            mPrincessSpringArray[i].SetEnable(true);
        }
    }

    #endregion
    #region public interface

    /// <summary>
    /// The buttons are bound to this and the two handlers below by method name in Initialize, so
    /// their names must stay as they are.
    /// </summary>
    public void OnClickSwitchCamera()
    {
        mCamDeviceController.SwitchWebCamera();
    }

    public void OnClickLock()
    {
        // Each press flips between locked and unlocked.
        SetLockPosState(!GetLockPosState());
    }

    public void OnClickCamera()
    {
        OnClickTakePhoto();
    }

    #endregion
}
