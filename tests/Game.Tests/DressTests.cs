// The dress-up of the princess (P001) and of the horse (P002), the photo studio (P005), and the
// item lists' states.
using UnityEngine;
using Xunit;

public class DressTests : GameTest
{
    /// <summary>
    /// The item's object is named "Item_" plus its key, so StateOf("Crown_02") reads the CurState
    /// of the ScrollItem on "Item_Crown_02".
    /// </summary>
    static ScrollItem.State StateOf(string key)
    {
        return Host.Find("Item_" + key).GetComponent<ScrollItem>().CurState;
    }

    // Whether the first active object named parent has an active child of that name (a lookup
    // that, unlike Transform.Find, makes no placeholder).
    static bool Has(string parent, string name)
    {
        // Only the parent's direct children are walked, so a part nested one level further down
        // would not be found.
        foreach (Transform child in Host.Find(parent).transform)
        {
            // A child that exists but is inactive counts as absent; that is how an item taken off
            // shows in these checks.
            if (child != null && child.name == name && child.gameObject.activeSelf) return true;
        }
        return false;
    }

    /// <summary>
    /// Sends one click per name, in the order given, so a repeated name clicks that item again.
    /// </summary>
    void ClickAll(params string[] names)
    {
        foreach (string name in names)
        {
            Run("click " + name);
        }
    }

    [Fact]
    public void P001DressesThePrincessAndAFullHeartBarLeadsToP005()
    {
        Start("P001");
        Run("wait 1");
        // The placeholder scene has Camera_01/_02 where the camera is: moved off, it is brought back.
        Transform camera = Host.Find("Art").transform.Find("Main Camera");
        camera.position = Vector3.up;
        // The camera is only checked after a tab click and a one-second wait, which give it time
        // to go back.
        Run("click Tab_Shoes", "wait 1");
        Assert.Equal(Host.Find("Camera_02").transform.localPosition, camera.position);

        // A Normal crown goes on at its first click and is marked Selected; a second click takes
        // it off, and the saved crown for "1001" then reads back as empty.
        Run("click Tab_Crown", "click Crown_02");
        Assert.True(Has("Crown", "crown_02"));
        Assert.Equal(ScrollItem.State.Selected, StateOf("Crown_02"));
        Run("click Crown_02");
        Assert.False(Has("Crown", "crown_02"));
        Assert.Equal("", GameProgressData.Instance.QueryDress("1001", "Crown"));

        // With Crown_02, seven first-time items (a repeat adds nothing); the eighth fills the bar.
        ClickAll("Crown_01", "Crown_03", "Tab_Hair", "Hair_01", "Hair_02", "Hair_01", "Tab_Skin", "Skin_01", "Skin_02");
        Run("wait 2");
        // After the seven first-time items and a two-second wait there is still no next button, so
        // the bar is not yet full.
        Assert.Null(Host.Find("NextSceneBtn"));
        // Skin_03 is the eighth first-time item; the button appears during the wait, and P005 has
        // loaded within four seconds of its click.
        Run("click Skin_03", "wait 2", "click NextSceneBtn", "wait 4");
        Assert.Equal("P005", Scene);
    }

