/*
 * Builds the home screen on top of PBase. During SuperAwake it wires the HUD buttons, shows the
 * current mute state, and sets up the two characters and the title animation chosen through the
 * strings table. SuperStart then starts the home music. Each button handler either opens a dialog
 * or loads another scene through GotoScene. The store button is removed once
 * Common.IsInAppPurchased reports true, either at startup or from the purchase callback, and that
 * callback is unsubscribed in SuperDestroy.
 */
using UnityEngine;

public class MainPage : PBase
{
    protected UISprite mSoundSpr;
    protected UIButton mSoundBtn;
    protected bool mIsPlayVideo = false;

    protected SkeletonAnimation mHomepageSkeleton;

    /// <summary>
    /// PBase's Awake has already created the event mask by the time this runs. base.SuperAwake must
    /// come first because it builds the snapshot, the watermark and the ad anchor. InitHudEvents
    /// has to run before ResetSoundDisplay, because it is what fills mSoundBtn and mSoundSpr.
    /// </summary>
    protected override void SuperAwake()
    {
        base.SuperAwake();
        InitHudEvents();
        ResetSoundDisplay();
        InitCharacter();
    }

    protected override void SuperStart()
    {
        base.SuperStart();

        // base.SuperStart shows no ads here, because ShowAds skips MainPage, so this page only
        // adds its home background music.
        WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:Homepage"}).Name, 1f);
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
        WJSound2D.StopAllEffect();
        // Matches the subscription made in InitHudEvents when the store was not yet purchased;
        // removing a handler that was never added leaves a C# event unchanged.
        Store.OnStorePurchasedCallback -= OnStoreCallback;
    }

    protected override PageNumber GetPageNum()
    {
        return PageNumber.MainPage;
    }

