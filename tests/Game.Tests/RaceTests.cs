// The race (P007): the countdown starts the runner, the swipes steer it, what it runs into
// counts. The countdown's end is an animation event of its clip and the coins and obstacles are
// the track's art; the start's event and put commands give both, and the tests place the ones
// that must stand closer than a command's second.
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    RunnerEntity Runner { get { return Host.Find("Runner_0").GetComponent<RunnerEntity>(); } }

    EnergyProgressBar Energy { get { return Host.Find("EnergyProgressBar").GetComponent<EnergyProgressBar>(); } }

    // Loads the race and ends the countdown as its clip's last animation event would.
    void StartRace()
    {
        Start("P007");
        Run("event Countdown OnFinish", "wait 1");
    }

    // Puts a track object (a trigger box, as the track's art held them) in the runner's lane ahead,
    // at once.
    GameObject PutAhead(string name, float distance = 10f)
    {
        GameObject go = Engine.CreatePlaceholder(name, Host.Find("Art").transform);
        go.transform.position = Runner.transform.position + Vector3.forward * distance;
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    [Fact]
    public void SwipesChangeLaneAndJumpACoinCountsAnObstacleSlowsAndDrains()
    {
        StartRace();
        Assert.True(Runner.GetSplineMotion().speed > 20f);
        Assert.Equal(-3f, Runner.transform.position.x, 2);
        Run("drag RaceController 100 0");
        Assert.Equal(0f, Runner.transform.position.x, 2);

        // A swipe up jumps over the obstacle just ahead: neither slowed nor drained.
        float energy = Energy.GetCurEnergyValue();
        PutAhead("JumpObstacle", 5f);
        Run("drag RaceController 0 100 2");
        Assert.True(Runner.GetSplineMotion().speed > 20f);
        Assert.True(Energy.GetCurEnergyValue() > energy - 5f);

        Run("put Coin Runner_0 10");
        Assert.Equal(1, GameProgressData.Instance.GetCoins());
        Assert.Null(Host.Find("Coin"));

        energy = Energy.GetCurEnergyValue();
        Run("put JumpObstacle Runner_0 10");
        Assert.True(Runner.GetSplineMotion().speed < 20f);
        Assert.True(Energy.GetCurEnergyValue() < energy - 10f);
    }

    [Fact]
    public void HighObstaclesAreNotJumpedPowerRefillsPropsSpareAndReverse()
    {
        StartRace();
        float energy = Energy.GetCurEnergyValue();
        PutAhead("HighObstacle", 5f);
        Run("drag RaceController 0 100 2");
        Assert.True(Energy.GetCurEnergyValue() < energy - 10f);
        energy = Energy.GetCurEnergyValue();
        PutAhead("Power");
        Run("wait 1");
        Assert.True(Energy.GetCurEnergyValue() > energy + 5f);

        // Sprinting, the runner is faster and meets no obstacle until the sprint is over.
        PutAhead("QuickProp");
        Run("wait 1");
        energy = Energy.GetCurEnergyValue();
        PutAhead("SurfaceObstacle", 15f);
        Run("wait 1");
        Assert.True(Runner.GetSplineMotion().speed > 30f);
        Assert.True(Energy.GetCurEnergyValue() > energy - 5f);
        Run("wait 5");
        Assert.Equal(Runner.normalMaxSpeed, Runner.GetSplineMotion().speed);

        // Shielded, an obstacle neither slows nor drains.
        PutAhead("ShieldProp");
        Run("wait 1");
        energy = Energy.GetCurEnergyValue();
        PutAhead("HighObstacle");
        Run("wait 1");
        Assert.Equal(Runner.normalMaxSpeed, Runner.GetSplineMotion().speed);
        Assert.True(Energy.GetCurEnergyValue() > energy - 5f);

        // The devil reverses the swipes: left now goes right.
        PutAhead("DevilProp");
        Run("wait 1", "drag RaceController -100 0");
        Assert.Equal(0f, Runner.transform.position.x, 2);
    }

    [Fact]
    public void TwoObstaclesHitWithinTheBarsTweenTakeTheirEnergyBoth()
    {
        StartRace();
        float energy = Energy.GetCurEnergyValue();
        PutAhead("SurfaceObstacle", 10f);
        PutAhead("SurfaceObstacle", 10.5f);
        Run("wait 1");
        Assert.True(Energy.GetCurEnergyValue() < energy - 19f);
    }

    [Fact]
    public void PauseStopsTheRaceResumeGoesOnMainSceneLeadsToTheMap()
    {
        StartRace();
        Run("click PauseBtn");
        float z = Runner.transform.position.z;
        float energy = Energy.GetCurEnergyValue();
        Run("wait 1");
        Assert.Equal(z, Runner.transform.position.z);
        Assert.Equal(energy, Energy.GetCurEnergyValue());
        Run("click ResumeBtn");
        Assert.True(Runner.transform.position.z > z + 20f);
        Run("click PauseBtn", "click MainSceneBtn", "wait 3");
        Assert.Equal("Main", Scene);
    }

    // Issue 15: obstacles drain the energy; when it is empty the race ends, and only the way back
    // to the map is offered.
    [Fact]
    public void EmptyEnergyEndsTheRaceWithTheWayBackToTheMap()
    {
        StartRace();
        for (int i = 0; i < 15 && Host.Find("PausePanel") == null; i++)
        {
            Run("put SurfaceObstacle Runner_0 10");
        }
        Assert.Equal(0f, Energy.GetCurEnergyValue());
        float z = Runner.transform.position.z;
        Run("wait 1");
        Assert.Equal(z, Runner.transform.position.z);
        Assert.Null(Host.Find("ResumeBtn"));
        Run("click MainSceneBtn", "wait 3");
        Assert.Equal("Main", Scene);
    }
}
