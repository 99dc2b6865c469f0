/*
 * Runs one ball entry in the shop. ShowData fills the entry from the saved ball list, Update keeps
 * the ball in play untappable, and a tap either selects an owned ball, buys a locked one, or shows
 * the alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallShopPrefebScript : MonoBehaviour
{
    public Button BallButton;
    public GameObject BallImage;
    public Text PriceText;
    public GameObject LockImage;
    int BallNo, Price;
    GameObject AlertPopup;

    public void ShowData(int ballNo, int coin, GameObject alertPopup)
    {
        BallNo = ballNo;
        Price = coin;
        AlertPopup = alertPopup;
        gameObject.name = "Ball" + ballNo;
        BallImage.GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[ballNo];
        ListContainer container = JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata"));
        // LockType true means the ball is owned, so IsLocked is its negation, and the price text
        // shows only while the ball is locked.
        bool IsLocked = !container.dataList[ballNo].LockType;
        LockImage.SetActive(IsLocked);
        PriceText.text = IsLocked ? coin.ToString() : string.Empty;
        // A listener is added on every call, so a second ShowData on the same entry makes one tap
        // run OnClickBall twice.
        BallButton.onClick.AddListener(OnClickBall);
    }

    // The current ball's entry can't be tapped.
    void Update()
    {
        BallButton.interactable = PlayerPrefs.GetInt("currentplayingball") != BallNo;
    }

    void OnClickBall()
    {
        SoundManager.Instance.OncliCkSound();
        // The ball list is read fresh from PlayerPrefs on each tap.
        ListContainer container = JsonUtility.FromJson<ListContainer>(PlayerPrefs.GetString("balldata"));
        SomeDataModel Ball = container.dataList[BallNo];
        if (Ball.LockType)
        {
            PlayerPrefs.SetInt("currentplayingball", BallNo);
            BallShopScript.Instance.SetBallPos();
            BallShopScript.Instance.ChangeCurveColor();
        }
        else if (PlayerPrefs.GetInt("totaldiamondcollection") >= Price)
        {
            // A purchase needs diamonds equal to or above the price. For example, 500 diamonds and
            // a price of 300 leaves 200; the ball is saved as owned and current, and the shop
            // hides behind the gift popup.
            PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") - Price);
            container.dataList[BallNo] = new SomeDataModel(BallNo, true, Ball.ballType, Ball._CountryName);
            PlayerPrefs.SetString("balldata", JsonUtility.ToJson(container));
            PlayerPrefs.SetInt("currentplayingball", BallNo);
            BallShopScript.Instance.gameObject.SetActive(false);
            BallShopScript.Instance.gIFT.ShowPopup();
            BallShopScript.Instance.gIFT.OnPurchaseViaBallShop();
        }
        else
        {
            // When diamonds are short, only the alert shows and nothing is spent.
            AlertPopup.SetActive(true);
        }
    }
}
