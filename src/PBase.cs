/*
 * Base class for each scene's page controller. Awake and Start run a fixed sequence: frame rate,
 * proxy registration, tween setup, store and reward event hooks, a full-screen touch mask, then
 * the virtual SuperAwake and SuperStart. Each of these stages is forwarded to the registered
 * PBaseProxy objects. A 0.1-second poll waits for LoadingScene to finish, then drops the touch
 * mask and calls OnLoaded once. The class also provides scene changes, ad placement, the snapshot
 * flow, menus, Escape handling and camera moves, with GetPageNum steering Escape navigation and ad
 * visibility.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using DG.Tweening;

public abstract class PBase : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the page that woke most recently.
    /// </summary>
    public static PBase Instance { get; private set; }

    protected Snapshot mSnapshot;
    protected GameObject mSnapshotWaterMark;
    protected UIPanel mEventMask;

    protected GameObject mGameMenu;
    protected GameObject mPopupMenu;

    protected Texture2D captureTex;

    protected UIAnchor mAdsReferenceAnchor;
    /// <summary>
    /// Chooses which screen-edge anchor AutoInitTopAnchor watches and which side Common.ShowAds
    /// uses. A subclass must change it before SuperAwake for it to take effect.
    /// </summary>
    protected Common.AdsPosition mAdPos = Common.AdsPosition.Bottom;

    protected abstract PageNumber GetPageNum();

    /// <summary>
    /// Keyed by the name given to AddProxy; each value is a component on its own child GameObject.
    /// </summary>
    protected Dictionary<string, PBaseProxy> mPBaseProxies = new Dictionary<string, PBaseProxy>();

    void Awake()
    {
        Instance = this;

        Application.targetFrameRate = 60;

        if (GameObject.Find("FPS Counter") && !Camera.main.gameObject.GetComponent<GUILayer>())
        {
            Camera.main.gameObject.AddComponent<GUILayer>();
        }

        // Runs before SuperAwake, so proxies added by a subclass override receive every
        // notification below.
        OnNotifyAddProxy();

        HOTween.Init(true, true, false);

        // Keeps polling every 0.1 seconds until LoadingScene.IsLoading turns false; see
        // OnIsLoadingCheck.
        InvokeRepeating("OnIsLoadingCheck", 0.1f, 0.1f);

        WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFree;
        Store.OnStorePurchasedCallback += OnNotityPurchased;
        Store.OnHide += OnNotityStoreClose;

        // The mask starts active and blocks all touches until loading ends. CloseTheMultiTouch
        // turns off multi-touch on every UICamera that exists at this point.
        AutoInitEventMask();
        CloseTheMultiTouch();

        // Subclass setup runs after the mask exists, and each proxy is notified afterwards.
        SuperAwake();

        foreach (var item in mPBaseProxies)
        {
            item.Value.OnNotifySuperAwake();
        }
    }

    void Start()
    {
        // The subclass starts first, and proxies hear about it only after that.
        SuperStart();
        GameObject uiRoot = GameObject.Find("UI Root");
        if (uiRoot)
        {
            uiRoot.transform.localPosition = new Vector3(90, 90, 0);
        }

        foreach (var item in mPBaseProxies)
        {
            item.Value.OnNotifySuperStart();
        }
    }

    protected virtual void SuperAwake()
    {
        // Each AutoInit call destroys a previous instance before creating a new one, so calling
        // them again does not duplicate the UI.
        AutoInitSnapShot();
        AutoInitSnapShotWatermark();
        AutoInitTopAnchor();
    }

    protected virtual void SuperStart()
    {
        // ShowAds does nothing on MainPage and TitleVideo.
        ShowAds();

        UICamera.mainCamera.nearClipPlane = 0.0f;
        UICamera.mainCamera.farClipPlane = 10.0f;
        UICamera.mainCamera.transform.localPosition = new Vector3(0, 0, -800);
    }

    protected virtual void OnLoaded()
    {
        mSnapshot.transform.localPosition = new Vector3(0, 0, 0);
    }

    protected virtual void SuperDestroy()
    {

    }

    void OnDestroy()
    {
        // Subclass cleanup runs first. Then the handlers added in Awake are removed, so the Store
        // and WJUtils events stop calling this page.
        SuperDestroy();

        Store.OnStorePurchasedCallback -= OnNotityPurchased;
        WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFree;
        Store.OnHide -= OnNotityStoreClose;

        // These calls are global, so every HOTween and DOTween tween is killed, not just this
        // page's.
        HOTween.Kill();
        DOTween.KillAll(false);
        WJSound2D.StopAllEffect();
    }

    void LateUpdate()
    {
        // Escape is ignored while a scene is loading. MainPage hands off to
        // WJUtils.CallAction_Void. TitleVideo and Main go back to MainPage. P001 to P007 go back
        // to Main, and any other page does nothing.
        if (Input.GetKeyUp(KeyCode.Escape) && !LoadingScene.IsLoading)
        {
            switch (GetPageNum())
            {
                case PageNumber.MainPage:
                    WJUtils.CallAction_Void(16, string.Empty);
                    break;
                case PageNumber.TitleVideo:
                case PageNumber.Main:
                    GotoScene(PageNumber.MainPage.ToString());
                    break;
                case PageNumber.P001:
                case PageNumber.P002:
                case PageNumber.P003:
                case PageNumber.P004:
                case PageNumber.P005:
                case PageNumber.P006:
                case PageNumber.P007:
                    GotoScene(PageNumber.Main.ToString());
                    break;
            }
        }
    }

    protected void AutoInitTopAnchor()
    {
        // Needs objects at these exact paths. The anchor's pixelOffset later tells OnCheckAdTimer
        // whether the layout has made room for the ad.
        mAdsReferenceAnchor = GameObject.Find(mAdPos == Common.AdsPosition.Top ? "UI Root/Screen_Top" : "UI Root/Screen_Bottom").GetComponent<UIAnchor>();
    }

    protected void AutoInitEventMask()
    {
        if (mEventMask != null) Destroy(mEventMask);

        // Depth 999 places the mask above panels with lower depth, and the 9999-by-9999 collider
        // catches taps anywhere on screen. SetSceneTouchEnable toggles it by activating or hiding
        // this panel.
        mEventMask = NGUITools.AddChild<UIPanel>(GameObject.Find("UI Root"));
        mEventMask.name = "Event Mask";
        mEventMask.depth = 999;
        mEventMask.gameObject.SetActive(true);

        UIWidget mask = NGUITools.AddChild<UIWidget>(mEventMask.gameObject);
        mask.gameObject.AddComponent<BoxCollider>().size = new Vector3(9999, 9999);
    }

    protected virtual void AutoInitSnapShot()
    {
        if (mSnapshot != null) Destroy(mSnapshot.gameObject);
        GameObject snapshot = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/Prefabs/Base/Snapshot") as GameObject);
        snapshot.name = "Snapshot";
        mSnapshot = snapshot.GetComponent<Snapshot>();
        mSnapshot.OnClickClose += OnSnapshotClickClose;
    }

    protected virtual void AutoInitSnapShotWatermark()
    {
        if (mSnapshotWaterMark != null) Destroy(mSnapshotWaterMark.gameObject);
        string prefabName = "UI/Prefabs/Base/SnapshotWaterMark";
        mSnapshotWaterMark = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load(prefabName) as GameObject);
        mSnapshotWaterMark.name = "SnapshotWaterMark";
        mSnapshotWaterMark.SetActive(false);
    }

    protected void OnIsLoadingCheck()
    {
        // Once loading ends, the mask is hidden and the poll is cancelled, so OnLoaded and the
        // proxy notifications run once per page.
        if (!LoadingScene.IsLoading)
        {
            if (mEventMask) mEventMask.gameObject.SetActive(false);
            CancelInvoke("OnIsLoadingCheck");
            OnLoaded();

            foreach (var item in mPBaseProxies)
            {
                item.Value.OnNotifyLoaded();
            }
        }
    }

    protected void AdsUpdate()
    {
        string[] anchorGoPaths = new string[3]; 
        anchorGoPaths[0] = "Screen_Bottom";
        anchorGoPaths[1] = "Screen_BottomRight";
        anchorGoPaths[2] = "Screen_BottomLeft";
        Common.SetUIAnchorOffsetByAds(anchorGoPaths);
    }

    protected void OnCheckAdTimer()
    {
        // The layout counts as off when an ad is visible but the anchor has not moved by the ad's
        // full height, or when no ad is visible but the anchor is still displaced, with one pixel
        // of slack. Example for a bottom ad of height 100: offset 0 gives 0 < 99, so AdsUpdate
        // starts. Once the offset reaches 100, neither clause holds and AdsUpdate is cancelled.
        // For a top ad the expected offset is minus the height.
        float curAnchorOffsetY = mAdsReferenceAnchor.pixelOffset.y;
        bool isOffsetOff = false;
        if (mAdPos == Common.AdsPosition.Top)
        {
            isOffsetOff = (curAnchorOffsetY > -Common.GetAdsRealSize().y + 1 && Common.IsAdsReallyVisible()) ||
            (curAnchorOffsetY < -1 && !Common.IsAdsReallyVisible());
        }
        else
        {
            isOffsetOff = (curAnchorOffsetY < Common.GetAdsRealSize().y - 1 && Common.IsAdsReallyVisible()) ||
            (curAnchorOffsetY > 1 && !Common.IsAdsReallyVisible());
        }

        if (isOffsetOff)
        {
            // The IsInvoking guard keeps a second repeating AdsUpdate from stacking up while the
            // 0.25-second check keeps firing.
            if (!IsInvoking("AdsUpdate"))
            {
                InvokeRepeating("AdsUpdate", 0.03f, 0.03f);
            }
        }
        else
        {
            if (IsInvoking("AdsUpdate"))
            {
                CancelInvoke("AdsUpdate");
            }
        }
    }

    protected virtual void OnNotifyAddProxy()
    {

    }

    /// <summary>
    /// Hides ads and the AdsMask object if present, and blocks touches. Because the capture happens
    /// between Before and After, none of these appear in the screenshot.
    /// </summary>
    protected virtual void OnNotifySnapshotBefore()
    {
        HideAds();

        GameObject adsMask = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "AdsMask");
        if (adsMask != null)
        {
            adsMask.SetActive(false);
        }

        SetSceneTouchEnable(false);
    }

    /// <summary>
    /// Restores AdsMask and touch but not the ads; those come back in OnNotifySnapshotClose.
    /// </summary>
    protected virtual void OnNotifySnapshotAfter()
    {
        GameObject adsMask = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "AdsMask");
        if (adsMask != null)
        {
            adsMask.SetActive(true);
        }

        SetSceneTouchEnable(true);
    }

    protected virtual void OnNotifySnapshotClose()
    {
        // Runs when the snapshot viewer is closed: it frees the last screenshot and re-shows ads
        // at their last position.
        WJUtils.ReleaseLastScreenshot();

        Common.ShowAdsLastPos();

        Common.ShowChartBoost(false, WJUtils.ChartboostLocation.Default);
    }

    protected virtual void OnNotityPurchased()
    {
    }

    protected virtual void OnNotityStoreClose()
    {
    }

    protected virtual void OnNotityGetFree(string getFreeLockKey, int rewarded)
    {
    }

    protected void OnClickTakePhoto()
    {
        // Restarting the 0.15-second timer turns rapid taps into one capture. Touches stay blocked
        // until DoSnapshot re-enables them.
        CancelInvoke("DoSnapshot");
        Invoke("DoSnapshot", 0.15f);
        SetSceneTouchEnable(false);
    }

    protected void OnSnapshotClickClose()
    {
        OnNotifySnapshotClose();
    }

    public string QueryCurrentPage()
    {
        return GetPageNum().ToString();
    }

    protected virtual void CreateGameMenu(string prefabName)
    {
        if (mGameMenu != null)
        {
            // Any existing menu is replaced.
            Destroy(mGameMenu);
        }
        mGameMenu = NGUITools.AddChild(GameObject.Find("UI Root/Screen_TopLeft"), Resources.Load(prefabName) as GameObject);
        mGameMenu.name = "GameMenu";

        // The prefab must contain children named Goback and Photo. OnClickGoback is looked up by
        // name on this page, and PBase itself does not declare it.
        WJUtils.FindGameObjectByName(mGameMenu, "Goback").GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickGoback"));

        WJUtils.FindGameObjectByName(mGameMenu, "Photo").GetComponent<UIButton>().onClick.Add(new EventDelegate(this, "OnClickTakePhoto"));
    }

    protected virtual void CreatePopupMenu()
    {
        if (mPopupMenu != null) Destroy(mPopupMenu);
        mPopupMenu = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/Base/Prefabs/PopupMenu") as GameObject);
        mPopupMenu.name = "PopupMenu";

        // The popup's photo button captures immediately through DoSnapshot, without the delay that
        // OnClickTakePhoto uses.
        mPopupMenu.GetComponent<PopupMenu>().OnClickTakePhoto += DoSnapshot;
        mPopupMenu.GetComponent<PopupMenu>().OnClickGoHome += ClickGoHome;

        // The more-games sprite comes from the strings table, as on the home page.
        string moreGameName = StringsTemplate.Tem(new object[]{"MoreGame"}).text;
        UIButton moreBtn = WJUtils.FindGameObjectByNameInAllChildren(mPopupMenu, "but_mgame").GetComponent<UIButton>();
        UISprite moreSpr = WJUtils.FindGameObjectByName(moreBtn.gameObject, "but_mgame").GetComponent<UISprite>();
        moreSpr.spriteName = moreGameName;
        moreBtn.normalSprite = moreGameName;
    }

    protected virtual void DoSnapshot()
    {
        // Order matters: ads and AdsMask are hidden and touches blocked before the capture, then
        // AdsMask and touch are restored after the snapshot is displayed.
        OnNotifySnapshotBefore();

        WJSound2D.PlayEffectOneShot("camera", 1f);
        string iconName = "[Multi-Language Textures]/" + StringsTemplate.Tem(new object[]{"appIcon"}).text;
        // The watermark icon path is built from the strings-table appIcon entry under the
        // multi-language textures folder.
        captureTex = WJUtils.CaptureScreenWithWaterMark3D(iconName, false, -1);
        LBSnapshot.Current.ShowSnapshot(captureTex);
        OnNotifySnapshotAfter();

        WJUtils.UmengEvent("useCamera");
    }

    protected virtual void ClickGoHome()
    {
        GotoScene(PageNumber.MainPage.ToString());
    }

    protected void ShowAds()
    {
        if (GetPageNum() != PageNumber.MainPage && GetPageNum() != PageNumber.TitleVideo)
        {
            Common.ShowAds(mAdPos);
            InvokeRepeating("OnCheckAdTimer", 0.1f, 0.25f);
        }
    }

    protected void HideAds()
    {
        WJUtils.HideAds();
    }

    protected void OpenTheMultiTouch()
    {
        UICamera[] uicams = FindObjectsOfType<UICamera>();
        for (int i = 0; i < uicams.Length; i++)
        {
            uicams[i].allowMultiTouch = true;
        }
    }

    protected void CloseTheMultiTouch()
    {
        UICamera[] uicams = FindObjectsOfType<UICamera>();
        for (int i = 0; i < uicams.Length; i++)
        {
            uicams[i].allowMultiTouch = false;
        }
    }

    protected void AddProxy<T>(string name) where T : PBaseProxy
    {
        if (!mPBaseProxies.ContainsKey(name))
        {
            // A duplicate name is ignored, so the first proxy is kept. The proxy lives on a new
            // child GameObject, which RemoveProxy and ClearProxies destroy as a whole.
            GameObject go = new GameObject("_" + name + "_Proxy");
            T proxy = go.AddComponent<T>();
            proxy.transform.parent = transform;
            proxy.Host = this;
            mPBaseProxies.Add(name, proxy);
        }
    }

    protected void RemoveProxy(string name)
    {
        if (mPBaseProxies.ContainsKey(name))
        {
            Destroy(mPBaseProxies[name].gameObject);
            mPBaseProxies.Remove(name);
        }
    }

    protected void ClearProxies()
    {
        foreach (var item in mPBaseProxies)
        {
            Destroy(item.Value.gameObject);
        }
        mPBaseProxies.Clear();
    }

    /// <summary>
    /// 移动摄像机
    /// </summary>
    public void MoveCamera(GameObject dest, float duration, TweenCallback callback = null, Ease ease = Ease.Linear)
    {
        // Killing existing tweens on the camera transform stops an earlier move from fighting this
        // one. The callback is attached only to the rotation tween, which has the same duration
        // and ease as the move.
        DOTween.Kill(Camera.main.transform, false);
        Camera.main.transform.DOMove(dest.transform.position, duration).SetEase(ease);
        Camera.main.transform.DORotateQuaternion(dest.transform.rotation, duration).SetEase(ease).OnComplete(callback);
    }

    public void GotoScene(string sceneName, string loadingSceneName = "LoadingScene")
    {
        HideAds();
        // Ads are hidden and touches blocked; nothing in this class re-enables touch after this
        // call.
        LoadingScene.GotoScene(sceneName, loadingSceneName, 0.5f);
        SetSceneTouchEnable(false);
    }

    public void SetSceneTouchEnable(bool enable)
    {
        // Passing true hides the mask; passing false shows it, so its collider swallows every tap.
        mEventMask.gameObject.SetActive(!enable);
    }
}
