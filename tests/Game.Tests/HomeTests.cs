// The home page, the store, the snapshot, the navigation, the ads and the language.
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    static string Sprite(string name)
    {
        // The sprite name of the UISprite on the first object with that name.
        return Host.Find(name).GetComponent<UISprite>().spriteName;
    }

    // The open store of that name (the main "Store" or the "MiniStore"), else null.
    static GameObject OpenStore(string name)
    {
        // FindObjectsOfType returns only active objects, so a closed store reads as null.
        Store store = System.Array.Find(Object.FindObjectsOfType<Store>(), s => s.name == name);
        return store != null ? store.gameObject : null;
    }

    static GameObject Item(string store, string item)
    {
        return WJUtils.FindGameObjectByNameInAllChildren(OpenStore(store), item);
    }

    /// <summary>
    /// The part counts as shown when its own activeSelf is true; an inactive parent above it is not
    /// checked.
    /// </summary>
    static bool Shown(string store, string item, string part)
    {
        return WJUtils.FindGameObjectByName(Item(store, item), part).activeSelf;
    }

    [Fact]
    public void HomePageButtons()
    {
        // Mute survives Engine.Reset, and on the next start the sound button shows the muted
        // sprite.
        Start("MainPage");
        Run("click Sound");
        Assert.True(WJSound2D.Mute);
        Engine.Reset();
        Start("MainPage");
        Assert.Equal("but_mic_c", Sprite("Sound"));
        Run("click ForParents", "click MoreGame", "click Info", "click ButtonFacebook", "click ButtonEmail",
            "click ButtonRate", "click ButtonConvert", "click ButtonClose");
        // Each button is checked only by its log line, and the gift code is refused.
        foreach (string s in new[] { "[parents] show", "[moregames] show", "[url] http", "[email] contact@", "[rating] prompt", "[giftcode] code refused" })
        {
            Assert.Contains(s, Output.ToString());
        }
        // None of these buttons buys anything or removes ads.
        Assert.False(Common.IsInAppPurchased() || WJUtils.IsAdsRemoved());
        Assert.Null(Host.Find("InfoDialog"));
        Run("click Store");
        Assert.NotNull(OpenStore("Store"));
        Run("click Close", "click TitleVideo", "wait 2");
        Assert.Equal("TitleVideo", Scene);
        // Escape skips the title video, and Play goes on to the map.
        Run("key Escape", "wait 2", "click Play", "wait 2");
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void StoreShowsItemsAndAnUnpaidPurchaseUnlocksNothing()
    {
        Start("MainPage");
        Run("click Store");
        // Every StoreType has an item named after it: price shown, not purchased, and the price
        // label reads "unknown".
        foreach (string name in System.Enum.GetNames(typeof(Store.StoreType)))
        {
            Assert.True(Shown("Store", name, "Price") && !Shown("Store", name, "Purchased"));
            Assert.Equal("unknown", WJUtils.FindComponent<UILabel>(Item("Store", name), "Price").text);
        }
        // Nothing is marked paid, so both purchases are logged as not paid, and no coins or
        // products are given.
        Run("click GetAll", "click Spa");
        Assert.Contains("[billing] purchase lb20170922prhgeteverything: not paid", Output.ToString());
        Assert.Equal(0, GameProgressData.Instance.GetCoins());
        Assert.False(Common.IsInAppPurchased() || Common.IsSpaPurchased());
        Run("click Close");
        Assert.Null(OpenStore("Store"));
        // A locked scene's lock panel or a locked item opens the mini store of its type.
        Store.ShowMiniStore(Store.StoreType.Spa);
        Run("wait 1");
        // The mini store's Spa item shows the Store_Beauty sprite.
        Assert.Equal("Store_Beauty", Item("MiniStore", "Spa").GetComponent<UISprite>().spriteName);
        Assert.True(Shown("MiniStore", "Spa", "Price"));
        // BuyAll closes the mini store, and the main store is then open with GetAll still unpaid.
        Run("click BuyAll", "wait 1");
        Assert.Null(OpenStore("MiniStore"));
        Assert.True(Shown("Store", "GetAll", "Price"));
    }

    // Issue 15: a product paid at the store (a test's MarkPaid) is answered paid: GetAll gives its
    // 2000 coins once and shows purchased, and the store closes itself.
    [Fact]
    public void APaidGetAllGivesItsCoinsOnceAndShowsPurchased()
    {
        // The product is marked paid after the store opens, so only the click's purchase is
        // answered paid.
        string iap = StoreTemplate.Tem("GetAll").IapId;
        Start("MainPage");
        Run("click Store");
        Services.Billing.MarkPaid(iap);
        try
        {
            Run("click GetAll");
            Assert.Contains("[billing] purchase " + iap + ": paid", Output.ToString());
            Assert.Equal(2000, GameProgressData.Instance.GetCoins());
            Assert.True(Shown("Store", "GetAll", "Purchased") && !Shown("Store", "GetAll", "Price"));
            // A second click on the bought item adds no coins.
            Run("click GetAll");
            Assert.Equal(2000, GameProgressData.Instance.GetCoins());
            Run("wait 1");
            Assert.Null(OpenStore("Store"));
        }
        finally
        {
            Services.Billing.MarkPaid(iap, false);
        }
    }

    [Fact]
    public void PaidProductsAreFollowedByStoreLockPanelsAndMenus()
    {
        try
        {
            // Spa is paid before the map loads: building 003's lock panel is hidden, while 005's
            // stays.
            Services.Billing.MarkPaid(StoreTemplate.Tem("Spa").IapId);
            Start("Main");
            GameObject buildings = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("Art"), "BuildingRoot");
            Assert.False(buildings.transform.Find("003/LockPanel").gameObject.activeSelf);
            Assert.True(buildings.transform.Find("005/LockPanel").gameObject.activeSelf);
            Assert.False(Common.IsInAppPurchased());
            // Spa and these four count as everything bought, yet ads are not removed.
            foreach (string name in new[] { "TakePhotos", "HorseDress", "HorseFood", "PrincessDress" })
            {
                Services.Billing.MarkPaid(StoreTemplate.Tem(name).IapId);
            }
            // All five parts count as everything bought.
            Assert.True(Common.IsInAppPurchased());
            Assert.False(WJUtils.IsAdsRemoved());
            // All five are marked unpaid so that the home page starts from nothing bought.
            foreach (string name in new[] { "Spa", "TakePhotos", "HorseDress", "HorseFood", "PrincessDress" })
            {
                Services.Billing.MarkPaid(StoreTemplate.Tem(name).IapId, false);
            }
            Engine.Reset();
            Start("MainPage");
            Run("click Store");
            // GetAll is paid after the store opens, so the restore is what reports it, and then
            // every item shows purchased.
            Services.Billing.MarkPaid(StoreTemplate.Tem("GetAll").IapId);
            // The store's restore button is hidden in this build; shown, it asks the store.
            WJUtils.FindGameObjectByNameInAllChildren(OpenStore("Store"), "Restore").SetActive(true);
            Run("click Restore");
            Assert.Contains("[billing] restore: 1 paid product(s)", Output.ToString());
            foreach (string name in System.Enum.GetNames(typeof(Store.StoreType)))
            {
                Assert.True(Shown("Store", name, "Purchased") && !Shown("Store", name, "Price"));
            }
            // The home page's store button goes, and the store closes itself.
            Assert.DoesNotContain(Object.FindObjectsOfType<UIButton>(), b => b.name == "Store");
            Run("wait 1");
            Assert.Null(OpenStore("Store"));
        }
        finally
        {
            // Every StoreType product is marked unpaid, which covers whichever of them the test
            // left paid.
            foreach (string name in System.Enum.GetNames(typeof(Store.StoreType)))
            {
                Services.Billing.MarkPaid(StoreTemplate.Tem(name).IapId, false);
            }
        }
    }

    [Fact]
    public void SnapshotFromTheGameMenuAndThePopupMenu()
    {
        Start("P002");
        Run("click Photo");
        // The snapshot view holds a photo renderer with a texture.
        Assert.NotNull(WJUtils.FindGameObjectByName(Host.Find("View"), "Photo").GetComponent<Renderer>().material.mainTexture);
        Run("click ButtonShare", "click ButtonEmail", "click ButtonPhotos");
        // The snapshot is saved under persistentDataPath, and share, email and album each log that
        // path.
        string path = Application.persistentDataPath + "/LastScreenshot.png";
        Assert.True(System.IO.File.Exists(path));
        Assert.Contains("[share] photo " + path, Output.ToString());
        Assert.Contains("|" + path, Output.ToString());
        Assert.Contains("[album] save " + path, Output.ToString());
        Run("click ButtonClose");
        Assert.Null(Host.Find("View"));
        // From the map, after the sign-in is closed, the popup menu's photo button takes a
        // snapshot without leaving Main.
        Run("click Goback", "wait 2");
        CloseSignIn();
        Run("click but_menu_open", "click but_take_photo");
        Assert.Equal("Main", Scene);
        Assert.NotNull(Host.Find("View"));
    }

    [Fact]
    public void BackKeyAndGoback()
    {
        Start("P002");
        // Escape in a game goes back to the map, and on the map it goes to the home page.
        Run("key Escape", "wait 2");
        Assert.Equal("Main", Scene);
        // The second back key reaches the home page while it still loads, and is ignored.
        Run("key Escape", "wait 0.4", "key Escape", "wait 2");
        Assert.Equal("MainPage", Scene);
        // Escape on the home page logs the native action, which was not logged while the page was
        // loading.
        Assert.DoesNotContain("[native] action 16", Output.ToString());
        Run("key Escape");
        Assert.Contains("[native] action 16", Output.ToString());
        // Play, building 002 and Goback bring the player back to the map.
        Run("click Play", "wait 2", "click 002", "wait 3", "click Goback", "wait 2");
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void PopupMenuOnTheMap()
    {
        Start("Main");
        CloseSignIn();
        Run("click but_menu_open");
        Assert.NotNull(Host.Find("but_home"));
        // The popup menu's sound button mutes and swaps to the muted sprite; a click on Mask
        // closes the menu.
        Run("click but_mic_o");
        Assert.True(WJSound2D.Mute);
        Assert.Equal("but_mic_c", Sprite("but_mic_o"));
        Run("click Mask");
        Assert.Null(Host.Find("but_home"));
        // Opening the store from the menu closes the menu.
        Run("click but_menu_open", "click but_store", "wait 1");
        Assert.NotNull(OpenStore("Store"));
        Assert.Null(Host.Find("but_home"));
        Run("click Close", "click but_menu_open", "click but_info");
        Assert.NotNull(Host.Find("InfoDialog"));
        Run("click ButtonClose", "click but_mgame");
        Assert.Contains("[moregames] show", Output.ToString());
        Run("click but_home", "wait 2");
        Assert.Equal("MainPage", Scene);
    }

    [Fact]
    public void BannersAnchorsAndInterstitials()
    {
        Start("Main");
        // The log is cleared so that only banner lines from here on count; the home page shows
        // none.
        Output.GetStringBuilder().Clear();
        Run("key Escape", "wait 2");
        Assert.Equal("MainPage", Scene);
        Assert.DoesNotContain("[ads] show banner", Output.ToString());
        Run("click Play", "wait 2");
        Assert.Contains("[ads] show banner", Output.ToString());
        Assert.DoesNotContain("[ads] interstitial", Output.ToString());
        // The bottom anchor is raised by the banner height, give or take one pixel.
        Assert.InRange(GameObject.Find("UI Root/Screen_Bottom").GetComponent<UIAnchor>().pixelOffset.y, Services.Ads.BannerHeight - 1, Services.Ads.BannerHeight);
        Assert.NotNull(Host.Find("AdsMask"));
        // Coming back from a game shows an interstitial at Default.
        Run("click 002", "wait 3", "click Goback", "wait 2");
        Assert.Contains("[ads] interstitial at Default", Output.ToString());
        try
        {
            // With NoAds paid, the same round trip shows neither a banner nor an interstitial.
            Services.Billing.MarkPaid(StoreTemplate.Tem("NoAds").IapId);
            Output.GetStringBuilder().Clear();
            Run("click 002", "wait 3", "click Goback", "wait 2");
            Assert.DoesNotContain("[ads] show banner", Output.ToString());
            Assert.DoesNotContain("[ads] interstitial", Output.ToString());
        }
        finally
        {
            Services.Billing.MarkPaid(StoreTemplate.Tem("NoAds").IapId, false);
        }
    }

    // The strings table reads the language once; the test empties it as a fresh process would
    // have it.
    class Strings : StringsTemplate
    {
        /// <summary>
        /// Clears the static flag and the table inherited from StringsTemplate, so the next lookup
        /// reads the language again.
        /// </summary>
        public static void Forget()
        {
            msIsInit = false;
            msData.Clear();
        }
    }

    [Fact]
    public void ChineseSettingGivesChineseTextsAndLabels()
    {
        try
        {
            // The language is set before Start; the finally block sets English back and clears the
            // table again for later tests.
            TORVILOR.SettingReader.ScriptableObject.Language = SystemLanguage.Chinese;
            Strings.Forget();
            Start("Main");
            Assert.Equal("分享", StringsTemplate.Tem("ShareLabel").text);
            // The popup menu's more-games button uses the "(cn)" sprite.
            Assert.Equal("but_mgame(cn)", WJUtils.FindComponent<UISprite>(GameObject.Find("UI Root/PopupMenu").transform.Find("but_mgame").gameObject, "but_mgame").spriteName);
            Transform label = GameObject.Find("Art").transform.Find("BuildingRoot/001/SceneLabelName");
            // Assert.Same passes because Resources.Load returns the texture instance that is
            // already loaded, so the label must use the Chinese texture.
            Assert.Same(Resources.Load<Texture>("Entities/MainScene/Texture/Chinese/SceneLabelName_d_01"), label.renderer.material.mainTexture);
        }
        finally
        {
            TORVILOR.SettingReader.ScriptableObject.Language = SystemLanguage.English;
            Strings.Forget();
        }
    }
}
