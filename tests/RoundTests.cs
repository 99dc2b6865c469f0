/*
 * Plays whole rounds and checks the state they leave behind. It covers the new player's data, wall
 * building and removal, steering, jumping and diamond pickup, the end of a round at a breaker,
 * restarting, wall colours, banners and the sound setting. Positions are driven through Host's
 * frame-stepped Drag and Wait, so each distance follows from the ball's 15 units per second and
 * 0.01 units per pixel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Game
{
    [Fact]
    public void FirstLaunchSetsNewPlayerDataOnceBuildsWallsAndShowsTheMenu()
    {
        Launch();
        ListContainer balls = JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata"));
        Assert.Equal(80, balls.dataList.Count);
        // A new player owns only balls 0, 28 and 48.
        Assert.Equal(new[] { 0, 28, 48 }, balls.dataList.Where(b => b.LockType).Select(b => b.ID));
        Assert.Equal(300, PlayerPrefs.GetInt("mission"));
        Assert.Equal(100, PlayerPrefs.GetInt("nextpresentin"));
        Assert.Equal("0|1", PlayerPrefs.GetString("dailyrewarddata"));
        Assert.Equal(1, PlayerPrefs.GetInt("rereballcount"));
        // 67 pairs at launch, 67 more as the ball touches the first ramp
        Assert.Equal(134, GameController.Instance.LeftWallParent.transform.childCount);
        Assert.Equal(134, GameController.Instance.RightWallParent.transform.childCount);
        Assert.True(Shown("MainMenu"));
        Assert.Equal("BEST SCORE: 0", Text("MainMenu/BestScore"));
        Assert.Contains("[ad] banner", Output.ToString());

        // Two seconds take the present timer from 100 to 98 ("01:38") and the mission count from
        // 300 to 298. They also run out the one second on "0|1", so the daily reward popup opens.
        Host.Wait(2);
        Assert.Equal("01:38", UiManager.Instance.GameOverScript.PresentTimer.text);
        Assert.Equal(298, PlayerPrefs.GetInt("mission"));
        Assert.True(Shown("DailyReward"));

        // New-player data is written only on the first start, so the changed count survives a
        // second start.
        PlayerPrefs.SetInt("rereballcount", 3);
        StartProcess();
        Assert.Equal(3, PlayerPrefs.GetInt("rereballcount"));
    }

    [Fact]
    public void NoBannerOnceAdsAreRemoved()
    {
        // ShowAdd set to 1 means ads are removed, so no banner is created.
        Launch(() => PlayerPrefs.SetInt("ShowAdd", 1));
        Assert.DoesNotContain("[ad] banner", Output.ToString());
    }

    [Fact]
    public void ARoundRollsSteersJumpsCollectsAndEndsAtABreaker()
    {
        Launch();
        Click("Play");
        Assert.True(Shown("Canvas/SwipeGesture"));
        // At 15 units per second, one second of frames carries the ball about 15 units, which is
        // past 10.
        Host.Wait(1);
        Assert.True(Ball.transform.position.z > 10);
        Transform camera = Object.FindObjectOfType<CameraController>().transform;
        float behind = Ball.transform.position.z - camera.position.z;
        // 100 px at 0.01 units per pixel moves the ball 1 unit sideways. The first press also
        // hides the swipe hint, and Drag(-100) brings the ball back to the centre.
        Host.Drag(100);
        Assert.False(Shown("Canvas/SwipeGesture"));
        Assert.Equal(1, Ball.transform.position.x, 3);
        Host.Drag(-100);

        // This waits up to ten seconds for the first landing. The camera should keep the same
        // distance behind the ball.
        for (int i = 0; i < 100 && GameController.Instance.Score == 0; i++) Host.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("totaljump"));
        Assert.Equal("1", Text("ScorePanel/Score"));
        Assert.Equal(behind, Ball.transform.position.z - camera.position.z, 3);
        Host.Wait(1.2f);
        Assert.Contains(GameController.Instance.TempRempClone, r => r.transform.position.z > Ball.transform.position.z + 100);
        Assert.Equal(-200, GameController.Instance.HighScoreAnimObj.transform.localPosition.y, 3);

        // The test picks the nearest diamond more than 12 units ahead and waits until it is within
        // 10. It then drags by the x difference times 100 px, which is the pixels for one unit.
        Transform diamond = Enumerable.Range(0, GameController.Instance.RubyParent.transform.childCount)
            .Select(i => GameController.Instance.RubyParent.transform.GetChild(i))
            .Where(d => d.position.z > Ball.transform.position.z + 12).OrderBy(d => d.position.z).First();
        while (Ball.transform.position.z < diamond.position.z - 10) Host.Wait(1 / 30f);
        Host.Drag((diamond.position.x - Ball.transform.position.x) * 100);
        Host.Wait(1);
        Assert.Equal(1, Diamonds);

        PlayToGameOver();
        string output = Output.ToString();
        Assert.Contains("[sound] BallDestroy plays", output);
        Assert.Contains("[google play] score 1 submitted", output);
        Assert.Contains("[ad] interstitial", output);
        Assert.Equal("1", Text("GameOver/CurrentgameScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("bestscore"));
    }

    [Fact]
    public void WallColoursFollowTheScore()
    {
        Launch();
        Click("Play");
        GameController game = GameController.Instance;
        // Score 15 is expected to give the left walls material SelectedMat[1] and the right walls
        // the material after it.
        game.Score = 15;
        Host.Wait(0.1f);
        Assert.StartsWith(game.Mat[game.SelectedMat[1]].name, game.TempLeftWallList[0].GetComponent<Renderer>().material.name);
        Assert.StartsWith(game.Mat[game.SelectedMat[1] + 1].name, game.TempRightWallList[1].GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void TheOldestWallsGoFirst()
    {
        Launch();
        GameController game = GameController.Instance;
        // 134 walls at launch plus 5 × 67 makes 469. Removing the 67 oldest leaves 402, so the
        // wall at index 67 moves to index 0.
        for (int i = 0; i < 5; i++) game.CreateWall(67);
        GameObject oldest = game.TempLeftWallList[67];
        game.DestroyWall();
        Assert.Equal(402, game.TempLeftWallList.Count);
        Assert.Same(oldest, game.TempLeftWallList[0]);
    }

    [Fact]
    public void RestartStartsTheNextRoundAtOnceAndResetsMissionsDone()
    {
        Launch(() =>
        {
            PlayerPrefs.SetInt("mission1", 3);
            PlayerPrefs.SetInt("mission2", 3);
            PlayerPrefs.SetInt("mission3", 3);
        });
        PlayToGameOver();
        // Restart goes straight into a new round without the menu and resets every mission to 0.
        Click("Restart");
        Host.Wait(0.5f);
        Assert.False(Shown("MainMenu"));
        Assert.False(Shown("GameOver"));
        Assert.True(GameController.Instance.IsGamePlayStart);
        Assert.True(Ball.transform.position.z > 5);
        Assert.Equal(0, PlayerPrefs.GetInt("mission1") + PlayerPrefs.GetInt("mission2") + PlayerPrefs.GetInt("mission3"));
    }

    [Fact]
    public void SoundsPlayOnlyWhileSoundIsOn()
    {
        // A "sound" value of 1 means muted, so a whole round prints no "[sound]" line. Setting it
        // to 0 makes all four sounds play.
        Launch(() => PlayerPrefs.SetInt("sound", 1));
        PlayToGameOver();
        Assert.DoesNotContain("[sound]", Output.ToString());

        PlayerPrefs.SetInt("sound", 0);
        Click("Restart");
        Host.Wait(0.1f);
        PlayToGameOver();
        string output = Output.ToString();
        foreach (string sound in new[] { "BUttonClick", "GameSound", "BallJump", "BallDestroy" })
            Assert.Contains("[sound] " + sound + " plays", output);
    }
}
