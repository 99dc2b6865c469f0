/*
 * Checks the daily reward popup and the mission panel. The tests seed "dailyrewarddata" and the
 * mission prefs, wait frames so the timers run out, and then tap the day, collect, video and like
 * buttons. They read the prefs afterwards: mission values go 1 when started, 2 when completed and
 * 3 when collected.
 */
using UnityEngine;
using Xunit;

public class RewardTests : Game
{
    [Fact]
    public void TheDailyRewardPopsUpAtZeroAndPaysTheDay()
    {
        // Day 2 with one second left: after 1.2 s the popup opens and the day advances to 3. Only
        // that day's button can be tapped. Payouts are expected to be 100 times the day, so Day3
        // pays 300.
        Launch(() => PlayerPrefs.SetString("dailyrewarddata", "2|1"));
        Assert.False(Shown("DailyReward"));
        Host.Wait(1.2f);
        Assert.True(Shown("DailyReward"));
        Assert.StartsWith("3|", PlayerPrefs.GetString("dailyrewarddata"));
        Assert.Equal("DisableButton", UiManager.Instance.DailyReward.DayButton[3].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(Host.Click("Day4"));
        Assert.Equal(0, Diamonds);
        Click("Day3");
        Assert.Equal(300, Diamonds);
        Assert.False(UiManager.Instance.DailyReward.DayButton[2].interactable);
        Host.Wait(1);
        // After a payout the countdown restarts at 24 hours, so about a second later it reads
        // 23:59:5x.
        Assert.Matches("^23:59:5[0-9]$", Text("DailyReward/Timer"));
    }

    [Fact]
    public void TheDayAfterTheFifthIsTheFirst()
    {
        // Day 5 wraps round to day 1, which pays 100.
        Launch(() => PlayerPrefs.SetString("dailyrewarddata", "5|1"));
        Host.Wait(1.2f);
        Assert.StartsWith("1|", PlayerPrefs.GetString("dailyrewarddata"));
        Click("Day1");
        Assert.Equal(100, Diamonds);
    }

    [Fact]
    public void CollectingAMissionPays50AndMovesToTheNextOne()
    {
        // With mission1 at 2 the mission is completed but not yet collected. Collecting sets it to
        // 3 and shows mission 2, and a second visit leaves it at 3.
        Launch(() => PlayerPrefs.SetInt("mission1", 2));
        PlayToGameOver();
        Assert.Equal("MISSION 1", Text("GameOver/Mission/MissionText"));
        Click("GameOver/Mission");
        Assert.Equal("MISSION COMPLETED", Text("Misson/MissionNo"));
        Assert.Equal("PLAYED GAMES 1 / 10", Text("Misson/PlayedGAmes"));
        int before = Diamonds;
        Click("CollectCoinBtn1");
        Assert.Equal(before + 50, Diamonds);
        Assert.Equal("MISSION 2", Text("Misson/MissionNo"));
        Assert.Equal(3, PlayerPrefs.GetInt("mission1"));
        Click("Misson/Close");
        Host.Wait(0.1f);
        Assert.True(Shown("GameOver"));
        Assert.Equal("MISSION 2", Text("GameOver/Mission/MissionText"));
        Click("GameOver/Mission");
        Assert.Equal(3, PlayerPrefs.GetInt("mission1"));
    }

    [Fact]
    public void VideosStartMissionsAndTheLikePageCompletesMissionThree()
    {
        Launch();
        PlayToGameOver();
        Click("GameOver/Mission");
        Host.Wait(1.2f);
        // The video starts mission 1 (0 to 1). The like page alone completes mission 3 (set to 2)
        // and shows its collect button.
        Click("WatchVideoStartMission1");
        Host.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("mission1"));
        Assert.True(Shown("Mission1CompVideo"));
        Click("FB");
        Assert.Contains("[open] https://www.facebook.com/example-studio-page/", Output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("mission3"));
        Assert.True(Shown("CollectCoinBtn3"));
    }

    [Fact]
    public void CollectingMissionThreeStartsTheMissionTimer()
    {
        Launch(() =>
        {
            // Missions 1 and 2 are already collected. Collecting mission 3 is expected to start
            // the 300 s mission timer, which reads 04:58 after about two seconds.
            PlayerPrefs.SetInt("missioncomplete", 2);
            PlayerPrefs.SetInt("mission1", 3);
            PlayerPrefs.SetInt("mission2", 3);
        });
        PlayToGameOver();
        Assert.False(UiManager.Instance.GameOverScript.MissionTimer.enabled);
        Click("GameOver/Mission");
        Click("FB");
        Click("Misson/Close");
        Click("GameOver/Mission");
        Assert.Equal("MISSION COMPLETED", Text("Misson/MissionNo"));
        Click("CollectCoinBtn3");
        Click("Misson/Close");
        Host.Wait(2.1f);
        Assert.True(UiManager.Instance.GameOverScript.MissionTimer.enabled);
        Assert.Equal("04:58", Text("GameOver/Mission/MissionTimer"));
    }

    [Fact]
    public void EndingMissionOneByVideoStopsTheMissionTimer()
    {
        // A started mission 1 shows the timer. Completing it by video stops the timer, so the
        // "mission" count no longer falls.
        Launch(() => PlayerPrefs.SetInt("mission1", 1));
        PlayToGameOver();
        Assert.True(UiManager.Instance.GameOverScript.MissionTimer.enabled);
        Click("GameOver/Mission");
        Host.Wait(1.2f);
        Click("Mission1CompVideo");
        Host.Wait(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("mission1"));
        Assert.True(Shown("CollectCoinBtn1"));
        Assert.False(UiManager.Instance.GameOverScript.MissionTimer.enabled);
        int left = PlayerPrefs.GetInt("mission");
        Host.Wait(2);
        Assert.Equal(left, PlayerPrefs.GetInt("mission"));
    }
}
