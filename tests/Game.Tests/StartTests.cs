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

    [Fact]
    public void AfterTheMapWasVisitedTheSplashLeadsToMainPage()
    {
        Start("Main");
        Engine.Reset();
        Start();
        Run("wait 5");
        Assert.Equal("MainPage", Scene);
    }
}
