/*
 * Drives the ball shop UI through the Game base class. Each test launches, clicks objects by name,
 * waits on Host so the UI can settle, then checks child counts, texts, visibility, saved
 * preferences and the diamond balance. Unlocked reads a ball's lock flag by parsing the "balldata"
 * preference as JSON.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Game
{
    /// <summary>
    /// Returns the LockType flag of entry id; the tests expect it true once a ball is bought.
    /// </summary>
    static bool Unlocked(int id) => JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata")).dataList[id].LockType;

    [Fact]
    public void TheShopListsEveryBallWithItsPriceAndSelectsAnUnlockedOne()
    {
        Launch();
        Click("MainMenu/BallShop");
        Host.Wait(1);
        BallShopScript shop = UiManager.Instance.BallShop;
        // The three groups hold 28 + 20 + 32 = 80 entries in all.
        Assert.Equal(28, shop.Regular.transform.childCount);
        Assert.Equal(20, shop.Flag.transform.childCount);
        Assert.Equal(32, shop.Rare.transform.childCount);
        Assert.Equal("400", Text("Ball27/PriceText"));
        Assert.Equal("800", Text("Ball49/PriceText"));
        Assert.Equal("", Text("Ball28/PriceText"));
        Assert.True(Shown("Ball1/LockImage"));
        Assert.False(Shown("Ball48/LockImage"));

        Click("Ball28");
        Assert.Equal(28, PlayerPrefs.GetInt("currentplayingball"));
        Host.Wait(0.5f);
        Assert.False(shop.BallShopTemp[28].GetComponent<UnityEngine.UI.Button>().interactable);
        // The destroy-ball preview takes the first colour of BallAction.
        Assert.Equal(BallAction.Instance.color[0], shop.DestroyBall.GetComponent<Renderer>().material.color);

        Click("Video");
        Host.Wait(0.1f);
        Assert.Equal(50, Diamonds);
        Click("TopBAr/Back");
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("Canvas/BallShop"));
    }

    [Fact]
    public void BuyingALockedBallPaysUnlocksAndReturnsToTheShop()
    {
        // The balance starts at 500, so reaching 100 after buying Ball1 means it cost 400.
        Launch(() => PlayerPrefs.SetInt("totaldiamondcollection", 500));
        Click("MainMenu/BallShop");
        Click("Ball1");
        Assert.Equal(100, Diamonds);
        Assert.True(Unlocked(1));
        Assert.Equal(1, PlayerPrefs.GetInt("currentplayingball"));
        Host.Wait(2.5f);
        Assert.Equal("REGULAR", Text("GiftPopup/UIDATA/BallTYpeText"));
        Click("PlayViaShop");
        Assert.True(Shown("Canvas/BallShop"));
        Assert.False(Shown("GiftPopup"));

        // With 100 diamonds left, Ball2 is refused: an alert shows, and the balance, lock state
        // and current ball stay unchanged.
        Click("Ball2");
        Assert.True(Shown("AlertPopup"));
        Assert.Equal(100, Diamonds);
        Assert.False(Unlocked(2));
        Assert.Equal(1, PlayerPrefs.GetInt("currentplayingball"));
    }

    [Fact]
    public void BackReturnsToTheGameOverScreenWhereTheShopWasOpened()
    {
        Launch();
        PlayToGameOver();
        Click("GameOver/BallShop");
        // Back must return to the screen that opened the shop, not always to MainMenu.
        Click("TopBAr/Back");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("MainMenu"));
    }
}
