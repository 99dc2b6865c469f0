// Starts the game for a test as the player starts it: a new process (fresh statics and engine), with its
// own PlayerPrefs file, and the example's GamePlay scene. What the game prints is kept in Output.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    /// <summary>
    /// The real console is kept before any test redirects it, so Dispose can put it back.
    /// </summary>
    static readonly TextWriter console = Console.Out;
    /// <summary>
    /// Each test gets a new file name, so no two tests share saved prefs.
    /// </summary>
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), "rollon-" + Guid.NewGuid() + ".json");
    protected readonly StringWriter Output = new StringWriter();

    protected Game()
    {
        // This is set before the first start, so both starts in Launch use the same file.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Console.SetOut(Output);
    }

    // Starts the game; with prefs, quits once the first start has set the new player's data, changes the
    // prefs and starts again.
    protected void Launch(Action prefs = null)
    {
        StartProcess();
        if (prefs == null) return;
        prefs();
        // Clearing here means assertions see only what the second start printed.
        Output.GetStringBuilder().Clear();
        StartProcess();
    }

    protected void StartProcess()
    {
        // These resets stand in for the fresh statics of a new process. The reflected field name
        // must match AdManager's private field.
        Engine.Reset();
        UiManager.SessionGameNo = 0;
        UiManager.GamePlayerForSession = 0;
        typeof(AdManager).GetField("_refisterdBanners", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Host.Start();
    }

    // Plays from the main menu, straight on, until the ball hits a breaker.
    protected void PlayToGameOver()
    {
        if (GameObject.Find("MainMenu") != null) Click("Play");
        // This waits at most 120 × 0.5 s = 60 s of game time.
        for (int i = 0; i < 120 && GameObject.Find("GameOver") == null; i++) Host.Wait(0.5f);
        Assert.NotNull(GameObject.Find("GameOver"));
    }

    // Plays rounds (Restart between them) until the game over screen shows that button.
    protected void GameOverWith(string button)
    {
        PlayToGameOver();
        // RareBall and the like show only on some rounds, so up to 10 more rounds are played.
        for (int i = 0; i < 10 && !Shown("GameOver/" + button); i++)
        {
            Click("Restart");
            Host.Wait(0.1f);
            PlayToGameOver();
        }
        Assert.True(Shown("GameOver/" + button), button);
    }

    protected static void Click(string name) => Assert.True(Host.Click(name), name);

    protected static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

    protected static bool Shown(string path) => GameObject.Find(path) != null;

    protected static int Diamonds => PlayerPrefs.GetInt("totaldiamondcollection");

    protected static BallAction Ball => BallAction.Instance;

    public void Dispose()
    {
        Console.SetOut(console);
        // Exceptions are copied before Reset, and asserted last, so a failure still restores the
        // console and deletes the file.
        Exception[] thrown = Engine.Exceptions.ToArray();
        Engine.Reset();
        File.Delete(prefsFile);
        Assert.Empty(thrown);
    }
}
