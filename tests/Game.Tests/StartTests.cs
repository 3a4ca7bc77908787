// The start: the splash, the first-run title video and the scene transitions.
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstRunShowsTitleVideoThenBackKeyLeadsToMainPage()
    {
        Start();
        Run("wait 5");
        Assert.Equal("TitleVideo", Scene);
        Run("key Escape", "wait 3");
        Assert.Equal("MainPage", Scene);
        Assert.False(LoadingScene.IsLoading);
        Assert.Null(Host.Find("LoadingScene"));
    }

    // Issue 15: the title video's Skip button, labelled from the strings table, goes on to the
    // home page.
    [Fact]
    public void SkipLeavesTheTitleVideoForMainPage()
    {
        Start();
        Run("wait 5");
        Assert.Equal("Skip", Host.Find("Skip").GetComponent<UILabel>().text);
        Run("click Skip", "wait 3");
        Assert.Equal("MainPage", Scene);
    }

    [Fact]
    public void AfterTheMapWasVisitedTheSplashLeadsToMainPage()
    {
        Start("Main");
        Engine.Reset();
        Start();
        Run("wait 5");
        Assert.Equal("MainPage", Scene);
    }

    // The app left for the background and back at once: the application hears both, and a quick
    // return refreshes nothing (the more-games data is fetched once, after the splash).
    [Fact]
    public void PauseAndResumeReachTheApplication()
    {
        Start();
        Run("wait 5", "pause", "resume");
        string output = Output.ToString();
        int background = output.IndexOf("OnApplicationDidEnterBackground Done!");
        Assert.InRange(background, 0, output.IndexOf("OnApplicationWillEnterForeground Done!"));
        Assert.Equal(1, output.Split("[moregames] update").Length - 1);
    }

    // A camera standing on the point it aims at (as P003's water and P004's eating point once did
    // from the origin) gives a ray from a NaN origin; an endless direction gives a NaN one. Neither
    // hits anything.
    [Fact]
    public void NaNRaysHitNothing()
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        new GameObject("Box").AddComponent<BoxCollider>();
        Assert.Empty(Physics.RaycastAll(camera.ScreenPointToRay(camera.WorldToScreenPoint(Vector3.zero))));
        Assert.Empty(Physics.RaycastAll(new Ray(Vector3.zero, new Vector3(float.PositiveInfinity, 0f, 1f))));
    }
}
