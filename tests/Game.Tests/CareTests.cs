// The care mini-games: the spa (P003), feeding the horse (P004) and the training (P006).
using System;
using UnityEngine;
using Xunit;

public class CareTests : GameTest
{
    // After the splash (whose timer would load the first page over the scene), as the engine
    // loads a scene by name: first what its scene file holds and the placeholders cannot give
    // (the camera in place when the scripts wake, then content), then its root.
    void Open(string scene, Action content = null)
    {
        Start();
        Run("wait 4");
        Action build = Engine.Scenes[scene];
        Engine.Scenes[scene] = () =>
        {
            GameObject camera = Engine.CreatePlaceholder("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -800f);
            if (content != null) content();
            build();
        };
        Application.LoadLevel(scene);
        Host.Frames(1f);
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

    Animator HorseAnimator
    {
        get { return Host.Find("Horse").GetComponent<Animator>(); }
    }

    // The next touch node, once it shows.
    Transform WaitNode()
    {
        Transform manager = Host.Find("TouchNodeManager").transform;
        while (manager.childCount == 0 || !manager.GetChild(0).gameObject.activeSelf)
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
    public void FeedingTakesTheStockTheHorseWalksAndEatsAndFullHeartsLeadToTraining()
    {
        Open("P004", Paddock);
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
        Run("wait 2");
        UIProgressBar bar = Host.Find("HeartProgressBar").GetComponent<UIProgressBar>();
        Assert.InRange(bar.value, 0.15f, 0.25f);
        Assert.True(HorseAnimator.GetCurrentAnimatorStateInfo(0).IsName("aniIdle"));
        while (bar.value < 1f)
        {
            DropFood("Grass", new Vector3(2f, -0.5f, 0f));
            Run("wait 2");
        }
        Run("click NextSceneBtn", "wait 3");
        Assert.Equal("P006", Scene);
    }

    [Fact]
    public void TheHorseRearsWhenTappedWalksWhereTheGroundIsTappedAndSleepsWhenIdle()
    {
        Open("P004", Paddock);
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
        Open("P004", Paddock);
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

    [Fact]
    public void TrainingThreePhasesOfTapsFillTheHeartsAndNextGoesToTheSpa()
    {
        Open("P006");
        Run("click Training_0", "click YesBtn");
        Assert.Equal(1, HorseAnimator.GetInteger("TrainingType"));
        Assert.Equal(1, HorseAnimator.GetInteger("Progress"));
        // Training_0 asks 6 right taps a phase. The animator controller's part: Progress 1 leads
        // to the stay state, 4 to aniHappy, and aniHappy ends into the next phase.
        for (int phase = 1; phase <= 3; phase++)
        {
            HorseAnimator.Play("aniStandStay");
            Run("wait 0.1");
            while (HorseAnimator.GetInteger("Progress") != 4)
            {
                Assert.Matches("^((Perfect|Good) )+$", TapNode(2f));
            }
            Assert.Equal(4, HorseAnimator.GetInteger("Progress"));
            HorseAnimator.Play("aniHappy");
            Run("wait 0.1");
        }
        HorseAnimator.Play("aniIdle");
        Run("wait 2");
        Assert.Equal(4, HorseAnimator.GetInteger("TrainingType"));
        Assert.Equal(1f, Host.Find("HeartProgressBar").GetComponent<UIProgressBar>().value, 3);
        Run("click NextSceneBtn", "wait 3");
        Assert.Equal("P003", Scene);
    }

    [Fact]
    public void TrainingGradesByTheHaloAndMissesFailThePhaseAndTheSnapshotPauses()
    {
        Open("P006");
        Run("click Training_1", "click YesBtn");
        HorseAnimator.Play("aniStandStay");
        // Tapped as soon as it shows, the halo is still wide: Good; as it closes: Perfect.
        Assert.StartsWith("Good", TapNode(0f));
        Assert.StartsWith("Perfect", TapNode(2f));
        Assert.Equal(2, HorseAnimator.GetInteger("Progress"));
        // Untapped nodes are missed; the 4th miss of Training_1 fails the phase.
        while (HorseAnimator.GetInteger("Progress") != 3)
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
    }
}
