// The care mini-games: the spa (P003), feeding the horse (P004) and the training (P006).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CareTests : GameTest
{
    Animator HorseAnimator
    {
        get { return Host.Find("Horse").GetComponent<Animator>(); }
    }

    static readonly string[] msTools = { "TreeBrush", "DustBrush", "Sponge", "Shower", "Blower", "Perfume" };

    // P003's scene: a tool on each tray (its model; the point it works at), the tools beside the
    // horse at the height of its body; the body (the mesh child, a unit box 1 to 2 high) and the
    // twigs' places on its near (left) and far (right) side; the particles; the collider of the
    // rinsing water and the foam prefabs' small colliders.
    static void Spa()
    {
        Transform ui = Engine.CreatePlaceholder("UI Root").transform;
        for (int i = 0; i < msTools.Length; i++)
        {
            Transform root = Engine.CreatePlaceholder("ControlRoot", Engine.CreatePlaceholder("TrayContainer_" + i, ui).transform).transform;
            // The UI Root is put at (90, 90) when the scene starts.
            root.localPosition = new Vector3(-88f, -88.5f, 0f);
            Transform tool = Engine.CreatePlaceholder(msTools[i], root).transform;
            Engine.CreatePlaceholder("Mesh", Engine.CreatePlaceholder("Model", tool).transform);
            Engine.CreatePlaceholder("ColliderPos", tool);
        }
        Engine.CreatePlaceholder("TimeProgress", ui.Find("TrayContainer_5/ControlRoot/Perfume")).transform.parent.gameObject.AddComponent<P003Perfume>();
        Transform art = Engine.CreatePlaceholder("Art").transform;
        Transform particles = Engine.CreatePlaceholder("ParticleContainer", art).transform;
        foreach (string particle in new[] { "fog", "finish", "dust", "water" })
        {
            Engine.CreatePlaceholder(particle, particles);
        }
        Transform horse = Engine.CreatePlaceholder("Horse", art).transform;
        Engine.CreatePlaceholder("Horse", horse).transform.localPosition = new Vector3(0f, 1.5f, 0f);
        for (int i = 0; i < 8; i++)
        {
            Engine.CreatePlaceholder("LeftTreePos_" + i, horse).transform.localPosition = new Vector3(0f, 1.5f, -1f);
            Engine.CreatePlaceholder("RightTreePos_" + i, horse).transform.localPosition = new Vector3(0f, 1.5f, 1f);
        }
        Engine.CreatePlaceholder("WaterCollider", art).AddComponent<BoxCollider>();
        for (int i = 1; i <= 3; i++)
        {
            Resources.Load<GameObject>("Entities/Items/Prefab/cream_0" + i).AddComponent<BoxCollider>().size = Vector3.one * 0.05f;
        }
    }

    // Drags the tool from its tray to that point of the scene (in front of the horse), in moves of
    // about 5 cm unless the moves are given.
    void Stroke(string tool, float x, float y, int steps = 0)
    {
        Vector3 from = Host.Find(tool).transform.position;
        Vector3 d = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)) - Camera.main.WorldToScreenPoint(from);
        steps = steps > 0 ? steps : Mathf.Max(10, (int)(Vector3.Distance(from, new Vector3(x, y, 0f)) / 0.05f));
        Run(FormattableString.Invariant($"drag {tool} {d.x} {d.y} {steps}"));
    }

    // The share of the dirt texture's alpha that is gone.
    static float Cleared(Material skin)
    {
        Texture2D dirt = (Texture2D)skin.GetTexture("_Water");
        float gone = 0f;
        for (int x = 0; x < dirt.width; x++)
        {
            for (int y = 0; y < dirt.height; y++)
            {
                gone += 1f - Mathf.Max(0f, dirt.GetPixel(x, y).a);
            }
        }
        return gone / (dirt.width * dirt.height);
    }

    // A bubble still rising on the screen, with a gift or without (waiting for one).
    P003GigtBubble RisingBubble(bool gift)
    {
        P003GigtBubble bubble = null;
        for (int i = 0; i < 60 && bubble == null; i++)
        {
            Run("wait 1");
            bubble = Array.Find(Host.Find("GiftBubblePanel").GetComponentsInChildren<P003GigtBubble>(), b => (b.GetComponent<UILabel>().text != "") == gift
                && UICamera.mainCamera.WorldToScreenPoint(b.transform.position).y < Screen.height && b.transform.Find("BubbleBack").GetComponent<UISprite>().alpha == 1f);
        }
        return bubble;
    }

    // Taps the bubble: its back is named for the tap, so that the start's press reaches this one.
    void Tap(P003GigtBubble bubble)
    {
        Transform back = bubble.transform.Find("BubbleBack");
        back.name = "TappedBubbleBack";
        Run("press TappedBubbleBack", "release TappedBubbleBack");
        back.name = "BubbleBack";
    }

    // Taps a gift bubble still rising: its coins or its food are added.
    void TapGiftBubble()
    {
        P003GigtBubble gift = RisingBubble(true);
        string icon = gift.transform.Find("GiftIcon").GetComponent<UISprite>().spriteName;
        int number = int.Parse(gift.GetComponent<UILabel>().text);
        string food = icon.Substring("Icon_".Length);
        int coins = GameProgressData.Instance.GetCoins(), foods = GameProgressData.Instance.GetFood(food);
        Tap(gift);
        if (icon == "Icon_Gold")
        {
            Assert.InRange(number, 2, 10);
            Assert.Equal(coins + number, GameProgressData.Instance.GetCoins());
        }
        else
        {
            Assert.Equal(1, number);
            Assert.Equal(foods + 1, GameProgressData.Instance.GetFood(food));
        }
    }

    [Fact]
    public void SpaSixStepsEachAddToTheHeartsAndNextGoesToThePrincess()
    {
        Services.Billing.MarkPaid(StoreTemplate.Tem("Spa").IapId);
        try
        {
            Start("P003", Spa);
            Run("wait 2");
            P003Horse horse = Host.Find("Horse").GetComponent<P003Horse>();
            Assert.Equal(6, horse.mTreeBranchNumber);
            Assert.Null(Host.Find("SceneLockPanel"));
            // The twigs on the near side fall first; then the horse turns for those on the far side.
            for (int i = 0; i < 5 && horse.mTreeBranchNumber > 0; i++)
            {
                Stroke("TreeBrush", -1f, 1.5f);
                Run("wait 2");
            }
            Assert.Equal(0, horse.mTreeBranchNumber);
            UIProgressBar bar = Host.Find("HeartProgressBar").GetComponent<UIProgressBar>();
            Assert.Equal(0.17f, bar.value, 3);

            Material skin = horse.transform.Find("Horse").GetComponent<SkinnedMeshRenderer>().materials[1];
            for (int i = 0; i < 30 && bar.value < 0.3f; i++)
            {
                Stroke("DustBrush", -1f, 1.1f + 0.1f * (i % 9));
            }
            // Its other side was turned to the brush at AreaRate.x (0.3), the step ends at
            // AreaRate.y (0.6) brushed pixels, each brushing taking 0.3 of a pixel's dirt (the
            // fourth on a pixel its last 0.1).
            Assert.Equal(235f, horse.transform.localEulerAngles.y, 1);
            Assert.InRange(Cleared(skin), 0.6f * 0.25f, 0.6f * 0.3f + 0.05f);

            Run("wait 2");
            Transform foam = Host.Find("BubbleRoot").transform;
            for (int i = 0; i < 30 && bar.value < 0.5f; i++)
            {
                Stroke("Sponge", -1f, 1.05f + 0.05f * (i % 19));
            }
            Assert.InRange(foam.childCount, 150, 400);
            TapGiftBubble();
            // A bubble without a gift bursts and leaves no icon behind.
            P003GigtBubble empty = RisingBubble(false);
            Tap(empty);
            Assert.Equal(0f, empty.transform.Find("GiftIcon").GetComponent<UISprite>().alpha);

            Run("wait 2");
            Transform splash = GameObject.Find("Art").transform.Find("ParticleContainer/water");
            P003Scene spa = Host.Find("P003").GetComponent<P003Scene>();
            for (int i = 0; i < 20 && spa.IsInvoking("InitGiftBubble"); i++)
            {
                // Aimed through a bit of foam not yet rinsed; where the spray hits it the splash
                // plays. The step ends on a move once all is rinsed.
                Collider bubble = Array.Find(foam.GetComponentsInChildren<Collider>(), c => c.enabled);
                Vector3 at = bubble != null ? bubble.transform.position : new Vector3(0f, 1.5f, 0f);
                Stroke("Shower", at.x - (2f - at.x) * 0.2f, at.y - (1.5f - at.y) * 0.2f, 300);
                Run("wait 1");
            }
            Assert.Equal(0, foam.childCount);
            Assert.InRange(splash.position.y, 1f, 2f);
            Run("wait 2");
            Assert.Equal(0.68f, bar.value, 3);
            for (int i = 0; i < 10 && bar.value < 0.8f; i++)
            {
                Stroke("Blower", -1f, 1.5f);
            }
            Assert.Equal(0f, skin.GetFloat("_Lerp"));

            // The perfume sprays on the horse for its 5 s.
            Run("wait 2");
            Assert.Null(Host.Find("NextSceneBtn"));
            Stroke("Perfume", 0f, 1.5f, 160);
            Run("wait 2");
            Assert.Equal(1f, bar.value, 2);
            Run("click NextSceneBtn", "wait 3");
            Assert.Equal("P001", Scene);
        }
        finally
        {
            Services.Billing.MarkPaid(StoreTemplate.Tem("Spa").IapId, false);
        }
    }

    [Fact]
    public void TheLockedSpaOffersItsStoreAndOpensAfterItsVideos()
    {
        Start("P003");
        Run("wait 2");
        Assert.NotNull(Host.Find("SceneLockPanel"));
        Assert.NotNull(Host.Find("Spa"));
        Run("click Close", "click getfree");
        for (int i = 0; i < VideoGetFreeTemplate.Tem("P003").GetfreeTimes; i++)
        {
            Run("click watch");
        }
        Run("click get", "wait 1");
        Assert.Null(Host.Find("SceneLockPanel"));
        Engine.Reset();
        Start("P003");
        Run("wait 2");
        Assert.Null(Host.Find("SceneLockPanel"));
    }

    [Fact]
    public void TheDustBrushClearsWhereEachStrokeGoesAndNotBetweenTwo()
    {
        Services.Billing.MarkPaid(StoreTemplate.Tem("Spa").IapId);
        try
        {
            Start("P003", Spa);
            Run("wait 2");
            P003Horse horse = Host.Find("Horse").GetComponent<P003Horse>();
            for (int i = 0; i < 5 && horse.mTreeBranchNumber > 0; i++)
            {
                Stroke("TreeBrush", -1f, 1.5f);
                Run("wait 2");
            }
            Texture2D dirt = (Texture2D)horse.transform.Find("Horse").GetComponent<SkinnedMeshRenderer>().materials[1].GetTexture("_Water");
            // The dirt's middle row is the horse's middle, 1.5 high.
            Func<int> middle = () => Enumerable.Range(0, dirt.width).Count(x => dirt.GetPixel(x, dirt.height / 2).a < 1f);
            // A low stroke, then a high one: the middle between them stays dirty.
            Stroke("DustBrush", -1f, 1.1f);
            Stroke("DustBrush", -1f, 1.9f);
            Assert.Equal(0, middle());
            // A level stroke clears the middle.
            Stroke("DustBrush", -1f, 1.5f);
            Assert.InRange(middle(), 50, dirt.width);
        }
        finally
        {
            Services.Billing.MarkPaid(StoreTemplate.Tem("Spa").IapId, false);
        }
    }

    // P004's scene: the foods the horse eats (one piece each) and the ground's collider, in Art
    // after the UI (whose food icons are named as the foods).
    static void Paddock()
    {
        Engine.CreatePlaceholder("UI Root");
        Transform art = Engine.CreatePlaceholder("Art").transform;
        Transform foods = Engine.CreatePlaceholder("FoodContainer", art).transform;
        foreach (string food in new[] { "Grass", "Lemon" })
        {
            Engine.CreatePlaceholder(food, foods).AddComponent<FoodControllor>();
            Engine.CreatePlaceholder("Piece", foods.Find(food));
        }
        GameObject ground = Engine.CreatePlaceholder("P004_01", art);
        ground.transform.position = new Vector3(0f, -0.5f, 0f);
        BoxCollider box = ground.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, 0f, 2f);
        box.size = new Vector3(10f, 1f, 15f);
        Engine.CreatePlaceholder("SleepPos", art).transform.position = new Vector3(3f, 0f, 5f);
    }

    // Drags the food's icon until it is over that point of the scene.
    void DropFood(string food, Vector3 at)
    {
        Vector3 d = Camera.main.WorldToScreenPoint(at) - Camera.main.WorldToScreenPoint(Host.Find(food).transform.position);
        Run(FormattableString.Invariant($"drag {food} {d.x} {d.y}"));
    }

    [Fact]
    public void FeedingTakesTheStockTheHorseWalksAndEatsAndFullHeartsLeadToTraining()
    {
        Start("P004", Paddock);
        // The animator controller's default state.
        HorseAnimator.Play("aniIdle");
        Transform horse = Host.Find("Horse").transform;
        Run("click Lemon");
        Assert.Equal(1, GameProgressData.Instance.GetFood("Lemon"));
        Assert.Equal("1", Host.Find("Item_Lemon").transform.Find("FoodLab").GetComponent<UILabel>().text);
        DropFood("Lemon", new Vector3(2f, -0.5f, 0f));
        Assert.Equal(0, GameProgressData.Instance.GetFood("Lemon"));
        // It ran the 3 units to the food, so the command's second saw it there.
        Assert.Equal(-3f, horse.position.z, 1);
        Assert.True(HorseAnimator.GetCurrentAnimatorStateInfo(0).IsName("aniLemon"));
        Run("wait 3");
        UIProgressBar bar = Host.Find("HeartProgressBar").GetComponent<UIProgressBar>();
        Assert.InRange(bar.value, 0.15f, 0.25f);
        Assert.True(HorseAnimator.GetCurrentAnimatorStateInfo(0).IsName("aniIdle"));
        for (int i = 0; i < 8 && bar.value < 1f; i++)
        {
            Assert.Null(Host.Find("NextSceneBtn"));
            DropFood("Grass", new Vector3(2f, -0.5f, 0f));
            Run("wait 2");
        }
        // The grass's piece was eaten up.
        Assert.False(GameObject.Find("Art").transform.Find("FoodContainer/Grass/Piece").gameObject.activeSelf);
        Run("click NextSceneBtn", "wait 3");
        Assert.Equal("P006", Scene);
    }

    [Fact]
    public void ALemonPutDownAgainWhileTheLastOneFallsStaysWhereItIsPut()
    {
        Start("P004", Paddock);
        HorseAnimator.Play("aniIdle");
        Transform lemon = GameObject.Find("Art").transform.Find("FoodContainer/Lemon");
        // Held 2 s in the mouth, then knocked off: it falls while the horse stands idle again.
        lemon.GetComponent<FoodControllor>().disappearOrMoveDuration = new[] { 2f, 2f };
        GameProgressData.Instance.ChangeFood("Lemon", 2);
        Run("wait 1");
        DropFood("Lemon", new Vector3(2f, -0.5f, 0f));
        Run("wait 1.7");
        DropFood("Lemon", new Vector3(2f, -0.5f, 0f));
        Assert.Equal(0, GameProgressData.Instance.GetFood("Lemon"));
        Assert.InRange(lemon.position.y, -0.1f, 0.1f);
    }

    [Fact]
    public void TheHorseRearsWhenTappedWalksWhereTheGroundIsTappedAndSleepsWhenIdle()
    {
        Start("P004", Paddock);
        Animator animator = HorseAnimator;
        animator.Play("aniIdle");
        Transform horse = animator.transform;
        bool reared = false;
        horse.GetComponent<AnimatorEntity>().OnAnimationCompleted += () => reared |= animator.GetCurrentAnimatorStateInfo(0).IsName("aniHigh");
        Run("click Horse");
        Assert.True(reared);
        Run("click P004_01", "wait 1");
        Assert.Equal(new Vector3(0f, 0.01221f, -3f), horse.position);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("aniIdle"));
        Run("wait 10");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("aniTired"));
        // The controller's part: aniTired goes back to aniIdle at its end.
        animator.CrossFadeInFixedTime("aniIdle", 0.1f);
        Run("wait 5");
        Assert.Equal(new Vector3(3f, 0f, 5f), horse.position);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("aniDown_A"));
    }

    [Fact]
    public void FoodsGoByStockVideoCoinsOrThePurchase()
    {
        Start("P004", Paddock);
        Func<string, string> count = food => Host.Find("Item_" + food).transform.Find("FoodLab").GetComponent<UILabel>().text;
        Func<string, ScrollItem.State> state = food => Host.Find("Item_" + food).GetComponent<ScrollItem>().CurState;
        Assert.Equal("999", count("Grass"));
        Assert.Equal(ScrollItem.State.Locked, state("Cake_01"));
        Run("click Cake_01");
        Assert.NotNull(Host.Find("HorseFood"));
        Run("click Close", "wait 1");
        // Apple_01 costs 10 coins a piece: none, then 15.
        Assert.Equal(ScrollItem.State.Costed, state("Apple_01"));
        Run("click Apple_01");
        Assert.NotNull(Host.Find("CoinTipDialog"));
        Assert.Equal(0, GameProgressData.Instance.GetFood("Apple_01"));
        Run("click Close");
        GameProgressData.Instance.ChangeCoins(15);
        Run("click Apple_01");
        Assert.Equal(5, GameProgressData.Instance.GetCoins());
        Assert.Equal("1", count("Apple_01"));
        Assert.Equal(ScrollItem.State.Normal, state("Apple_01"));
        // The food pack bought: every locked food is there without end.
        Services.Billing.MarkPaid(StoreTemplate.Tem("HorseFood").IapId);
        try
        {
            Run("wait 1");
            Assert.Equal(ScrollItem.State.Normal, state("Cake_01"));
            Assert.Equal("999", count("Cake_01"));
        }
        finally
        {
            Services.Billing.MarkPaid(StoreTemplate.Tem("HorseFood").IapId, false);
        }
    }

    // The next touch node, once it shows.
    Transform WaitNode()
    {
        Transform manager = Host.Find("TouchNodeManager").transform;
        for (int i = 0; i < 50 && (manager.childCount == 0 || !manager.GetChild(0).gameObject.activeSelf); i++)
        {
            Run("wait 0.1");
        }
        return manager.GetChild(0);
    }

    // Waits for the next touch node and, the seconds given after it shows, taps it (both sides of
    // a double one) unless it is gone; the grades shown.
    string TapNode(float after)
    {
        Transform node = WaitNode();
        Run("wait " + after);
        string grades = "";
        for (int i = 0; node != null && i < node.childCount; i++)
        {
            if (node.GetChild(i).name.StartsWith("TouchIcon"))
            {
                Run("press " + node.GetChild(i).name);
            }
        }
        foreach (UILabel label in Host.Find("UI Root").GetComponentsInChildren<UILabel>())
        {
            if (label.name == "TouchGradeEffect")
            {
                grades += label.text + " ";
                // The effect's animation would remove it at its end.
                UnityEngine.Object.DestroyImmediate(label.gameObject);
            }
        }
        return grades;
    }

    [Fact]
    public void TrainingThreePhasesOfTapsFillTheHeartsAndNextGoesToTheSpa()
    {
        Start("P006");
        Run("click Training_0", "click YesBtn");
        Assert.Equal(1, HorseAnimator.GetInteger("TrainingType"));
        Assert.Equal(1, HorseAnimator.GetInteger("Progress"));
        // Training_0 asks 6 right taps a phase. The animator controller's part: Progress 1 leads
        // to the stay state, 4 to aniHappy, and aniHappy ends into the next phase.
        for (int phase = 1; phase <= 3; phase++)
        {
            Assert.Null(Host.Find("NextSceneBtn"));
            Run("state Horse aniStandStay");
            for (int i = 0; i < 12 && HorseAnimator.GetInteger("Progress") != 4; i++)
            {
                Assert.Matches("^((Perfect|Good) )+$", TapNode(2f));
            }
            Assert.Equal(4, HorseAnimator.GetInteger("Progress"));
            Run("state Horse aniHappy");
        }
        Run("state Horse aniIdle", "wait 1");
        Assert.Equal(4, HorseAnimator.GetInteger("TrainingType"));
        Assert.Equal(1f, Host.Find("HeartProgressBar").GetComponent<UIProgressBar>().value, 3);
        Run("click NextSceneBtn", "wait 3");
        Assert.Equal("P003", Scene);
    }

    [Fact]
    public void APhaseEndingOnOneSideOfADoubleNodeLeavesOneNodeAtATime()
    {
        Start("P006");
        Run("click Training_0", "click YesBtn");
        TouchNodeManager manager = Host.Find("TouchNodeManager").GetComponent<TouchNodeManager>();
        // The level's dice, fixed: five singles, then doubles.
        manager.spawnSingleProbability = 100;
        Run("state Horse aniStandStay");
        for (int i = 0; i < 4; i++) TapNode(1f);
        manager.spawnSingleProbability = 0;
        TapNode(1f);
        // The sixth right tap, on one side, ends the phase; the next starts with the other side up.
        WaitNode();
        Run("press TouchIcon_0", "state Horse aniHappy", "state Horse aniStandStay");
        int most = 0;
        for (int i = 0; i < 60; i++)
        {
            Run("wait 0.1");
            most = Math.Max(most, manager.GetComponentsInChildren<DoubleTouchNode>().Length);
        }
        Assert.Equal(1, most);
    }

    [Fact]
    public void TrainingGradesByTheHaloAndMissesFailThePhaseAndTheSnapshotPauses()
    {
        Start("P006");
        Run("click Training_1", "click YesBtn");
        HorseAnimator.Play("aniStandStay");
        // Tapped as soon as it shows, the halo is still wide: Good; as it closes: Perfect.
        Assert.StartsWith("Good", TapNode(0f));
        Assert.StartsWith("Perfect", TapNode(2f));
        Assert.Equal(2, HorseAnimator.GetInteger("Progress"));
        // Untapped nodes are missed; the 4th miss of Training_1 fails the phase.
        for (int i = 0; i < 6 && HorseAnimator.GetInteger("Progress") != 3; i++)
        {
            Assert.StartsWith("Miss", TapNode(4f));
        }
        Assert.False(Host.Find("TouchNodeManager").GetComponent<TouchNodeManager>().GetTouchNodeManagerEnable());
        // The controller plays the lose state, then the stay again: the misses start over.
        HorseAnimator.Play("aniStandLose");
        Run("wait 0.1");
        Assert.Equal(1, HorseAnimator.GetInteger("Progress"));
        HorseAnimator.Play("aniStandStay");
        Assert.StartsWith("Miss", TapNode(4f));
        Assert.Equal(5, HorseAnimator.GetInteger("Progress"));

        Transform halo = WaitNode().GetChild(0);
        Run("click Photo");
        Vector3 scale = halo.localScale;
        Run("wait 2");
        Assert.Equal(0f, HorseAnimator.speed);
        Assert.Equal(scale, halo.localScale);
        Run("click ButtonClose", "wait 0.5");
        Assert.Equal(1f, HorseAnimator.speed);
        Assert.NotEqual(scale, halo.localScale);
        // Closed before the pause that comes 0.3 s after the snapshot (no command is that quick):
        // the pause is called off.
        Host.Find("P006").SendMessage("DoSnapshot");
        Host.Frames(0.1f);
        Run("click ButtonClose", "wait 0.5");
        Assert.Equal(1f, HorseAnimator.speed);
    }
}