    #region my fun
    protected void InitHudEvents()
    {
        // All buttons are found by child name under UI Root, and their handlers are attached by
        // method name through EventDelegate, so the OnClick method names below must keep matching
        // these strings.
        GameObject uiroot = GameObject.Find("UI Root");

        UIButton uibutton;
        //Forparent
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "ForParents");
        // The sprite name comes from the strings table, so the artwork can differ by language.
        // Both normalSprite and the UISprite are set, so the new image shows at once and is kept
        // when the button changes state.
        uibutton.normalSprite = StringsTemplate.Tem(new object[]{"ForParents"}).text;
        uibutton.GetComponent<UISprite>().spriteName = StringsTemplate.Tem(new object[]{"ForParents"}).text;
        uibutton.onClick.Add(new EventDelegate(this, "OnClickForparents"));
        //sound
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "Sound");
        uibutton.onClick.Add(new EventDelegate(this, "OnClickSound"));
        //store
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "Store");
        // If the purchase is already recorded, the store button is destroyed. Otherwise it stays,
        // and OnStoreCallback is subscribed so the button can disappear after a later purchase.
        if (Common.IsInAppPurchased())
        {
            Destroy(uibutton.gameObject);
        }
        else
        {
            uibutton.onClick.Add(new EventDelegate(this, "OnClickStore"));
            Store.OnStorePurchasedCallback += OnStoreCallback;
        }
        //info
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "Info");
        uibutton.onClick.Add(new EventDelegate(this, "OnClickInfo"));
        //morgame
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "MoreGame");
        uibutton.normalSprite = StringsTemplate.Tem(new object[]{"MoreGame"}).text;
        uibutton.GetComponent<UISprite>().spriteName = StringsTemplate.Tem(new object[]{"MoreGame"}).text;
        uibutton.onClick.Add(new EventDelegate(this, "OnClickMoreGame"));

        // Cached for ResetSoundDisplay; both components sit on the same Sound object that got the
        // click handler above.
        mSoundSpr = WJUtils.FindComponent<UISprite>(uiroot, "Sound");
        mSoundBtn = WJUtils.FindComponent<UIButton>(uiroot, "Sound");

        //play
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "Play");
        uibutton.onClick.Add(new EventDelegate(this, "OnClickPlay"));
        //Play title Video
        uibutton = WJUtils.FindComponent<UIButton>(uiroot, "TitleVideo");
        uibutton.onClick.Add(new EventDelegate(this, "OnClickTitleVideo"));
    }

    protected void ResetSoundDisplay()
    {
        // The button shows "but_mic_c" when muted and "but_mic_o" otherwise, and the UISprite is
        // copied from normalSprite so the two always agree.
        mSoundBtn.normalSprite = WJSound2D.Mute ? "but_mic_c" : "but_mic_o";
        mSoundSpr.spriteName = mSoundBtn.normalSprite;
    }

    protected void InitCharacter()
    {
        GameObject art = GameObject.Find("Art");

        GameObject go;
        // Each character gets its role component, and every SpringSkeleton under it is switched
        // off, so the home page starts with those spring effects disabled.
        go = WJUtils.FindGameObjectByNameInAllChildren(art, "princess");
        go.AddComponent<PrincessRole>();
        TORVILOR.SpringSkeleton[] springs = go.GetComponentsInChildren<TORVILOR.SpringSkeleton>();
        for (int i = 0; i < springs.Length; i++)
        {
            springs[i].SetEnable(false);
        }

        go = WJUtils.FindGameObjectByNameInAllChildren(art, "Horse");
        go.AddComponent<HorseRole>();
        springs = go.GetComponentsInChildren<TORVILOR.SpringSkeleton>();
        for (int i = 0; i < springs.Length; i++)
        {
            springs[i].SetEnable(false);
        }

        // title skeleton
        string homepagePath = "Spine/MainPage/" + StringsTemplate.Tem(new object[]{"HomepageTitle"}).text;
        // The prefab path ends in a strings-table entry, so the title art can vary by language.
        // The instance is parented under Art, then placed at a fixed world position and 0.8 scale.
        mHomepageSkeleton = WJUtils.InstantiatePrefab(homepagePath, art).GetComponent<SkeletonAnimation>();
        mHomepageSkeleton.transform.position = new Vector3(0f, 2.56f, 0f);
        mHomepageSkeleton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }
    #endregion

    protected void OnClickForparents()
    {
        WJUtils.ShowForParentDialog("20170908prh", "http://studio.example/for_parents.html");
    }

    protected void OnClickSound()
    {
        // Flips the global mute flag and redraws the icon, so the button keeps following
        // WJSound2D.Mute.
        WJSound2D.Mute = !WJSound2D.Mute;
        ResetSoundDisplay();
    }

    protected void OnClickInfo()
    {
        InfoDialog.ShowDialog();
    }

    protected void OnClickStore()
    {
        Store.ShowMainStore();
    }

    protected void OnClickMoreGame()
    {
        WJUtils.ShowMoreGameDialog("20170908prh", "market://search?q=examplestudio&c=apps");
    }

    protected void OnClickPlay()
    {
        // GotoScene also hides ads and blocks touches while the Main scene loads.
        GotoScene(PageNumber.Main.ToString(), "LoadingScene");
    }

    protected void OnClickTitleVideo()
    {
        // The flag is set before leaving for the TitleVideo scene.
        mIsPlayVideo = true;
        GotoScene(PageNumber.TitleVideo.ToString(), "LoadingScene");
    }

    protected void OnStoreCallback()
    {
        // Runs on every store purchase event, but removes the store button only once
        // Common.IsInAppPurchased reports true. It looks the button up by name again rather than
        // keeping a reference.
        if (Common.IsInAppPurchased())
        {
            GameObject uiroot = GameObject.Find("UI Root");

            UIButton uibutton;
            //store
            uibutton = WJUtils.FindComponent<UIButton>(uiroot, "Store");
            Destroy(uibutton.gameObject);
        }
    }
}
