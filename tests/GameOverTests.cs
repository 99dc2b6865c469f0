/*
 * Drives the game over screen through real rounds and checks both saved PlayerPrefs and the
 * on-screen texts. It covers buying balls with diamonds (NewBall) and with jumps (RareBall), the
 * present timer, night mode, rewarded videos and the leaderboard. Most tests use Launch's callback
 * to seed prefs after the first start has written the new player's data. The second start then
 * loads the seeded values.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : Game
{
    /// <summary>
    /// Reads the JSON list saved under "balldata" on each call, so the entry it returns reflects
    /// the latest save.
    /// </summary>
    static SomeDataModel BallData(int id) => JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata")).dataList[id];

    /// <summary>
    /// Marks entries 0..count−1 as unlocked and keeps each one's type and country. Unlock(29)
    /// unlocks balls 0 to 28.
    /// </summary>
    static void Unlock(int count)
    {
        ListContainer balls = JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata"));
        for (int i = 0; i < count; i++) balls.dataList[i] = new SomeDataModel(i, true, balls.dataList[i].ballType, balls.dataList[i]._CountryName);
        PlayerPrefs.SetString("balldata", JsonUtility.ToJson(balls));
    }

    [Fact]
    public void NewBallUnlocksTheLowestLockedBallFor400Diamonds()
    {
        // 450 diamonds cover one 400-diamond ball and leave 50. Ball 1 is the lowest locked ball,
        // because a new player starts with only 0, 28 and 48 unlocked.
        Launch(() => PlayerPrefs.SetInt("totaldiamondcollection", 450));
        PlayToGameOver();
        int before = Diamonds;
        Click("NewBall");
        Host.Wait(2.5f);
        Assert.Equal(before - 400, Diamonds);
        Assert.Equal(1, PlayerPrefs.GetInt("currentplayingball"));
        Assert.True(BallData(1).LockType);
        Assert.Equal("REGULAR", Text("GiftPopup/UIDATA/BallTYpeText"));
        Assert.False(Shown("GiftPopup/UIDATA/CountryData"));
        Click("PlayViaGameoVer");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void AnUnlockedFlagBallKeepsItsOwnTypeAndCountry()
    {
        Launch(() =>
        {
            // With 0 to 28 unlocked, ball 29 is the lowest locked one. Ball 30 must stay locked
            // because only one purchase is made.
            Unlock(29);
            PlayerPrefs.SetInt("totaldiamondcollection", 400);
        });
        PlayToGameOver();
        Click("NewBall");
        Host.Wait(2.5f);
        Assert.Equal(29, PlayerPrefs.GetInt("currentplayingball"));
        Assert.Equal("IRISH", Text("GiftPopup/UIDATA/CountryData/CountryText"));
        Assert.Equal("FLAG", Text("GiftPopup/UIDATA/BallTYpeText"));
        Assert.Equal("IRISH", BallData(29)._CountryName);
        Assert.False(BallData(30).LockType);
    }

    [Fact]
    public void NewBallAndRareBallDoNothingOnceEveryBallIsUnlocked()
    {
        Launch(() =>
        {
            // Every ball is unlocked, and both currencies are enough for a purchase. Unchanged
            // counts therefore show that the buttons do nothing rather than that the player cannot
            // afford them.
            Unlock(80);
            PlayerPrefs.SetInt("totaldiamondcollection", 400);
            PlayerPrefs.SetInt("totaljump", 400);
        });
        // RareBall does not show on every game over, so GameOverWith replays for up to ten more
        // rounds.
        GameOverWith("RareBall");
        int diamonds = Diamonds, jumps = PlayerPrefs.GetInt("totaljump");
        Click("NewBall");
        Click("RareBall");
        Assert.Equal(diamonds, Diamonds);
        Assert.Equal(jumps, PlayerPrefs.GetInt("totaljump"));
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void NewBallWithoutEnoughDiamondsOpensTheGetGemsPanel()
    {
        Launch();
        PlayToGameOver();
        Click("NewBall");
        Assert.True(Shown("GetGemsPanel"));
        // A new player has no diamonds, so the playing ball stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("currentplayingball"));
    }

    [Fact]
    public void RareBallUnlocksTheNextRareBallForJumps()
    {
        Launch(() => PlayerPrefs.SetInt("totaljump", 400));
        GameOverWith("RareBall");
        int jumps = PlayerPrefs.GetInt("totaljump");
        Click("RareBall");
        Host.Wait(2.5f);
        Assert.Equal(jumps - 400, PlayerPrefs.GetInt("totaljump"));
        // Ball 48 is already unlocked at first launch, so the next rare ball is 49. The rare
        // purchase count goes from 1 to 2.
        Assert.Equal(49, PlayerPrefs.GetInt("currentplayingball"));
        Assert.True(BallData(49).LockType);
        Assert.Equal(2, PlayerPrefs.GetInt("rereballcount"));
        Assert.Equal("RARE", Text("GiftPopup/UIDATA/BallTYpeText"));
    }

    [Fact]
    public void RareBallWithoutEnoughJumpsSaysHowManyMore()
    {
        Launch();
        GameOverWith("RareBall");
        int jumps = PlayerPrefs.GetInt("totaljump");
        Click("RareBall");
        // Below a thousand the shortfall is shown raw: with 37 jumps the text is "GET 363 JUMP
        // MORE". With rereballcount 3 the cost is expected to be 1200, shown in thousands: (1200 −
        // 37) / 1000 gives "GET 1.163k JUMP MORE".
        Assert.Equal("GET " + (400 - jumps) + " JUMP MORE", Text("KeepPlayIngPopup/RarealertCointext"));

        PlayerPrefs.SetInt("rereballcount", 3);
        Click("KeepPlayIngPopup/Close");
        Click("RareBall");
        Assert.Equal("GET " + (1200 - jumps) / 1000f + "k JUMP MORE", Text("KeepPlayIngPopup/RarealertCointext"));
    }

    [Fact]
    public void ThePresentPays100WhenItsTimerEnds()
    {
        // The present timer starts at 40 s, so the game over screen shows 00:xx. The loop then
        // waits whole seconds until it reaches zero.
        Launch(() => PlayerPrefs.SetInt("nextpresentin", 40));
        PlayToGameOver();
        Assert.False(UiManager.Instance.GameOverScript.PresentReady.interactable);
        Assert.Matches("^00:[0-3][0-9]$", Text("GameOver/PresentReady/PresentTimer"));
        while (PlayerPrefs.GetInt("nextpresentin") > 0) Host.Wait(1);
        int before = Diamonds;
        Click("PresentReady");
        Assert.Equal(before + 100, Diamonds);
        Assert.InRange(PlayerPrefs.GetInt("nextpresentin"), 300, 599);
        Transform coins = coinAnimation.CoinAnim.Parent.transform;
        // The payout spawns 20 coins that move away from (900, 1000) within a second and are all
        // gone about three seconds after the tap.
        Assert.Equal(20, coins.childCount);
        Host.Wait(1);
        Assert.NotEqual(new Vector3(900, 1000, 0), coins.GetChild(0).localPosition);
        Host.Wait(2);
        Assert.Equal(0, coins.childCount);
        Assert.False(UiManager.Instance.GameOverScript.PresentReady.interactable);

        // The present countdown keeps running while the mission panel is open: two seconds later
        // it is two lower.
        int left = PlayerPrefs.GetInt("nextpresentin");
        Click("GameOver/Mission");
        Host.Wait(2);
        Assert.Equal(left - 2, PlayerPrefs.GetInt("nextpresentin"));
    }

    [Fact]
    public void BrightnessTogglesNightMode()
    {
        Launch();
        PlayToGameOver();
        Click("Brightness");
        Host.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("lightmode"));
        Assert.Equal("ENABLE DAY MODE", Text("GameOver/Brightness/PlayLightMode"));
        Assert.Equal("DayMode", UiManager.Instance.GameOverScript.Brightness.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(255, UiManager.Instance.Diamond.color.r);
        // Night mode is also expected to swap the first ramp clone's texture to RampNight.
        Assert.Equal("RampNight", GameController.Instance.TempRempClone[0].GetComponent<RampClone>().go.GetComponent<Renderer>().material.mainTexture.name);
        Click("Brightness");
        Host.Wait(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("lightmode"));
        Assert.Equal("ENABLE NIGHT MODE", Text("GameOver/Brightness/PlayLightMode"));
        Assert.Equal(0, UiManager.Instance.Diamond.color.r);
    }

    [Fact]
    public void RewardedVideosPayDiamondsOnlyWithInternet()
    {
        Launch();
        // The game over video is expected to pay 100 and the GetGemsPanel video 50, which makes
        // before + 150. Offline, LoadRewardedVideo leaves nothing loaded, so ShowRewardedVideo
        // returns without paying.
        GameOverWith("GetGemVideo");
        int before = Diamonds;
        Click("GetGemVideo");
        Host.Wait(0.1f);
        Assert.Equal(before + 100, Diamonds);

        Click("NewBall");
        Click("GetGemVideoBtn");
        Host.Wait(0.1f);
        Assert.Equal(before + 150, Diamonds);

        Engine.Reachability = NetworkReachability.NotReachable;
        Click("GetGemsPanel/Close");
        Host.Wait(1.5f);
        Click("GetGemVideo");
        Host.Wait(0.1f);
        Assert.Equal(before + 150, Diamonds);
    }

    [Fact]
    public void TheLeaderboardConnectsThenShowsTheSubmittedScore()
    {
        Launch();
        // Before any round, the first tap only signs in. After a round, the board shows the score
        // submitted at game over.
        Click("LeaderBoard");
        Assert.Contains("[google play] signed in", Output.ToString());
        PlayToGameOver();
        Click("LeaderBoard");
        Assert.Contains("[google play] leaderboard " + ConstantVal.LeaderboardId + ": " + GameController.Instance.Score, Output.ToString());
        Assert.Equal(GameController.Instance.Score, GooglePlayManager.Instance.GetLeaderBoard(ConstantVal.LeaderboardId)
            .GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore);
    }
}