    [Fact]
    public void ItemStatesFollowTheTemplatePurchasesAndCoins()
    {
        Start("P001");
        Run("wait 1", "click Tab_Crown");
        // The template gives these six crowns, in order, three Normal, then Costed, GetFree and
        // Locked; ConvertAll maps each key through StateOf.
        string[] crowns = { "Crown_01", "Crown_02", "Crown_03", "Crown_04", "Crown_05", "Crown_06" };
        Assert.Equal(new[] { ScrollItem.State.Normal, ScrollItem.State.Normal, ScrollItem.State.Normal,
            ScrollItem.State.Costed, ScrollItem.State.GetFree, ScrollItem.State.Locked }, System.Array.ConvertAll(crowns, StateOf));

        // Bought with coins elsewhere (a sign-in gift): New until tapped, then Normal.
        GameProgressData.Instance.PurchasedByCoin("Crown_07");
        // Switching to another tab and back builds the crown list again, so it picks up the
        // purchase made outside it.
        Run("click Tab_Hair", "click Tab_Crown");
        Assert.Equal(ScrollItem.State.New, StateOf("Crown_07"));
        // After two taps the item reads Normal, so the New mark does not come back.
        Run("click Crown_07", "click Crown_07");
        Assert.Equal(ScrollItem.State.Normal, StateOf("Crown_07"));

        // The product id comes from the "PrincessDress" store row; the finally block marks it
        // unpaid again so a failed assertion does not leave it paid for later tests.
        string iap = StoreTemplate.Tem("PrincessDress").IapId;
        Services.Billing.MarkPaid(iap);
        try
        {
            Run("click Tab_Hair", "click Tab_Crown");
            // With the group bought, both the GetFree crown and the Locked crown read Normal.
            Assert.Equal(ScrollItem.State.Normal, StateOf("Crown_05"));
            Assert.Equal(ScrollItem.State.Normal, StateOf("Crown_06"));
            // The purchase is of the princess's group only: the horse's items stay locked.
            Start("P002");
            Run("wait 1");
            Assert.Equal(ScrollItem.State.Locked, StateOf("Horsecoat_06"));
        }
        finally
        {
            Services.Billing.MarkPaid(iap, false);
        }
    }

    [Fact]
    public void LockedCostedAndFreeItemsOpenTheStoreSpendCoinsOrPlayAVideo()
    {
        Start("P001");
        // The Locked crown opens the mini store, showing the PrincessDress entry.
        Run("wait 1", "click Tab_Crown", "click Crown_06");
        Assert.True(Has("MiniStore", "PrincessDress"));

        // Data starts in an empty folder with no coins, so the Costed crown only brings up the
        // coin tip and is not put on.
        Run("click Close", "click Crown_04");
        Assert.NotNull(Host.Find("CoinTipDialog"));
        Assert.False(Has("Crown", "crown_04"));

        Run("click Close");
        GameProgressData.Instance.ChangeCoins(60);
        // 60 coins less the price leave 10, so Crown_04 costs 50 here; it is then worn and
        // Selected.
        Run("click Crown_04", "wait 1");
        Assert.Equal(10, GameProgressData.Instance.GetCoins());
        Assert.True(Has("Crown", "crown_04"));
        Assert.Equal(ScrollItem.State.Selected, StateOf("Crown_04"));

        // The GetFree crown plays a reward video and turns New; only the next click puts it on.
        Run("click Crown_05");
        Assert.Contains("reward video Crown_05: watched", Output.ToString());
        Assert.Equal(ScrollItem.State.New, StateOf("Crown_05"));
        Run("click Crown_05");
        Assert.True(Has("Crown", "crown_05"));
    }

    [Fact]
    public void ThePrincessWearsWhatWasPutOnAndTakenOffOnTheNextVisit()
    {
        Start("P001");
        // Hair_02 is clicked twice, so it is put on and taken off again.
        Run("wait 1", "click Tab_Crown", "click Crown_02", "click Tab_Hair", "click Hair_02", "click Hair_02");
        // Engine.Reset ends the run, but the data folder from the constructor stays, so the next
        // Start reads what was saved, as a later visit would.
        Engine.Reset();
        Start("P001");
        Run("wait 1");
        // Taking Hair_02 off leaves hair_01 shown, and the crown is still worn and Selected.
        Assert.True(Has("Crown", "crown_02"));
        Assert.True(Has("Hair", "hair_01"));
        Assert.False(Has("Hair", "hair_02"));
        Run("click Tab_Crown");
        Assert.Equal(ScrollItem.State.Selected, StateOf("Crown_02"));
    }

