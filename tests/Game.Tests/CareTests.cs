// The care mini-games: the spa (P003), feeding the horse (P004) and the training (P006).
using System;
using UnityEngine;
using Xunit;

public class CareTests : GameTest
{
    // After the splash (whose timer would load the first page over the scene), as the engine
    // loads a scene by name.
    void Open(string scene)
    {
        Start();
        Run("wait 4");
        Application.LoadLevel(scene);
        Host.Frames(1f);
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
