// The map (MainScene): buildings, tutorial, race quest, daily sign-in, coin bag, coin label, and
// the scene unlock by videos in P005.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    // A new run of the game: the sign-in info that the last run cached in a static is dropped, as
    // the sign-in's day container does when it is destroyed.
    static void NewRun()
    {
        Engine.Reset();
        UnityEngine.Object.DestroyImmediate(new GameObject().AddComponent<SignDaysContaiter>().gameObject);
    }

    static GameProgressData Data
    {
        get { return GameProgressData.Instance; }
    }

    // From the start to the map as the player goes: splash, (first run: title video), home, Play.
    void ToMap()
    {
        Start();
        Run("wait 4");
        if (Scene == "TitleVideo") Run("key Escape", "wait 3");
        Run("click Play", "wait 3");
        Assert.Equal("Main", Scene);
    }

    // The first visit's sign-in closed and its tutorial played: the horse's dress-up, and back.
    void PastFirstVisit()
    {
        CloseSignIn();
        Run("click 002", "wait 3", "key Escape", "wait 3");
        Assert.Equal("Main", Scene);
    }

    void Revisit()
    {
        Run("key Escape", "wait 3", "click Play", "wait 3");
        Assert.Equal("Main", Scene);
    }

    // The sign-in info as the game stores it, daysAgo days before today.
    static string Day(int daysAgo, int count)
    {
        DateTime d = DateTime.Today.AddDays(-daysAgo);
        return d.Year + "/" + d.Month + "/" + d.Day + "_" + count;
    }

    static bool Within(float seconds, Func<bool> condition)
    {
        for (float t = 0f; t < seconds && !condition(); t += Host.FrameTime) Host.Frames(Host.FrameTime);
        return condition();
    }

    // The art holds each lock panel shown; the map makes it (a placeholder) only to hide it. The
    // plural lookup makes none.
    static bool LockPanelShown(string building)
    {
        Transform panel = Array.Find(Host.Find(building).GetComponentsInChildren<Transform>(true), t => t.name == "LockPanel");
        return panel == null || panel.gameObject.activeSelf;
    }

    static void Paid(string storeKey, bool paid = true)
    {
        Services.Billing.MarkPaid(StoreTemplate.Tem(storeKey).IapId, paid);
    }

    // Runs the commands and checks that each given box's reward reached GameProgressData.
    void Gives(string[] commands, params int[] boxes)
    {
        RewardsContainer c = Host.Find("RewardsContainer").GetComponent<RewardsContainer>();
        List<SignRewardsTemplate> rewards = boxes.Select(i => SignRewardsTemplate.Tem(
            c.IdKeyDic[Host.Find("RewardsBox_" + i).GetComponent<DragObject>().Tag])).ToList();
        int coins = Data.GetCoins() + rewards.Sum(r => r.Type == "Coin" ? r.Number
            : r.Type == "Dress" && Data.IsPurchasedByCoin(r.key) ? r.CoinValue : 0);
        Dictionary<string, int> food = rewards.Where(r => r.Type == "Food").ToDictionary(r => r.key, r => Data.GetFood(r.key) + r.Number);
        Run(commands);
        Assert.Equal(coins, Data.GetCoins());
        foreach (KeyValuePair<string, int> f in food) Assert.Equal(f.Value, Data.GetFood(f.Key));
        Assert.All(rewards.Where(r => r.Type == "Dress"), r => Assert.True(Data.IsPurchasedByCoin(r.key)));
    }

    [Fact]
    public void BuildingsLeadToTheirGamesAndTheFirstVisitGuidesTo002()
    {
        ToMap();
        CloseSignIn();
        for (int i = 1; i <= 7; i++) Assert.Equal(i == 2, Host.Find("00" + i).GetComponent<BoxCollider>().enabled);
        Assert.True(Host.Find("finger").activeSelf);
        Assert.True(Within(11f, () => Common.IsPlaySoundEffect("Home:001")));
        Assert.True(LockPanelShown("003") && LockPanelShown("005"));
        Run("click 002", "wait 3");
        Assert.Equal("P002", Scene);
        Run("key Escape", "wait 3");
        Assert.Equal("Main", Scene);
        Assert.Null(Host.Find("finger"));
        Assert.Null(Host.Find("SignIn"));
        foreach (string n in new[] { "001", "003", "004", "005", "006" })
        {
            Assert.True(Host.Find(n).GetComponent<BoxCollider>().enabled);
            Run("click " + n, "wait 3");
            Assert.Equal("P" + n, Scene);
            Run("key Escape", "wait 3");
        }
    }

    [Fact]
    public void BuyingSpaOrPhotosHidesTheBuildingsLockPanel()
    {
        Paid("Spa");
        try
        {
            ToMap();
            Assert.False(LockPanelShown("003"));
            Assert.True(LockPanelShown("005"));
            Paid("TakePhotos");
            Store.NotifyPurchasedCallback();
            Assert.False(LockPanelShown("005"));
        }
        finally
        {
            Paid("Spa", false);
            Paid("TakePhotos", false);
        }
    }

    [Fact]
    public void RaceQuestAsksForAGameWhoseFullHeartBarOpensTheRace()
    {
        ToMap();
        PastFirstVisit();
        Run("click 007");
        int asked = Data.GetRaceNeedScene();
        Assert.Equal(asked, (int)Host.Find("SceneTipDialog").GetComponent<SceneTipDialog>().nextMiniGame);
        Run("click YesBtn", "wait 3");
        Assert.Equal(((PageNumber)asked).ToString(), Scene);
        // Back on the map the game asked last is left out of the draw, and the horse's is in.
        Run("key Escape", "wait 3");
        // Draws again (the requirement cleared) until the quest asks for the horse dress-up.
        for (int i = 0; i < 100 && Data.GetRaceNeedScene() != (int)PageNumber.Cooking; i++)
        {
            if (i > 0) Run("click NoBtn");
            Data.SetRaceNeedScene(0);
            Run("click 007");
            Assert.Equal(Data.GetRaceNeedScene(), (int)Host.Find("SceneTipDialog").GetComponent<SceneTipDialog>().nextMiniGame);
        }
        Run("click YesBtn", "wait 3");
        Assert.Equal("P002", Scene);
        Run("click Horsecoat_01", "click Horsecoat_02", "click Horsecoat_03", "click Tab_Head", "click Horsehead_01",
            "click Horsehead_02", "click Horsehead_03", "click Tab_Leg", "click Horseleg_01", "click Horseleg_02", "wait 2");
        Assert.Equal(1, Data.GetRaceNeedScene());
        Assert.True(Host.Find("NextSceneBtn").activeSelf);
        Assert.Equal(PageNumber.P007, Host.Find("SceneTipDialog").GetComponent<SceneTipDialog>().nextMiniGame);
        Run("click YesBtn", "wait 3");
        Assert.Equal("P007", Scene);
        Run("key Escape", "wait 3", "click 007", "wait 3");
        Assert.Equal("P007", Scene);
    }

    // Issue 7: the draw reaches the list's last entry (Dessert); Spa only when owned; the page
    // asked last is left out of the next visit's draw.
    [Fact]
    public void RaceDrawReachesEveryListedGameSpaOnlyWhenOwned()
    {
        Func<int[]> draws = () =>
        {
            HashSet<int> drawn = new HashSet<int>();
            for (int i = 0; i < 60; i++)
            {
                Data.SetRaceNeedScene(0);
                Run("click 007", "click NoBtn");
                drawn.Add(Data.GetRaceNeedScene());
            }
            return drawn.OrderBy(p => p).ToArray();
        };
        ToMap();
        PastFirstVisit();
        PageNumber[] all = { PageNumber.RoleDress, PageNumber.Cooking, PageNumber.Spa, PageNumber.Design, PageNumber.Dessert };
        int last = Data.g_SaveRaceNeedScene;
        Assert.Equal(all.Where(p => p != PageNumber.Spa).Select(p => (int)p).Where(p => p != last), draws());
        Paid("Spa");
        try
        {
            last = Data.GetRaceNeedScene();
            Run("click 002", "wait 3", "key Escape", "wait 3");
            Assert.Equal(all.Select(p => (int)p).Where(p => p != last), draws());
        }
        finally
        {
            Paid("Spa", false);
        }
    }

    [Fact]
    public void SignInGivesTheChosenBoxesOnceADayAndCountsOnTheNextDay()
    {
        ToMap();
        Assert.True(SignInManager.IsSignShown);
        Assert.True(Host.Find("day_0").transform.Find("arrow_No").gameObject.activeSelf);
        Gives(new[] { "click RewardsBox_0", "wait 3" }, 0);
        Assert.False(Host.Find("RewardsBox_1").GetComponent<DragObject>().collider.enabled); // one box a day
        Gives(new[] { "click RewardsBox_1", "wait 3" });
        Gives(new[] { "click MoreRewardsBtn", "click RewardsBox_1", "wait 3" }, 1);
        Assert.Contains("[video] reward video SignIn: watched", Output.ToString());
        Run("click CloseBtn");
        Assert.False(SignInManager.IsSignShown);
        Assert.Equal(Day(0, 1), Data.GetSignInfo());
        Revisit();
        Assert.Null(Host.Find("SignIn"));
        // The next day, in a new run.
        Data.SaveSignInfo(Day(1, 1));
        NewRun();
        ToMap();
        Assert.True(SignInManager.IsSignShown);
        Assert.True(Host.Find("day_1").transform.Find("arrow_No").gameObject.activeSelf);
        Assert.Equal(Day(0, 2), Data.GetSignInfo());
        // A pool that holds just as many rewards as are drawn (one dress) gives them all.
        RandomRewards dresses = new RandomRewards(137, 0);
        dresses.AddReward(137, 1);
        Assert.Equal(new[] { 137 }, dresses.RandomByNumber(1));
    }

    [Fact]
    public void AfterFourDaysAllBoxesOpenAndAMissedDayStartsOver()
    {
        Data.SaveSignInfo(Day(1, 4));
        ToMap();
        Assert.Null(Host.Find("MoreRewardsBtn"));
        Gives(new[] { "click AllRewardsBtn", "wait 10" }, 0, 1, 2, 3, 4, 5, 6, 7);
        Assert.False(SignInManager.IsSignShown);
        Assert.Equal(Day(0, 0), Data.GetSignInfo());
        Data.SaveSignInfo(Day(2, 3));
        Revisit();
        Assert.Equal(Day(0, 1), Data.GetSignInfo());
        // The box opened just before the collect-all still pays; those the collect-all opens don't.
        Gives(new[] { "click RewardsBox_0", "click FinishBtn", "wait 10" }, 0);
        Assert.False(SignInManager.IsSignShown);
        Assert.True(Host.Find("finger").activeSelf);
    }

    [Fact]
    public void CoinBagFliesAfterItsIntervalAndPaysCoinsForAVideo()
    {
        ToMap();
        CloseSignIn();
        Assert.False(Within(50f, () => Host.Find("CoinsPackage") != null));
        Assert.True(Within(15f, () => Host.Find("CoinsPackage") != null));
        Transform bag = Host.Find("CoinsPackage").transform;
        Run("wait 1");
        Vector3 start = bag.position;
        Run("wait 1");
        Assert.NotEqual(start, bag.position);
        int coins = Data.GetCoins();
        Run("click CoinsPackage", "wait 2");
        Assert.Contains("[video] reward video CoinsGetFreeReward: watched", Output.ToString());
        Assert.InRange(Data.GetCoins() - coins, 5, 30);
        Assert.Null(Host.Find("CoinsPackage"));
        Assert.Equal(Data.GetCoins().ToString("N0"), Host.Find("CoinsLab").GetComponent<UILabel>().text);
    }

    [Fact]
    public void CoinLabelFollowsTheCoinsAndOpensTheStore()
    {
        Data.ChangeCoins(1234);
        ToMap();
        Assert.Equal("1,234", Host.Find("CoinsLab").GetComponent<UILabel>().text);
        Data.ChangeCoins(200000);
        Run("wait 2");
        Assert.Equal("99,999", Host.Find("CoinsLab").GetComponent<UILabel>().text);
        CloseSignIn();
        Run("click CoinsLab");
        Assert.NotNull(Host.Find("Store"));
    }

    [Fact]
    public void CoinLabelFollowsTheCoinsWhereTheLocaleGroupsWithDots()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Data.ChangeCoins(1234);
            ToMap();
            Assert.Equal("1.234", Host.Find("CoinsLab").GetComponent<UILabel>().text);
            Data.ChangeCoins(100);
            Run("wait 2");
            Assert.Equal("1.334", Host.Find("CoinsLab").GetComponent<UILabel>().text);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void OwningEverythingUnlocksTheMapWithoutStoreOrCoinBag()
    {
        Paid("GetAll");
        WJUtils.SetAdsRemoved(true); // as the library keeps a bought NoAds
        try
        {
            ToMap();
            Assert.False(LockPanelShown("003") || LockPanelShown("005"));
            Assert.Null(Host.Find("MoreRewardsBtn")); // no ads: all eight boxes, no videos
            Gives(new[] { "click AllRewardsBtn", "wait 10" }, 0, 1, 2, 3, 4, 5, 6, 7);
            Assert.False(SignInManager.IsSignShown);
            Run("click CoinsLab");
            Assert.Null(Host.Find("Store"));
            Assert.False(Within(75f, () => Host.Find("CoinsPackage") != null));
        }
        finally
        {
            Paid("GetAll", false);
        }
    }

    // Issue 13: a touch lands only where the game takes it. On the first visit the sign-in, then
    // the tutorial, leave only 002; locked P005 takes none behind its lock panel until 15 videos
    // unlock it.
    [Fact]
    public void TouchesLandWhereTheGameTakesThemAndFifteenVideosUnlockThePhotoStudio()
    {
        ToMap();
        Run("click 001");
        CloseSignIn();
        Run("click 001", "wait 3");
        Assert.Equal("Main", Scene);
        Assert.Contains("001 takes no touch: the dialog SignIn covers it", Output.ToString());
        Assert.Contains("001 takes no touch: its colliders are off", Output.ToString());
        Run("click 002", "wait 3");
        Assert.Equal("P002", Scene);
        Run("key Escape", "wait 3", "click 005", "wait 6");
        Assert.Equal("P005", Scene);
        Assert.NotNull(Host.Find("SceneLockPanel"));
        Run("click Close", "click CameraBtn"); // the mini store shown over the lock panel closed
        Assert.Null(Host.Find("View"));
        Run("click getfree");
        for (int i = 1; i <= 15; i++)
        {
            Assert.Null(Host.Find("get"));
            Run("click watch");
            Assert.Equal(i + "/15", Host.Find("Times").GetComponent<UILabel>().text);
        }
        Run("click get", "wait 2");
        Assert.Null(Host.Find("SceneLockPanel"));
        Assert.Null(Host.Find("GetFreePanel"));
        Assert.True(Common.IsTakePhotosPurchased());
        Run("click CameraBtn");
        Assert.NotNull(Host.Find("View"));
        Run("key Escape", "wait 3");
        Assert.False(LockPanelShown("005"));
    }
}