    [Fact]
    public void P002DressesTheHorseWhoseHeadGivesHeartsAndNextLeadsToP004()
    {
        // A fresh data folder reads as a first run; entering P002 clears it.
        Assert.True(GameProgressData.Instance.IsFirstRunMiniGame());
        Start("P002");
        Run("wait 1");
        Assert.False(GameProgressData.Instance.IsFirstRunMiniGame());

        Run("click Horsecoat_02");
        Assert.True(Has("HorseCoat", "Horsecoat_02"));
        // Horse items are saved under the "horse" key and their part name.
        Assert.Equal("Horsecoat_02", GameProgressData.Instance.QueryDress("horse", "HorseCoat"));
        Run("wait 1");
        // A stroke on the head, 2.7 above the horse's pivot: the hearts begin, loop once and end.
        AnimatorEntity animator = Host.Find("Horse").GetComponent<AnimatorEntity>();
        string played = "";
        // At each completed animation this appends A while aniHeart_A plays, + while aniHeart
        // plays, and nothing otherwise; "A+" means one completion in each, in that order.
        animator.OnAnimationCompleted += () => played += animator.IsPlaying("aniHeart_A") ? "A" : animator.IsPlaying("aniHeart") ? "+" : "";
        Run("drag Horse 5 0 1 0 2.7 0", "wait 1");
        Assert.Equal("A+", played);
        Assert.True(animator.IsPlaying("aniHeart_B"));

        // With Horsecoat_02 already on, these seven items make eight, and NextSceneBtn is there
        // after the wait.
        ClickAll("Horsecoat_01", "Horsecoat_03", "Tab_Head", "Horsehead_01", "Horsehead_02", "Horsehead_03", "Tab_Leg", "Horseleg_01", "Horseleg_02");
        Run("wait 2", "click NextSceneBtn", "wait 4");
        Assert.Equal("P004", Scene);
    }

    [Fact]
    public void P005ShowsTheWebCameraBackdropsAnimationsAndParticlesAndTakesAPhoto()
    {
        // With this PlayerPrefs flag set, P005 opens without its lock panel.
        PlayerPrefs.SetInt("VIDEO_P005_GetFree", 1); // unlocked by its 15 videos (MapTests)
        Start("P005");
        Run("wait 1");
        Assert.Null(Host.Find("SceneLockPanel"));
        Assert.True(Host.Find("CamPlane").GetComponent<CamDeviceController>().webcamTexture.isPlaying);

        // Only the chosen backdrop exists: choosing 03 leaves no BackGround_06, and choosing 01
        // removes BackGround_03.
        Run("click Tab_PhotoPlace", "click PhotoPlace_03");
        Assert.True(Host.Find("BackGround_03").activeSelf);
        Assert.Null(Host.Find("BackGround_06"));
        Run("click PhotoPlace_01");
        Assert.Null(Host.Find("BackGround_03"));

        Run("click Tab_PrincessAni", "click PrincessAni_02");
        // The animation's number is passed to the princess's Animator as the ClickAni integer.
        Assert.Equal(2, Host.Find("PrincessRoot").GetComponent<Animator>().GetInteger("ClickAni"));
        // Particle 02 adds particle02 under Camera; particle 06 instead shows the store under
        // Screen_Center.
        Run("click Tab_PhotoParticle", "click PhotoParticle_02", "click PhotoParticle_06");
        Assert.True(Has("Camera", "particle02"));
        Assert.True(Has("Screen_Center", "Store"));
        // Another effect chosen: the one chosen before stops.
        Run("click Close", "click PhotoParticle_03");
        Assert.True(Has("Camera", "particle03"));
        Assert.False(Has("Camera", "particle02"));

        Run("click CameraBtn");
        Assert.True(Has("Snapshot", "View"));
    }

    [Fact]
    public void P005BoughtDragsTheModelsAndTheGyroLetsThemStayInTheRoom()
    {
        string iap = StoreTemplate.Tem("TakePhotos").IapId;
        Services.Billing.MarkPaid(iap);
        try
        {
            Start("P005");
            Run("wait 1");
            Assert.Null(Host.Find("SceneLockPanel"));
            // The scene's collider that drags are cast on; the placeholder art has none.
            new GameObject("DragObjectCollider").AddComponent<BoxCollider>().size = new Vector3(1000f, 1000f, 0.01f);
            Transform princess = Host.Find("PrincessRoot").transform;
            Run("drag PrincessRoot 50 0");
            Assert.True(princess.localPosition.x > 10f);

            // LockBtn moves the princess between Art and Camera; back under Camera, her local
            // position is reset to zero, which drops the drag.
            Run("click LockBtn");
            Assert.Equal("Art", princess.parent.name);
            Run("click LockBtn");
            Assert.Equal("Camera", princess.parent.name);
            Assert.Equal(Vector3.zero, princess.localPosition);
        }
        finally
        {
            Services.Billing.MarkPaid(iap, false);
        }
    }
}
