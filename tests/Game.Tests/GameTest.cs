// Base of the tests: each test starts the game as the start does, on a fresh data folder, and
// drives it with the start's own typed commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter mConsole = Console.Out;

    protected GameTest()
    {
        string dir = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Console.SetOut(Output);
        Engine.Reset();
        LoadingScene.IsLoading = false;
        // The sign-in info that a last run cached in a static is dropped, as the sign-in's day
        // container does when it is destroyed.
        UnityEngine.Object.DestroyImmediate(new GameObject().AddComponent<SignDaysContaiter>().gameObject);
    }

    // Boots the game and, where a scene is named, goes there as the engine would load it once the
    // splash is over (its pending first load would replace the scene otherwise); content, where
    // given, builds what the scene's file held before its root is built.
    protected void Start(string scene = null, Action content = null)
    {
        Host.Boot();
        if (scene != null)
        {
            Host.Frames(4f);
            if (content != null)
            {
                Action build = Engine.Scenes[scene];
                Engine.Scenes[scene] = () => { content(); build(); };
            }
            Application.LoadLevel(scene);
            Host.Frames(1f);
        }
    }

    protected void Run(params string[] commands)
    {
        foreach (string c in commands)
        {
            Host.Execute(c);
        }
    }

    // The first map visit of a day shows the sign-in over the map: a box opened, then closed.
    protected void CloseSignIn()
    {
        Run("click RewardsBox_0", "wait 3", "click CloseBtn");
    }

    protected string Scene
    {
        get { return Application.loadedLevelName; }
    }

    public void Dispose()
    {
        Console.SetOut(mConsole);
    }
}
