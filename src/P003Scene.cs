/*
 * Runs a six-step horse grooming mini game in which each step has a UI tray with a drag tool.
 * Initialize wires each tray's touch-begin, moving, touch-end and go-back callbacks to the
 * handlers here. ChangeState slides one tray out and the next in, and OnStateEnter sets that
 * step's sound, rotation, tips and brush shake. Each moving handler casts a ray from the tool's
 * "ColliderPos" point into the 3D scene and advances shared progress (branch counts, a writable
 * dust texture, a foam total, or the skin material's _Lerp). At its threshold it sets the tray's
 * mIsFinish and calls Finish, and the next go-back disables the tool and invokes ChangeNextState
 * half a second later.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class P003Scene : PMiniGame
{
    /// <summary>
    /// Values 0 to 5 index mTrayContainer and match the UI objects "TrayContainer_0" to
    /// "TrayContainer_5". Their order is the play order, because ChangeNextState steps by adding
    /// one. Count ends the sequence, and None means no tray has entered yet.
    /// </summary>
    public enum E_P003State
    {
        None = -1,
        Tree,
        Dust,
        Bubble,
        Water,
        Wipe,
        Perfume,

        Count,
    }

    /// <summary>
    /// Added as a component to the "Art/Horse" object in Initialize; it holds the branch counters,
    /// animator wrapper, idle controller and rotation switch used by the handlers.
    /// </summary>
    private P003Horse mHorse;
    /// <summary>
    /// Stays None until the first ChangeState. After that it changes only once the old tray has
    /// finished moving out, so handlers still index the old tray during the move-out.
    /// </summary>
    E_P003State mCurState = E_P003State.None;
    /// <summary>
    /// One tray per step, indexed by (int)E_P003State; each tray carries its own mIsFinish flag,
    /// which the handlers test and set.
    /// </summary>
    List<TrayContainer> mTrayContainer;
    GameObject mSceneCamera;
    GameObject mEventContainer;
    GameObject mBubbleRoot;
    /// <summary>
    /// Keyed by the child names under "ParticleContainer", plus "blower" from the Wipe tray.
    /// Finish, PlayEffect and the Wipe handlers index it directly, so a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<string, ParticleSystem> ParticleDic;

    /// <summary>
    /// A writable copy of the dirty skin texture, bound to the material's "_Water" slot. The Dust
    /// step lowers its alpha pixel by pixel.
    /// </summary>
    Texture2D mHorseDust;
    /// <summary>
    /// Counts alpha decrements, not distinct pixels. A fully opaque pixel loses 0.3 per pass, so it
    /// is counted up to four times before its alpha reaches zero, and the ratio against the pixel
    /// total can therefore exceed the cleaned share.
    /// </summary>
    float pointCount;
    /// <summary>
    /// Sum of the y scales of every foam piece created, not the number of pieces. It is compared
    /// with BubbleMaxNum to finish the Bubble step and with 400 to stop spawning.
    /// </summary>
    float BubbleCount;
    int BubbleMaxNum = 150;
    /// <summary>
    /// Moved to each point where the water ray hits a foam piece.
    /// </summary>
    Transform WaterColliderTF;
    Material mHorseSkinMaterial;
    /// <summary>
    /// The screen-centre UI point from which Finish launches hearts.
    /// </summary>
    Transform mHeartOrigin;
    P003tips tips;

    private Tween eyesTween;
    [Range(0.1f, 10f)]
    public float BubbleMinScale = 0.5f;
    [Range(0.1f, 10f)]
    public float BubbleMaxScale = 1f;
    /// <summary>
    /// Filled in Initialize as a screen point of Camera.main. FaceToPoint compares it with tool
    /// positions projected by the UI camera to tilt the tools.
    /// </summary>
    private Vector3 ReferWaterPos = Vector3.zero;
    /// <summary>
    /// Matches "_Lerp" only when written through SkinLerp. Other steps write "_Lerp" to the
    /// material directly.
    /// </summary>
    private float skinLerp = 1f;
    /// <summary>
    /// The previous stroke point in dust-texture pixel coordinates. Vector2.zero means there is no
    /// previous point.
    /// </summary>
    Vector2 lastUV = Vector2.zero;

    /// <summary>
    /// Food names looked up in ScrollItemTemplate when a gift bubble holds food.
    /// </summary>
    string[] foodStringArr = { "Pop_01", "Pop_02", "Pop_03", "Pop_04", "Apple_01", "Apple_02", "Grape", "Lemon", "Cake_01", "Cake_02" };
    [Range(5f, 50f)]
    public int BrushBlock = 20;
    [Range(0.1f, 10f)]
    public float HorseRotateSpeed = 1f;
    private float eyesLayerWeight;
    [Range(0.1f, 10f)]
    public float SpawnFrequency = 2f;
    /// <summary>
    /// Set once, the first time the dust ratio reaches AreaRate.x, so the horse turns only one time
    /// during the Dust step.
    /// </summary>
    bool IsDustTurned = false;
    GameObject GiftBubblePanelParent;
    Animation PerfumeAni;
    GameObject mCurrentItem;
    Vector3 mBrushOriginEuler;

    /// <summary>
    /// Given length 1 in Initialize. Its length sets how many foam pieces each hit spawns at the
    /// hit point, and the same number again as mirrored copies.
    /// </summary>
    GameObject[] TempBubbles;

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P003;
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        // Initialize runs during awake, so the trays, handlers and first state are in place before
        // start.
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
        // The lock check waits one second after loading.
        Invoke("delaySceneLockPanel", 1.0f);
    }

    protected override void OnExit()
    {
        base.OnExit();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
        // The static queue is replaced, so the next load of this scene starts with an empty queue
        // and holds no entries from this one.
        P003GigtBubble.BubbleQueue = new Queue<P003GigtBubble>();
    }

    protected override void DoSnapshot()
    {
        // These four states are the ones in which OnStateEnter turns the tips on. They are hidden
        // for the snapshot and switched back on afterwards.
        if (mCurState == E_P003State.Bubble || mCurState == E_P003State.Water || mCurState == E_P003State.Wipe || mCurState == E_P003State.Perfume)
        {
            tips.TipsEnable = false;
        }
        base.DoSnapshot();
        if (mCurState == E_P003State.Bubble || mCurState == E_P003State.Water || mCurState == E_P003State.Wipe || mCurState == E_P003State.Perfume)
        {
            tips.TipsEnable = true;
        }
    }

    protected override void OnClickNextBtn()
    {
        // Leaves for page P001 by way of the loading scene.
        GotoScene(PageNumber.P001.ToString(), "LoadingScene");
        OnExit();
    }

    #region get/set
    /// <summary>
    /// A property, so DOTween can animate the shader's "_Lerp" through its getter and setter.
    /// </summary>
    private float SkinLerp
    {
        get { return skinLerp; }
        set
        {
            skinLerp = value;
            mHorseSkinMaterial.SetFloat("_Lerp", skinLerp);
        }
    }

    /// <summary>
    /// Drives the weight of animator layer 1: CloseEyes tweens it toward 1 and OpenEyes toward 0.
    /// </summary>
    private float EyesLayerWeight
    {
        get { return eyesLayerWeight; }
        set
        {
            eyesLayerWeight = value;
            mHorse.OldAnimatorEntity.mAnimator.SetLayerWeight(1, eyesLayerWeight);
        }
    }
    #endregion
    protected void Initialize()
    {
        GameObject UIroot = GameObject.Find("UI Root");
        GameObject art = GameObject.Find("Art");
        GameObject particleContainer = WJUtils.FindGameObjectByName(art, "ParticleContainer");

        // Only the first child with a given name is stored. Each child must carry a
        // ParticleSystem, because Stop is called on it straight away.
        ParticleDic = new Dictionary<string, ParticleSystem>();
        for (int i = 0; i < particleContainer.transform.childCount; i++)
        {
            if (!ParticleDic.ContainsKey(particleContainer.transform.GetChild(i).name))
            {
                ParticleSystem particle = particleContainer.transform.GetChild(i).GetComponent<ParticleSystem>();
                particle.Stop();
                ParticleDic.Add(particleContainer.transform.GetChild(i).name, particle);
            }
        }

        GiftBubblePanelParent = WJUtils.FindGameObjectByNameInAllChildren(UIroot, "GiftBubblePanel");
        mHorse = WJUtils.FindGameObjectByName(art, "Horse").AddComponent<P003Horse>();
        mHorse.RotateSpeed = HorseRotateSpeed;
        InitHorseCloth();
        // Both tattoo meshes get the "clean" texture on their first material.
        Texture cleanTexture = Resources.Load<Texture>("Entities/Character/Texture/clean");
        WJUtils.FindGameObjectByNameInAllChildren(art, "horsetattoo_back").GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = cleanTexture;
        WJUtils.FindGameObjectByNameInAllChildren(art, "horsetattoo_front").GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = cleanTexture;
        // Renderer.materials returns a copy of the array, so replacing slot 1 takes effect only
        // when the array is assigned back two lines below.
        Material[] horseMaterials = WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Horse").GetComponent<SkinnedMeshRenderer>().materials;
        horseMaterials[1] = Resources.Load<Material>("Entities/Character/Materials/Horse_Dirty");

        WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Horse").GetComponent<SkinnedMeshRenderer>().materials = horseMaterials;
        // Reads back the material instance now on the renderer; every later "_Water" and "_Lerp"
        // change goes to it.
        mHorseSkinMaterial = WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Horse").GetComponent<SkinnedMeshRenderer>().materials[1];
        // The dirty texture is copied by encoding it to PNG and loading the bytes into a new
        // RGBA32 texture, so SetPixel edits the copy and not the loaded asset. The source must be
        // readable for EncodeToPNG.
        Texture2D oldTexture = Resources.Load<Texture>("Entities/Character/Texture/Horse_d_dirty") as Texture2D;
        mHorseDust = new Texture2D(oldTexture.width, oldTexture.height, TextureFormat.RGBA32, false);
        mHorseDust.LoadImage(oldTexture.EncodeToPNG());
        mHorseSkinMaterial.SetTexture("_Water", mHorseDust);
        mHorseSkinMaterial.SetFloat("_Lerp", 1f);

        tips = WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "P003_tips").AddComponent<P003tips>();
        tips.TipsEnable = false;
        mEventContainer = WJUtils.FindGameObjectByNameInAllChildren(art, "EventTriggerContainer");
        ReferWaterPos = WJUtils.FindGameObjectByNameInAllChildren(art, "ReferWaterPos").transform.position;
        // Converted to screen space once, so the reference is fixed at the position the camera had
        // at initialization.
        ReferWaterPos = Camera.main.WorldToScreenPoint(ReferWaterPos);
        WaterColliderTF = WJUtils.FindGameObjectByNameInAllChildren(art, "WaterCollider").transform;
        mHeartOrigin = WJUtils.FindGameObjectByNameInAllChildren(UIroot, "Screen_Center").transform;

        InitFog();

        mTrayContainer = new List<TrayContainer>();
        // Each step needs a tray object named "TrayContainer_" plus its index under the UI root,
        // six in all.
        for (int i = 0; i < (int)E_P003State.Count; ++i)
        {
            GameObject trayRoot = WJUtils.FindGameObjectByNameInAllChildren(UIroot, "TrayContainer_" + i);
            TrayContainer tray = trayRoot.GetComponent<TrayContainer>();
            mTrayContainer.Add(tray);
        }
        mBubbleRoot = WJUtils.FindGameObjectByNameInAllChildren(art, "BubbleRoot");
        #region DragObject.Event
        // 绑定触控的相关事件回调
        // 毛刷
        mTrayContainer[(int)E_P003State.Tree].OnTouchBegin += OnTreebrushTouchBegin;
        mTrayContainer[(int)E_P003State.Tree].OnTouchEnd += OnTreebrushTouchEnd;
        mTrayContainer[(int)E_P003State.Tree].OnMoving += OnTreebrushMoving;
        mTrayContainer[(int)E_P003State.Tree].OnGoBack += OnTreebrushGoback;
        // 刷子
        mTrayContainer[(int)E_P003State.Dust].OnTouchBegin += OnDustTouchBegin;
        mTrayContainer[(int)E_P003State.Dust].OnTouchEnd += OnDustTouchEnd;
        mTrayContainer[(int)E_P003State.Dust].OnMoving += OnDustMoving;
        mTrayContainer[(int)E_P003State.Dust].OnGoBack += OnDustGoback;
        //气泡刷
        mTrayContainer[(int)E_P003State.Bubble].OnTouchBegin += OnBubbleTouchBegin;
        mTrayContainer[(int)E_P003State.Bubble].OnTouchEnd += OnBubbleTouchEnd;
        mTrayContainer[(int)E_P003State.Bubble].OnMoving += OnBubbleMoving;
        mTrayContainer[(int)E_P003State.Bubble].OnGoBack += OnBubbleGoback;
        // 喷壶
        mTrayContainer[(int)E_P003State.Water].OnTouchBegin += OnWaterTouchBegin;
        mTrayContainer[(int)E_P003State.Water].OnTouchEnd += OnWaterTouchEnd;
        mTrayContainer[(int)E_P003State.Water].OnMoving += OnWaterMoving;
        mTrayContainer[(int)E_P003State.Water].OnGoBack += OnWaterGoback;
        // The can's spray stays off until OnWaterTouchBegin plays it.
        WJUtils.FindGameObjectByNameInAllChildren(mTrayContainer[(int)E_P003State.Water].gameObject, "water").GetComponent<ParticleSystem>().Stop();
        // 吹风机
        mTrayContainer[(int)E_P003State.Wipe].OnTouchBegin += OnWipeTouchBegin;
        mTrayContainer[(int)E_P003State.Wipe].OnTouchEnd += OnWipeTouchEnd;
        mTrayContainer[(int)E_P003State.Wipe].OnMoving += OnWipeMoving;
        mTrayContainer[(int)E_P003State.Wipe].OnGoBack += OnWipeGoback;
        // The blower effect is taken from the Wipe tray unless ParticleContainer already has a
        // child named "blower".
        if (!ParticleDic.ContainsKey("blower"))
        {
            ParticleDic.Add("blower", mTrayContainer[(int)E_P003State.Wipe].GetComponentInChildren<ParticleSystem>());
        }
        // 香水
        mTrayContainer[(int)E_P003State.Perfume].OnTouchBegin += OnPerfumeTouchBegin;
        mTrayContainer[(int)E_P003State.Perfume].OnTouchEnd += OnPerfumeTouchEnd;
        mTrayContainer[(int)E_P003State.Perfume].OnMoving += OnPerfumeMoving;
        mTrayContainer[(int)E_P003State.Perfume].OnGoBack += OnPerfumeGoback;
        // The Perfume step finishes through this event from P003Perfume and not from a threshold
        // in its moving handler.
        mTrayContainer[(int)E_P003State.Perfume].gameObject.GetComponentInChildren<P003Perfume>().OnPerfumeFinish += OnPerfumeFinish;
        PerfumeAni = mTrayContainer[(int)E_P003State.Perfume].GetComponentInChildren<Animation>();
        #endregion

        // Since mCurState is still None, this goes straight to MoveIn for the Tree tray with a
        // two-second delay.
        ChangeState(E_P003State.Tree, 2f);
        Invoke("PlayBathSound", 0.1f);
        TempBubbles = new GameObject[1];
    }

    protected void delaySceneLockPanel()
    {
        // The scene stays open if the spa pack is bought or P003 has been unlocked for free;
        // otherwise the lock panel pops up.
        bool open = Common.IsSpaPurchased() || GetFreePanel.IsUnlock("P003");
        if (!open)
        {
            SceneLockPanel.Popup("P003", Store.StoreType.Spa);
        }
    }

    protected void InitHorseCloth()
    {
        // 装备马尾
        DefaultDressupTemplate template = DefaultDressupTemplate.Tem("horse:Horsetail");
        // The tail prefab is placed under the horse's "Horsetail" node.
        WJUtils.InstantiatePrefab(template.ResName, WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Horsetail"), true);
        template = DefaultDressupTemplate.Tem("horse:Mane");
        GameObject maneModel = WJUtils.InstantiatePrefab(template.ResName);
        // The mane model is bound to the bones under "Bip001" so it follows the horse's skeleton,
        // then parented to the horse.
        Transform[] bones = WJUtils.FindGameObjectByNameInAllChildren(mHorse.gameObject, "Bip001").GetComponentsInChildren<Transform>();
        GameObject Mane = WJUtils.Skin2Skeleton(maneModel, bones).gameObject;
        Mane.transform.parent = mHorse.gameObject.transform;
    }

    protected void InitFog()
    {
        if (ParticleDic.ContainsKey("fog"))
        {
            ParticleDic["fog"].Play();
        }
    }

    /// <summary>
    /// 生成礼物气泡
    /// </summary>
    protected void InitGiftBubble()
    {
        // Random.Range with ints excludes the top value, so a gift has a 3 in 10 chance. Of gifts,
        // 1 in 10 is food and the rest are 2 to 10 coins, so about 3% of bubbles hold food and 27%
        // hold coins. The rest are created with empty content, a count of zero and no explode
        // callback.
        string bubbleContent = string.Empty;
        P003GigtBubble.OnBubbleExplode onBubbleExplode = null;
        int giftCount = 0;
        bool isCoins = false;
        bool givegifts = (UnityEngine.Random.Range(0, 10) < 3);
        if (givegifts)
        {
            if (UnityEngine.Random.Range(0, 10) < 1)
            {
                // 生成蛋糕等可食用道具
                string foodName = foodStringArr[UnityEngine.Random.Range(0, foodStringArr.Length)];
                bubbleContent = ScrollItemTemplate.Tem(foodName).Icon;
                giftCount = 1;
                onBubbleExplode = (() =>
                {
                    Singleton<GameProgressData>.Instance.ChangeFood(foodName, giftCount);
                });
            }
            else
            {
                // 生成金币
                bubbleContent = "Icon_Gold";
                isCoins = true;
                giftCount = UnityEngine.Random.Range(2, 11);
                onBubbleExplode = (() =>
                {
                    Singleton<GameProgressData>.Instance.ChangeCoins(giftCount);
                });
            }
        }
        P003GigtBubble.CreatGigtBubble(bubbleContent, giftCount, isCoins, onBubbleExplode, GiftBubblePanelParent);
    }

    #region
    protected void ChangeState(E_P003State state, float delay = 0f)
    {
        // Once a tray is showing, the move-in and the state change wait for the current tray's
        // move-out to finish, with the delay applied to the move-out.
        if (mCurState != E_P003State.None)
        {
            Common.PlaySoundEffect("P003:005");
            mTrayContainer[(int)mCurState].MoveOut(delegate ()
            {
                // OnStateEnter depends on mCurState already holding the new state when MoveIn
                // calls it back.
                mTrayContainer[(int)state].MoveIn(OnStateEnter, 0);
                mCurState = state;
            }, delay);
        }
        else
        {
            mTrayContainer[(int)state].MoveIn(OnStateEnter, delay);
            mCurState = state;
        }
    }

    protected void Finish()
    {
        // Plays the finish effect and launches hearts from the screen centre. When the heart bar
        // reaches 1 and the next button is still hidden, it shows the button and puts the gift
        // panel back to depth 9.
        ParticleDic["finish"].Play();
        Common.PlaySoundEffect("Particles:finish");
        FlyHeart.CreateHeart(mHeartOrigin.position, 0.17f, delegate (float barValue)
        {
            if (barValue >= 1.0f && !nextButton.activeSelf)
            {
                ShowNextButton();
                GiftBubblePanelParent.GetComponent<UIPanel>().depth = 9;
            }
        });
    }

    protected void ChangeNextState()
    {
        // After Perfume (5) the next value is Count (6), so the last step only moves its tray out
        // and mCurState stays Perfume.
        E_P003State nextState = (E_P003State)((int)mCurState + 1);
        if ((int)nextState < (int)E_P003State.Count)
        {
            ChangeState(nextState, 0);
        }
        else
        {
            mTrayContainer[(int)mCurState].MoveOut(delegate ()
            {

            }, 0);
        }
    }

    protected void OnStateEnter()
    {
        // Entering Bubble starts gift-bubble spawning: the first comes after 1 second, then one
        // every SpawnFrequency seconds until the Water step cancels it.
        switch (mCurState)
        {
            case E_P003State.Dust:
                Common.PlaySoundEffect("P003:002");
                break;
            case E_P003State.Bubble:
                InvokeRepeating("InitGiftBubble", 1, SpawnFrequency);
                Common.PlaySoundEffect("P003:003");
                break;
            case E_P003State.Perfume:
                Common.PlaySoundEffect("P003:004");
                break;
        }

        // 泡泡状态间允许转动变头方向
        if (mCurState == E_P003State.Bubble || mCurState == E_P003State.Water
               || mCurState == E_P003State.Wipe || mCurState == E_P003State.Perfume)
        {
            mHorse.CanRotateHorse = true;
            tips.TipsEnable = true;

            if (mCurState == E_P003State.Perfume)
            {
                // For the perfume step the horse's collider is replaced by a box of size (2, 3, 4)
                // centred at (0, 2, 0.3).
                mHorse.SetCollider(new Vector3(2f, 3f, 4f), new Vector3(0f, 2f, 0.3f));
            }
        }
        else
        {
            mHorse.CanRotateHorse = false;
            tips.TipsEnable = false;
        }

        // Only the brush-type tools of the first three steps shake while idle; Water, Wipe and
        // Perfume do not.
        if (mCurState == E_P003State.Tree || mCurState == E_P003State.Dust || mCurState == E_P003State.Bubble)
        {
            SetBrushShakeEnable(mTrayContainer[(int)mCurState].GetComponentInChildren<DragObject>().gameObject, true, 2f);
        }

        // The finger hint reappears after 3 seconds on every state entry.
        mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
    }

    //根据【被摄像机拍摄的点】和【拍摄点的坐标】计算物体与摄像机的角度
    protected Vector3 FaceToPoint(Vector3 vReferPos, Vector3 vObjectPos, Vector2 xPosZone, Vector2 yPosZone, Vector2 xRotateZone, Vector2 yRotateZone)
    {
        // The vertical screen offset of the tool from the reference becomes the X tilt, and the
        // horizontal offset, with its sign reversed, becomes the Y turn.
        Vector3 vFaceTo = Vector3.zero;
        vFaceTo.x = vObjectPos.y - vReferPos.y;
        vFaceTo.y = vReferPos.x - vObjectPos.x;

        var absXPosZone = Mathf.Abs(xPosZone.x);
        var absYPosZone = Mathf.Abs(yPosZone.x);
        // Each offset is clamped to its zone and mapped to 0..1 using the absolute lower bound,
        // which matches the zone only when it is symmetric. With zones (-100, 100) and (-30, 30),
        // a tool 50 px left of and 15 px above the reference gives (50 + 100) / 200 = 0.75 and (15
        // + 30) / 60 = 0.75.
        vFaceTo.y = (Mathf.Clamp(vFaceTo.y, xPosZone.x, xPosZone.y) + absXPosZone) / (absXPosZone * 2);
        vFaceTo.x = (Mathf.Clamp(vFaceTo.x, yPosZone.x, yPosZone.y) + absYPosZone) / (absYPosZone * 2);
        var dRotateZone_Y = 0 - yRotateZone.x + yRotateZone.y;
        var dRotateZone_X = 0 - xRotateZone.x + xRotateZone.y;

        // The 0..1 values are scaled into the rotation ranges. In the example, Y = 0.75 * 90 - 45
        // = 22.5 and X = 0.75 * 15 + 0 = 11.25, giving Euler angles (11.25, 22.5, 0).
        vFaceTo.y = vFaceTo.y * dRotateZone_Y + yRotateZone.x;
        vFaceTo.x = vFaceTo.x * dRotateZone_X + xRotateZone.x;

        return vFaceTo;
    }

    protected void TurnHorse(bool isBack)
    {
        // DOLocalRotate is given an absolute target, so the horse turns to Y = 125 or Y = -125,
        // which reads back as 235. These angles fall inside the facing ranges that OnBubbleMoving
        // tests.
        Vector3 dir = isBack ? Vector3.down : Vector3.up;

        mHorse.OldAnimatorEntity.PlayAnimation("aniTurn", 0.1f, 1, 1f, true, 0);
        mHorse.transform.DOLocalRotate(125 * dir, 1.8f).OnComplete(delegate ()
        {
            mHorse.OldAnimatorEntity.PlayAnimation("aniIdle", 0.5f, 1, 1f, true, 0);
            // Random.Range(5, 8) with ints gives 5, 6 or 7, so the idle interval is 10, 12 or 14.
            mHorse.mRandomIdleController.intervalTime = UnityEngine.Random.Range(5, 8) * 2;
            mHorse.mRandomIdleController.isEnable = true;
        });
    }

    protected void ShakeHead()
    {
        // Unsubscribes itself, so each subscription added in OnWaterMoving runs once after one
        // shake animation.
        mHorse.OldAnimatorEntity.OnAnimationCompleted -= ShakeHead;
        mHorse.OldAnimatorEntity.PlayAnimation("aniIdle", 0.1f, 1, 1f, true, 0);
        mHorse.mRandomIdleController.intervalTime = UnityEngine.Random.Range(5, 8) * 2;
        mHorse.mRandomIdleController.isEnable = true;
    }

    /// <summary>
    /// 闭眼
    /// </summary>
    protected void CloseEyes()
    {
        // The previous eye tween is killed so opening and closing never run together. Duration
        // scales with the distance left: from weight 0 it takes 0.4 s, from 0.5 it takes 0.2 s.
        eyesTween.Kill(false);
        eyesTween = DOTween.To(() => EyesLayerWeight, (weight) => { EyesLayerWeight = weight; }, 1, (1 - EyesLayerWeight) * 0.4f);
        eyesTween.SetEase(Ease.OutSine);
    }

    /// <summary>
    /// 晃动毛刷
    /// </summary>
    public void SetBrushShakeEnable(GameObject sender, bool isEnable, float intervaltime = 2)
    {
        // Works on the tool's "Model" child, and the tweens are tagged with that object so the
        // kill by id below finds them.
        sender = sender.transform.FindChild("Model").gameObject;
        mBrushOriginEuler = new Vector3(0, 0, 0);
        if (isEnable)
        {
            Quaternion leftSwing = Quaternion.Euler(new Vector3(0, 0, 20));
            Quaternion rightSwing = Quaternion.Euler(new Vector3(0, 0, -20));
            float swingTime = 0.1f;
            DOTween.Kill(sender, false);
            DG.Tweening.Sequence seq = DOTween.Sequence();
            // One loop waits intervaltime, then makes four 0.1 s swings between -20 and +20
            // degrees on Z and a 0.1 s return to zero. With intervaltime 2 that is 2.5 s per loop,
            // repeated without end.
            seq.AppendInterval(intervaltime);
            // Each swing is eased on its own; the sequence's pause keeps its time.
            seq.Append(sender.transform.DOLocalRotateQuaternion(rightSwing, swingTime).SetEase(Ease.InOutSine));
            seq.Append(sender.transform.DOLocalRotateQuaternion(leftSwing, swingTime).SetEase(Ease.InOutSine));
            seq.Append(sender.transform.DOLocalRotateQuaternion(rightSwing, swingTime).SetEase(Ease.InOutSine));
            seq.Append(sender.transform.DOLocalRotateQuaternion(leftSwing, swingTime).SetEase(Ease.InOutSine));
            seq.Append(sender.transform.DOLocalRotateQuaternion(Quaternion.Euler(mBrushOriginEuler), swingTime).SetEase(Ease.InOutSine));
            seq.SetLoops(-1);
            seq.SetId(sender);
        }
        else
        {
            // Disabling kills the sequence and snaps the model back to zero rotation at once.
            DOTween.Kill(sender, false);
            sender.transform.localEulerAngles = mBrushOriginEuler;
        }
    }

    protected void ShowItemTip(bool isEnable, Vector3 euler)
    {
        if (isEnable)
        {
            // Swings mCurrentItem to euler over 0.35 s, then rocks it between the two signs of
            // euler every 0.7 s without end. Disabling kills that and eases it back to identity
            // over 0.35 s.
            var tw = new TweenParms();
            tw.Prop("localRotation", Quaternion.Euler(euler));
            tw.OnComplete(delegate ()
            {
                tw = new TweenParms();
                tw.Prop("localRotation", Quaternion.Euler(euler * -1f));
                tw.Loops(-1, Holoville.HOTween.LoopType.YoyoInverse);
                HOTween.To(mCurrentItem.transform, 0.7f, tw);
            });

            HOTween.To(mCurrentItem.transform, 0.35f, tw);
        }
        else
        {
            HOTween.Kill(mCurrentItem.transform);
            var tw = new TweenParms();
            tw.Prop("localRotation", Quaternion.identity);
            HOTween.To(mCurrentItem.transform, 0.35f, tw);
        }
    }

    /// <summary>
    /// 睁眼
    /// </summary>
    protected void OpenEyes()
    {
        eyesTween.Kill(false);
        eyesTween = DOTween.To(() => EyesLayerWeight, (weight) => { EyesLayerWeight = weight; }, 0, EyesLayerWeight * 0.4f);
        eyesTween.SetEase(Ease.OutSine);
    }

    /// <summary>
    /// 判断点是否在区域内
    /// </summary>
    protected bool IsInRange(int xPos, int yPos, int xCenter, int yCenter, int distance)
    {
        // Points exactly on the circle are outside because the test is strict. For a centre of (0,
        // 0), a distance of 5 and the point (3, 4), 25 < 25 is false.
        return (Mathf.Pow((xPos - xCenter), 2) + Mathf.Pow((yPos - yCenter), 2) < Mathf.Pow(distance, 2));
    }

    protected double PointToSegDist(int x, int y, int x1, int y1, int x2, int y2)
    {
        // cross is the dot product of the segment vector and the vector to the point; zero or less
        // means the point lies behind the first endpoint.
        double cross = (x2 - x1) * (x - x1) + (y2 - y1) * (y - y1);

        if (cross <= 0)
            return Math.Sqrt((x - x1) * (x - x1) + (y - y1) * (y - y1));

        // d2 is the squared segment length, so cross at least d2 means the projection lies past
        // the second endpoint. A zero-length segment already returned above, because cross is then
        // 0.
        double d2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);

        if (cross >= d2)
            return Math.Sqrt((x - x2) * (x - x2) + (y - y2) * (y - y2));

        // For segment (0,0)-(10,0) and point (5,3): cross = 50, d2 = 100, r = 0.5, the foot is
        // (5,0) and the distance is 3.
        double r = cross / d2;
        double px = x1 + (x2 - x1) * r;
        double py = y1 + (y2 - y1) * r;

        return Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py));
    }
    #endregion

    protected void PlayEffect(string effectName, Vector3 pos)
    {
        // Completing the earlier move tween runs its OnComplete, which stops the emitter before it
        // is played again. The effect then emits only during the 0.2 s move to pos.
        ParticleDic[effectName].transform.DOKill(true);
        ParticleDic[effectName].Play();
        ParticleDic[effectName].transform.DOMove(pos, 0.2f).OnComplete(delegate ()
        {
            ParticleDic[effectName].Stop();
        });
    }

    protected void PlayEffect(string effectName)
    {
        ParticleDic[effectName].transform.DOKill(true);
        ParticleDic[effectName].Play();
        // Rotates to an absolute local Y of 90, so once there, later calls still emit for 0.2 s
        // but no longer turn it.
        ParticleDic[effectName].transform.DOLocalRotate(Vector3.up * 90, 0.2f).OnComplete(delegate ()
        {
            ParticleDic[effectName].Stop();
        });
    }

    protected void PlayBathSound()
    {
        // Invoked 0.1 s after initialization.
        Common.PlaySoundEffect("P003:001");
    }

    #region EventHandle
    private bool OnTreebrushGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            // A finished tool loses event focus and its collider, so it cannot be picked up again
            // before the next tray comes in.
            sender.RemoveEventFocus();
            // The "Horse" mesh collider is rebuilt before the Dust step, which reads texture
            // coordinates from raycast hits on that collider.
            mHorse.RefreshMeshCollider("Horse");
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
        }
        else
        {
            // If the step is not done, the finger hint returns after 3 s and the brush starts
            // shaking again.
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
            SetBrushShakeEnable(sender.gameObject, true, 2f);
        }
        return false;
    }

    private bool OnTreebrushMoving(DragObject sender, Vector2 delta)
    {
        // ToolsOffset is added once per drag, on its first move; the touch-end handler clears the
        // flag so the next drag applies it again.
        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        Vector3 senderScreenPos = sender.transform.position;
        senderScreenPos = UICamera.mainCamera.WorldToScreenPoint(senderScreenPos);

        Vector3 eulerAngles = FaceToPoint(ReferWaterPos, senderScreenPos, new Vector2(-100, 100), new Vector2(-30, 30), new Vector2(0, 15), new Vector2(-45, 45));
        sender.transform.eulerAngles = eulerAngles;

        Vector3 ColliderPos = WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "ColliderPos").transform.position;
        // The tool's collision point is projected by the UI camera and the resulting screen point
        // is cast through the main camera. This links the 2D tool to the 3D horse.
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(ColliderPos));
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.name == "TreeBranch")
            {
                P003TreeBranch branch = hits[i].collider.GetComponent<P003TreeBranch>();
                // All left branches must fall first; until then, hits on right branches do
                // nothing. When the last left branch falls, the horse turns and the tool is sent
                // back so the player picks it up again.
                if (branch.IsLeftTreeBranch && mHorse.mLeftTreeBranchNumber > 0)
                {
                    mHorse.mLeftTreeBranchNumber--;
                    if (mHorse.mLeftTreeBranchNumber == 0)
                    {
                        TurnHorse(false);
                        sender.GoBack(true);
                    }
                    branch.Fall(1, 360);
                    Common.PlaySoundEffect("P003:006");
                }
                else if (mHorse.mLeftTreeBranchNumber == 0)
                {
                    mHorse.mRightTreeBranchNumber--;
                    branch.Fall(1, 360);
                    Common.PlaySoundEffect("P003:006");
                }
                // Only the first TreeBranch found in this move's hits is handled.
                break;
            }
        }
        // The finish test runs on every move, and mIsFinish keeps Finish from running twice.
        if (mHorse.mTreeBranchNumber == 0 && !mTrayContainer[(int)mCurState].mIsFinish)
        {
            mTrayContainer[(int)mCurState].mIsFinish = true;
            Finish();
        }
        return false;
    }

    private bool OnTreebrushTouchEnd(DragObject sender)
    {
        hasBeingDragOut = false;
        return false;
    }

    private bool OnTreebrushTouchBegin(DragObject sender)
    {
        // Raises the gift-bubble panel to depth 11 while brushing; Finish sets it back to 9 when
        // the next button appears.
        GiftBubblePanelParent.GetComponent<UIPanel>().depth = 11;
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        SetBrushShakeEnable(sender.gameObject, false, 2f);
        CloseEyes();
        return false;
    }

    protected bool OnDustGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            sender.RemoveEventFocus();
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
        }
        else
        {
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
            SetBrushShakeEnable(sender.gameObject, true, 2f);
        }
        return false;
    }

    protected bool OnDustMoving(DragObject sender, Vector2 delta)
    {
        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        Vector3 senderScreenPos = sender.transform.position;
        senderScreenPos = UICamera.mainCamera.WorldToScreenPoint(senderScreenPos);

        Vector3 eulerAngles = FaceToPoint(ReferWaterPos, senderScreenPos, new Vector2(-100, 100), new Vector2(-30, 30), new Vector2(0, 15), new Vector2(-45, 45));
        sender.transform.eulerAngles = eulerAngles;

        Vector3 ColliderPos = WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "ColliderPos").transform.position;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(ColliderPos));
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            MeshCollider meshCollider = hits[i].collider as MeshCollider;
            // RaycastHit.textureCoord is only filled for a non-convex MeshCollider, so only hits
            // on the horse's own mesh are painted.
            if (meshCollider != null && meshCollider.transform == mHorse.transform.FindChild("Horse") && !meshCollider.convex)
            {
                // Both UV axes are scaled by the width, which maps exactly onto pixels for a
                // square texture.
                Vector2 crossPoint = hits[i].textureCoord * mHorseDust.width;
                // The first hit of a stroke only records its point; a swept segment needs a
                // previous point. lastUV is reset when the finger lifts and when the horse turns,
                // so a new stroke does not start from the last point of the previous one.
                if (lastUV != Vector2.zero)
                {
                    // The bounding box is the stroke segment padded by BrushBlock on both axes,
                    // which holds every pixel within BrushBlock of the segment whatever the
                    // stroke's direction; only pixels inside it are tested against the brush
                    // radius below.
                    int xMin = (int)(Mathf.Min(crossPoint.x, lastUV.x) - BrushBlock);
                    // For crossPoint (100, 200), lastUV (110, 190) and BrushBlock 20, the box
                    // covers x 80 to 129 and y 170 to 219, because the loop bounds are exclusive.
                    int xMax = (int)(Mathf.Max(crossPoint.x, lastUV.x) + BrushBlock);
                    int yMin = (int)(Mathf.Min(crossPoint.y, lastUV.y) - BrushBlock);
                    int yMax = (int)(Mathf.Max(crossPoint.y, lastUV.y) + BrushBlock);
                    // Counts the pixels lowered in this move; more than 200 plays the dust effect
                    // and sound at the hit point.
                    int passCount = 0;
                    // Only alpha is lowered, by 0.3 per pass, because the colour channels of the
                    // step are zero.
                    Color dustStep = new Color(0, 0, 0, 0.3f);
                    for (int x1 = xMin; x1 < xMax; x1++)
                    {
                        for (int y1 = yMin; y1 < yMax; y1++)
                        {
                            if (PointToSegDist(x1, y1,
                                (int)crossPoint.x, (int)crossPoint.y, (int)lastUV.x, (int)lastUV.y) < BrushBlock)
                            {
                                try
                                {
                                    Color c = mHorseDust.GetPixel(x1, y1);
                                    if (c.a > 0.001f)
                                    {

                                        passCount++;
                                        pointCount++;
                                        mHorseDust.SetPixel(x1, y1, c - dustStep);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    if (passCount > 200 && !mTrayContainer[(int)mCurState].mIsFinish)
                    {
                        PlayEffect("dust", hits[i].point);
                        Common.PlaySoundEffect("Particles:dust");
                    }
                }
                lastUV = crossPoint;
                // The edited pixels are uploaded to the GPU once per hit, after the whole segment
                // has been painted.
                mHorseDust.Apply();
                // For a 512 by 512 texture (262,144 pixels), the turn comes after about 78,643
                // decrements with AreaRate.x at 0.3.
                if (!IsDustTurned && (pointCount / (mHorseDust.width * mHorseDust.height)) >= AreaRate.x)
                {
                    IsDustTurned = true;
                    lastUV = Vector2.zero;
                    TurnHorse(true);
                    sender.GoBack(true);
                }
            }
        }
        // The finish test is outside the hit loop and uses AreaRate.y, by default 0.6 of the pixel
        // total.
        if ((pointCount / (mHorseDust.width * mHorseDust.height)) >= AreaRate.y && !mTrayContainer[(int)mCurState].mIsFinish)
        {
            mTrayContainer[(int)mCurState].mIsFinish = true;
            // Over three seconds the dirty skin layer fades out by tweening _Lerp through the
            // SkinLerp setter.
            DOTween.To(() => SkinLerp, (lerp) => { SkinLerp = lerp; }, 0, 3f);
            Finish();
        }
        return false;
    }

    protected bool OnDustTouchEnd(DragObject sender)
    {
        hasBeingDragOut = false;
        lastUV = Vector2.zero;
        return false;
    }

    protected bool OnDustTouchBegin(DragObject sender)
    {
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        SetBrushShakeEnable(sender.gameObject, false, 2f);
        CloseEyes();
        return false;
    }

    protected void SetPlayedSound()
    {
        // Invoked 0.5 s after the foam sound, so that sound plays at most once per half second
        // while brushing.
        hasPlayedSound = false;
    }

    protected bool OnBubbleGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            // On finish, "_Water" switches to the wet texture and "_Lerp" goes to 0 before the
            // Water step, whose moving handler raises "_Lerp" again.
            mHorseSkinMaterial.SetTexture("_Water", Resources.Load<Texture>("Entities/Character/Texture/Horse_d_water"));
            mHorseSkinMaterial.SetFloat("_Lerp", 0.0f);
            sender.RemoveEventFocus();
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
        }
        else
        {
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
            SetBrushShakeEnable(sender.gameObject, true, 2f);
        }
        return false;
    }

    bool hasPlayedSound;
    bool hasBeingDragOut;
    /// <summary>
    /// x is the dust ratio at which the horse turns and y the ratio that finishes the Dust step.
    /// </summary>
    public Vector2 AreaRate = new Vector2(0.3f, 0.6f);
    public Vector3 ToolsOffset;

    protected bool OnBubbleMoving(DragObject sender, Vector2 delta)
    {
        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        // Read before spawning, so every piece made in this move is tagged by the horse's facing
        // at this moment.
        float horseRotateY = mHorse.transform.localEulerAngles.y;
        Vector3 ColliderPos = WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "ColliderPos").transform.position;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(ColliderPos));
        bool canShowBubble = false;
        Vector3 bubblePos = Vector3.zero;
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            MeshCollider meshCollider = hits[i].collider as MeshCollider;
            if (meshCollider != null && meshCollider.name == "Horse")
            {
                // Foam is only placed where the ray meets the horse between world heights 0.95 and
                // 2.
                if (hits[i].point.y > 0.95f && hits[i].point.y < 2f)
                {
                    canShowBubble = true;
                    bubblePos = hits[i].point;
                    break;
                }
            }
            else if (hits[i].collider.name == "bubble")
            {
                P003Bubble bubbleNode = hits[i].transform.GetComponent<P003Bubble>();
                if (bubbleNode)
                {
                    // Around a facing of 235, hitting a piece with IsLeft false ends the scan;
                    // around 125, a piece with IsLeft true ends it; at any other facing, any piece
                    // ends it. RaycastAll returns hits in no set order, so a horse hit may or may
                    // not have been found first.
                    if (horseRotateY < 330 && horseRotateY > 210)
                    {
                        if (!bubbleNode.IsLeft)
                        {
                            break;
                        }
                    }
                    else if (horseRotateY < 150 && horseRotateY > 30)
                    {
                        if (bubbleNode.IsLeft)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        // BubbleCount above 400 stops spawning. Each piece scales to a random size between
        // BubbleMinScale and BubbleMaxScale over 0.2 s, and its y scale is added to BubbleCount.
        if (canShowBubble && BubbleCount < 400)
        {
            if (!hasPlayedSound)
            {
                hasPlayedSound = true;
                Invoke("SetPlayedSound", 0.5f);
                Common.PlaySoundEffect("P003:007");
            }
            for (int i = 0; i < TempBubbles.Length; i++)
            {
                // The int Random.Range(1, 4) picks one of the prefabs cream_01 to cream_03.
                GameObject go = WJUtils.InstantiatePrefab("Entities/Items/Prefab/cream_0" + UnityEngine.Random.Range(1, 4), mBubbleRoot.gameObject, true);
                go.name = "bubble";
                if (i == 0)
                {
                    go.transform.position = bubblePos;
                }
                else
                {
                    go.transform.position = bubblePos + new Vector3(UnityEngine.Random.Range(0f, 0.1f), UnityEngine.Random.Range(0f, 0.1f), UnityEngine.Random.Range(0f, 0.1f));
                }
                go.transform.localScale = Vector3.one;
                TempBubbles[i] = go;
                Vector3 scale = Vector3.one * UnityEngine.Random.Range(BubbleMinScale, BubbleMaxScale);
                go.transform.DOScale(scale, 0.2f);
                go.AddComponent<P003Bubble>().IsLeft = (horseRotateY < 180);
                BubbleCount += scale.y;
            }
            for (int i = 0; i < TempBubbles.Length; i++)
            {
                // Each mirrored piece takes the first piece's local position with x negated under
                // mBubbleRoot, so foam appears on both flanks, and its IsLeft is the opposite.
                Vector3 localPos = TempBubbles[i].transform.localPosition;
                localPos = new Vector3(-localPos.x, localPos.y, localPos.z);
                GameObject go = WJUtils.InstantiatePrefab("Entities/Items/Prefab/cream_0" + UnityEngine.Random.Range(1, 4), mBubbleRoot.gameObject, true);
                go.name = "bubble";
                go.transform.localPosition = localPos;
                go.transform.localScale = Vector3.one;
                Vector3 scale = Vector3.one * UnityEngine.Random.Range(BubbleMinScale, BubbleMaxScale);
                go.transform.DOScale(scale, 0.2f);
                go.AddComponent<P003Bubble>().IsLeft = !(horseRotateY < 180);
                BubbleCount += scale.y;
            }
        }
        // With scales of 0.5 to 1, each spawning move adds 1 to 2 with one piece per side, so the
        // step finishes after roughly 75 to 150 such moves.
        if (BubbleCount >= BubbleMaxNum && !mTrayContainer[(int)mCurState].mIsFinish)
        {
            mTrayContainer[(int)mCurState].mIsFinish = true;
            Finish();
        }
        return false;
    }

    protected bool OnBubbleTouchEnd(DragObject sender)
    {
        hasBeingDragOut = false;
        return false;
    }

    protected bool OnBubbleTouchBegin(DragObject sender)
    {
        CloseEyes();
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        SetBrushShakeEnable(sender.gameObject, false, 2f);
        return false;
    }

    protected bool OnWaterGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            sender.RemoveEventFocus();
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
        }
        else
        {
            // Unlike the brush steps, the can does not shake while waiting.
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
        }
        return false;
    }

    protected bool OnWaterMoving(DragObject sender, Vector2 delta)
    {
        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        Vector3 senderScreenPos = sender.transform.position;
        senderScreenPos = UICamera.mainCamera.WorldToScreenPoint(senderScreenPos);

        Vector3 eulerAngles = FaceToPoint(ReferWaterPos, senderScreenPos, new Vector2(-100, 100), new Vector2(-30, 30), new Vector2(0, 15), new Vector2(-45, 45));
        sender.transform.eulerAngles = eulerAngles;

        Vector3 ColliderPos = WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "ColliderPos").transform.position;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(ColliderPos));
        Vector3 bubblePos = Vector3.zero;
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.name == "Horse")
            {
                // A hit more than 2.1 above the horse's origin starts the head shake unless it is
                // already playing; ShakeHead is subscribed to return to idle afterwards.
                if (hits[i].point.y > mHorse.transform.position.y + 2.1f && !mHorse.OldAnimatorEntity.IsPlaying("aniShake", 0))
                {
                    mHorse.OldAnimatorEntity.PlayAnimation("aniShake", 0.1f, 1, 1f, true, 0);
                    mHorse.OldAnimatorEntity.OnAnimationCompleted += ShakeHead;
                }
            }
            if (hits[i].collider.name == "bubble")
            {
                // Only the first foam piece found is handled; the spray effect from
                // ParticleContainer is moved there, which is a different object from the can's own
                // "water" particle.
                WaterColliderTF.position = hits[i].point;
                bubblePos = hits[i].point;
                if (ParticleDic.ContainsKey("water"))
                {
                    ParticleDic["water"].transform.position = bubblePos;
                    ParticleDic["water"].Play();
                    Common.PlaySoundEffect("Particles:water");
                }
                break;
            }
        }
        // As pieces leave mBubbleRoot, the value rises toward 1, and it is clamped to 0..1. For
        // BubbleCount 150 and 200 pieces left it is (150 - 100) / 150 ≈ 0.33.
        float foamAlpha = (BubbleCount - mBubbleRoot.transform.childCount * BubbleMinScale) / BubbleCount;
        foamAlpha = Mathf.Clamp(foamAlpha, 0f, 1f);
        mHorseSkinMaterial.SetFloat("_Lerp", foamAlpha);
        // The step finishes when mBubbleRoot has no children, and gift-bubble spawning stops with
        // it.
        if (mBubbleRoot.transform.childCount == 0 && !mTrayContainer[(int)mCurState].mIsFinish)
        {
            mTrayContainer[(int)mCurState].mIsFinish = true;
            CancelInvoke("InitGiftBubble");
            Finish();
        }
        return false;
    }

    protected bool OnWaterTouchEnd(DragObject sender)
    {
        // Stops the can's own spray, not the "water" entry in ParticleDic.
        ParticleSystem WaterParticle = WJUtils.FindGameObjectByName(sender.gameObject, "water").GetComponent<ParticleSystem>();
        WaterParticle.Stop();
        Common.StopSoundEffect("Particles:water");
        hasBeingDragOut = false;
        return false;
    }

    protected bool OnWaterTouchBegin(DragObject sender)
    {
        CloseEyes();
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        ParticleSystem WaterParticle = WJUtils.FindGameObjectByName(sender.gameObject, "water").GetComponent<ParticleSystem>();
        WaterParticle.Play();
        Common.PlaySoundEffect("Particles:water");
        return false;
    }

    protected bool OnWipeGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            sender.RemoveEventFocus();
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
        }
        else
        {
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
            // The hair dryer model's first child is set back to a yaw of -40 as its rest pose.
            mTrayContainer[(int)mCurState].GetComponentInChildren<DragObject>().transform.FindChild("Model").GetChild(0).eulerAngles = new Vector3(0, -40, 0);
        }
        return false;
    }

    protected bool OnWipeMoving(DragObject sender, Vector2 delta)
    {

        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        Vector3 senderScreenPos = sender.transform.position;
        senderScreenPos = UICamera.mainCamera.WorldToScreenPoint(senderScreenPos);

        Vector3 eulerAngles = FaceToPoint(ReferWaterPos, senderScreenPos, new Vector2(-100, 100), new Vector2(-30, 30), new Vector2(0, 15), new Vector2(-45, 45));
        sender.transform.FindChild("Model").GetChild(0).eulerAngles = eulerAngles;
        
        // Every move event lowers "_Lerp" by 0.005 wherever the dryer is, with no raycast. From 1,
        // it falls below 0.1 after about 181 moves, and is then set to exactly 0.
        float wetLerp = mHorseSkinMaterial.GetFloat("_Lerp") - 0.005f;
        wetLerp = Mathf.Clamp(wetLerp, 0f, 1f);
        mHorseSkinMaterial.SetFloat("_Lerp", wetLerp);
        if (mHorseSkinMaterial.GetFloat("_Lerp") < 0.1f && !mTrayContainer[(int)mCurState].mIsFinish)
        {
            mHorseSkinMaterial.SetFloat("_Lerp", 0f);
            mTrayContainer[(int)mCurState].mIsFinish = true;
            Finish();
        }
        return false;
    }

    protected bool OnWipeTouchEnd(DragObject sender)
    {
        // Stops the blower effect and its sound, which OnWipeTouchBegin started.
        ParticleDic["blower"].Stop();
        Common.StopSoundEffect("P003:009");
        hasBeingDragOut = false;
        return false;
    }

    protected bool OnWipeTouchBegin(DragObject sender)
    {
        CloseEyes();
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        ParticleDic["blower"].Play();
        Common.PlaySoundEffect("P003:009");
        return false;
    }

    protected bool OnPerfumeGoback(DragObject sender)
    {
        OpenEyes();
        if (mTrayContainer[(int)mCurState].mIsFinish)
        {
            sender.RemoveEventFocus();
            sender.GetComponent<Collider>().enabled = false;
            Invoke("ChangeNextState", 0.5f);
            // As the last step, its tray collider and finger hint are switched off here, since
            // ChangeNextState only moves the tray out.
            mTrayContainer[(int)mCurState].SetColliderEnable(false);
            mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        }
        else
        {
            mTrayContainer[(int)mCurState].SetFingerTipEnable(true, 3f);
            mTrayContainer[(int)mCurState].GetComponentInChildren<DragObject>().transform.FindChild("Model").GetChild(0).eulerAngles = new Vector3(0, -40, 0);
        }
        return false;
    }

    protected bool OnPerfumeMoving(DragObject sender, Vector2 delta)
    {

        if (!hasBeingDragOut)
        {
            hasBeingDragOut = true;
            Vector3 currentPos = sender.GetRealPos() + ToolsOffset;
            sender.SetRealPos(currentPos);
        }

        Vector3 senderScreenPos = sender.transform.position;
        senderScreenPos = UICamera.mainCamera.WorldToScreenPoint(senderScreenPos);

        Vector3 eulerAngles = FaceToPoint(ReferWaterPos, senderScreenPos, new Vector2(-100, 100), new Vector2(-30, 30), new Vector2(0, 15), new Vector2(-45, 45));
        sender.transform.FindChild("Model").GetChild(0).eulerAngles = eulerAngles;

        Vector3 ColliderPos = WJUtils.FindGameObjectByNameInAllChildren(sender.gameObject, "ColliderPos").transform.position;
        Ray ray = Camera.main.ScreenPointToRay(UICamera.mainCamera.WorldToScreenPoint(ColliderPos));
        bool playEffect = false;
        RaycastHit[] hits = Physics.RaycastAll(ray);
        for (int i = 0; i < hits.Length; i++)
        {
            // Spraying is on only while the ray hits an object named "Horse"; one hit is enough.
            if (hits[i].collider.name == "Horse")
            {
                playEffect = true;
                break;
            }
        }
        if (playEffect)
        {
            PerfumeAni.Play("perfume");
            PerfumeAni.wrapMode = WrapMode.Loop;
            sender.GetComponentInChildren<ParticleSystem>().Play();
            // The sound is started only when it is not already playing, so it does not restart on
            // every move.
            if (!Common.IsPlaySoundEffect("Particles:perfume"))
            {
                Common.PlaySoundEffect("Particles:perfume");
            }
        }
        else
        {
            PerfumeAni.Stop();
            PerfumeAni.clip = null;
            sender.GetComponentInChildren<ParticleSystem>().Stop();
            Common.StopSoundEffect("Particles:perfume");
        }

        if (!mTrayContainer[(int)mCurState].mIsFinish)
        {
            // P003Perfume is told each move whether spraying is on, and its OnPerfumeFinish event
            // completes the step.
            sender.GetComponent<P003Perfume>().SetPerfumeEnable(playEffect);
        }
        return false;
    }

    protected bool OnPerfumeTouchEnd(DragObject sender)
    {
        // Releasing the tool turns off spraying, its animation, particles and sound, whatever the
        // ray hit last.
        sender.GetComponent<P003Perfume>().SetPerfumeEnable(false);
        PerfumeAni.Stop();
        PerfumeAni.clip = null;
        sender.GetComponentInChildren<ParticleSystem>().Stop();
        Common.StopSoundEffect("Particles:perfume");
        hasBeingDragOut = false;
        return false;
    }

    protected bool OnPerfumeTouchBegin(DragObject sender)
    {
        CloseEyes();
        mTrayContainer[(int)mCurState].SetFingerTipEnable(false, 5f);
        return false;
    }

    protected void OnPerfumeFinish(P003Perfume perfume)
    {
        // Reached through the OnPerfumeFinish event subscribed in Initialize.
        mTrayContainer[(int)mCurState].mIsFinish = true;
        Finish();
    }
    #endregion
}
