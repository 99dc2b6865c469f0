/*
 * Checks the menus: the settings popup's toggles, links and Back button, the remove-ads purchase
 * and its effect on the banner, sharing and rating, the back key in each popup, and quitting. Each
 * test starts a fresh process with its own prefs and reads the printed output to see which links,
 * intents and store calls were made.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SettingsSwitchSoundOpenLinksAndGoBackWhereOpened()
    {
        Launch();
        Click("MainMenu/Setting");
        Click("Sound");
        // The Sound tap sets "sound" to 1. A value of 1 means muted, which is why the following
        // taps print no "[sound]" lines.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        // Clearing the output here means the link checks see only the Fb and Nibble taps.
        Output.GetStringBuilder().Clear();
        Click("Fb");
        Click("Nibble");
        Assert.Contains("[open] https://social.example/game-maker-page", Output.ToString());
        Assert.Contains("[open] https://apps.example/details?id=com.example.nibble2048", Output.ToString());
        Assert.DoesNotContain("[sound]", Output.ToString());
        Click("PlayMode");
        Assert.Equal(1, PlayerPrefs.GetInt("lightmode"));
        Assert.Equal("DarkMode", UiManager.Instance.SettingPop.PlayMode.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Back returns to the screen the popup was opened from: the main menu here, and the game
        // over screen further down.
        Click("SettingPopup/Back");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("SettingPopup"));

        PlayToGameOver();
        Click("GameOver/Setting");
        Click("SettingPopup/Back");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void RemoveAdsStaysUnpaidUnlessTheStorePays()
    {
        Launch();
        Click("MainMenu/Setting");
        // AndroidInAppPurchaseManager refuses every purchase until TestPurchasesPay is set. While
        // refused, ShowAdd stays 0 and the scene's banner stays on screen. Once paid, ShowAdd
        // becomes 1 and the banner is hidden.
        Click("RemoveAds");
        Assert.Contains("[billing] purchase removeads: refused", Output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAdd"));
        Assert.True(AdManager.registerdBanners[AdManager.instance.sceneBannerId].IsOnScreen);

        AndroidInAppPurchaseManager.Instance.TestPurchasesPay = true;
        Click("RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("ShowAdd"));
        Assert.False(AdManager.registerdBanners[AdManager.instance.sceneBannerId].IsOnScreen);
    }

    [Fact]
    public void ShareSendsTheGamesLinkAndRateOpensItsPage()
    {
        // 800 diamonds pay for two 400-diamond balls from the shop later in this test.
        Launch(() => PlayerPrefs.SetInt("totaldiamondcollection", 800));
        Click("MainMenu/Setting");
        Click("SettingPopup/Back");
        Click("MainMenu/Share");
        // Exactly one "[android]" line shows that Share started a single intent.
        Assert.Single(Output.ToString().Split('\n'), line => line.StartsWith("[android]"));
        Assert.Contains("[android] com.unity3d.player.UnityPlayerActivity starts Intent { action=android.intent.action.SEND type=text/plain "
            + "android.intent.extra.SUBJECT=Roll On android.intent.extra.TEXT=https://play.google.com/store/apps/details?id=com.jaltalix.RollOn&hl=en }", Output.ToString());

        Click("MainMenu/BallShop");
        Click("Ball1");
        Host.Wait(2.5f);
        Click("PlayViaShop");
        Click("Ball2");
        Host.Wait(2.5f);
        // Clearing the output here limits the single-intent check below to the gift popup's Share
        // and Rate.
        Output.GetStringBuilder().Clear();
        Click("GiftPopup/UIDATA/Share");
        Click("Rate");
        Assert.Contains("android.intent.extra.TEXT=https://apps.example/details?id=com.example.rollon }", Output.ToString());
        Assert.Single(Output.ToString().Split('\n'), line => line.StartsWith("[android]"));
        Assert.Contains("[open] https://social.example/game-maker-page", Output.ToString());
    }

    [Fact]
    public void TheBackKeyOpensTheQuitDialogOrClosesWhatIsOpen()
    {
        Launch();
        // On the main menu Escape opens the quit dialog. With the shop's alert open, Escape closes
        // both the alert and the shop and returns to the menu.
        Host.Key("Escape");
        Assert.True(Shown("GameQuit"));
        Click("No");
        Assert.False(Shown("GameQuit"));

        Click("MainMenu/BallShop");
        Host.Wait(0.5f);
        Click("Ball1");
        Assert.True(Shown("AlertPopup"));
        Host.Key("Escape");
        Assert.False(Shown("AlertPopup"));
        Assert.False(Shown("Canvas/BallShop"));
        Assert.True(Shown("MainMenu"));

        Click("MainMenu/Setting");
        Host.Wait(0.5f);
        Host.Key("Escape");
        Assert.False(Shown("SettingPopup"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void TheBackKeyTakesTheGiftPopupBackToTheShop()
    {
        Launch(() => PlayerPrefs.SetInt("totaldiamondcollection", 400));
        Click("MainMenu/BallShop");
        Click("Ball1");
        Host.Wait(2.5f);
        Host.Key("Escape");
        Assert.False(Shown("GiftPopup"));
        Assert.True(Shown("Canvas/BallShop"));
    }

    [Fact]
    public void QuittingRecordsTheExitTimeThatTheNextStartTakesIntoAccount()
    {
        Launch();
        // The exit time is saved as an HHmm string, and the test accepts any minute between one
        // minute ago and now.
        PlayerPrefs.SetString("dailyrewarddata", "1|5000");
        Host.Key("Escape");
        Click("Yes");
        Assert.True(Engine.QuitRequested);
        Assert.InRange(int.Parse(PlayerPrefs.GetString("gameexittime")), int.Parse(DateTime.Now.AddMinutes(-1).ToString("HHmm")), int.Parse(DateTime.Now.ToString("HHmm")));

        // The test pretends the game exited 70 minutes ago, which is 4200 s. The value 5000 is
        // then expected to become 800, and 740 or 860 allow for a one-minute difference in HHmm.
        // Before 01:10 the test uses +70 minutes, so the HHmm time does not wrap to the previous
        // day.
        PlayerPrefs.SetString("gameexittime", DateTime.Now.AddMinutes(DateTime.Now.TimeOfDay.TotalMinutes >= 70 ? -70 : 70).ToString("HHmm"));
        StartProcess();
        Assert.Contains(PlayerPrefs.GetString("dailyrewarddata"), new[] { "1|800", "1|740", "1|860" });

        Host.Key("Escape");
        // The dialog's Exit button also quits.
        Click("Exit");
        Assert.True(Engine.QuitRequested);
    }
}
