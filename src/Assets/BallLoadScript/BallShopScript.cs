using SA.Common.Pattern;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallShopScript : MonoBehaviour
{

    public GiftPopup gIFT;
    public GameObject Rare, Regular, Flag, TopPanel, BallShopPrefeb, AlertPopup, BallMain, TopBAr, GiftPopoup, TrailObject, DestroyBall, CurveObj;

    public List<GameObject> BallShopTemp = new List<GameObject>();
    public Text TotalCoin;
    public Button Video;

    public Button Facebook;
    bool isVideoRewarded;
    public static BallShopScript Instance = null;
    private void OnEnable()
    {
        AndroidAdMobController.Instance.OnRewardedVideoAdClosed += close;
        AndroidAdMobController.Instance.OnRewarded += OnVideoRewarded;
        Debug.Log(GetType().Name + " Attech ::AndroidAdMobController.Instance.OnRewardedVideoAdClosed");
    }
    private void OnDisable()
    {
        Debug.Log(GetType().Name + " Detech ::AndroidAdMobController.Instance.OnRewardedVideoAdClosed");
        AndroidAdMobController.Instance.OnRewardedVideoAdClosed -= close;
        AndroidAdMobController.Instance.OnRewarded -= OnVideoRewarded;
    }
    void OnVideoRewarded(string data, int amount)
    {
        isVideoRewarded = true;
    }
    // Use this for initialization
    void Start()
    {
        Show();
        Facebook.onClick.AddListener(OnClickFacebook);
    }

    // Update is called once per frame
    void Update()
    {
        BallMain.transform.Rotate(new Vector3(45, -45, -45) * (Time.deltaTime * 6.0f));
    }

    /// <summary>
    /// **Rewarded Video Ad** ... LoadRewardedVideoAd()
    /// </summary>
    public void LoadRewardedVideoAd()
    {
        AndroidAdMobController.Instance.LoadRewardedVideo();
    }

    /// <summary>
    /// **Rewarded Video Ad** ... show()
    /// </summary>
    public void ShowRewardedVideoAd()
    {
        AndroidAdMobController.Instance.ShowRewardedVideo();
    }

    public void StartVideoRewardAd()
    {

        ShowRewardedVideoAd();


    }

    void close()
    {

        if (isVideoRewarded)
        {
            PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 50);
            TotalCoin.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
            isVideoRewarded = false;
            LoadRewardedVideoAd();
        }
    }
    IEnumerator VideoInit()
    {
        yield return new WaitForSeconds(1);
        AndroidAdMobController.Instance.SetRewardedVideoAdUnitID("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        LoadRewardedVideoAd();
    }
    public void Show()
    {
        Video.interactable = true;
        StartCoroutine(VideoInit());
        LeanTween.init(GameController.Instance.LeantweenValue);
        BallMain.SetActive(false);
        if (Instance == null)
        {
            Instance = this;
        }

        if (PlayerPrefs.GetInt("lightmode") == 0)
        {
            TopPanel.GetComponent<Image>().color = new Color32(251, 250, 246, 255);
        }
        else
        {
            TopPanel.GetComponent<Image>().color = new Color32(54, 54, 54, 255);
        }

        CreateData();
    }
    public void CreateData()
    {
        gameObject.SetActive(true);
        TotalCoin.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        BallMain.GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
        MoveTopBar();
        CreateBall();
    }
    void OnClickFacebook()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio/");

    }
    void CreateBall()
    {
            if (BallShopTemp.Count > 0)
            {
                foreach (GameObject item in BallShopTemp)
                {
                    Destroy(item);
                }
                BallShopTemp.Clear();
            }

            for (int x = 0; x < GameController.Instance.BallTexture.Count; x++)
            {
                GameObject obj = Instantiate(BallShopPrefeb);
                if (x < 28)
                {
                    obj.transform.SetParent(Regular.transform, false);
                    obj.GetComponent<BallShopPrefebScript>().ShowData(x,400, AlertPopup);
                }
            if (x > 27 && x < 48)
                {
                    obj.transform.SetParent(Flag.transform, false);
                    obj.GetComponent<BallShopPrefebScript>().ShowData(x,400,AlertPopup);
                }
            else if(x>47)
            {
                int coin = 400 * (x-47);
                    obj.GetComponent<BallShopPrefebScript>().ShowData(x,coin, AlertPopup);
                    obj.transform.SetParent(Rare.transform, false);
                }

                BallShopTemp.Add(obj);
            }
    }

    public void HidePopup()
    {
        SoundManager.Instance.OncliCkSound();
        if (UiManager.Instance.IsShopClickMainMenu == false)
        {
            UiManager.Instance.GameOverScript.gameObject.SetActive(true);
            UiManager.Instance.GameOverScript.Show();
            UiManager.Instance.MainMenuScript.Hide();
        }
        else
        {
            UiManager.Instance.MainMenuScript.Show();
            UiManager.Instance.GameOverScript.gameObject.SetActive(false);
        }
        DestroyObje();

    }

    public void DestroyObje()
    {
        BallMain.SetActive(false);
        foreach (GameObject item in BallShopTemp)
        {
            Destroy(item);
        }
        GameController.Instance.HeadingPanel.SetActive(true);
        GameController.Instance.LeftWallParent.SetActive(true);
        GameController.Instance.RightWallParent.SetActive(true);
        GameController.Instance.BreakerParent.SetActive(true);
        GameController.Instance.RampParent.SetActive(true);
        GameController.Instance.AnimAteBreakerParent.SetActive(true);
        UiManager.Instance.DummyBall.SetActive(true);
        RenderSettings.fog = true;
        BallAction.Instance.gameObject.SetActive(true);
        GameController.Instance.RubyParent.SetActive(true);
        UiManager.Instance.ScorePanel.SetActive(true);
        gameObject.SetActive(false);
    }
    void MoveTopBar()
    {
        LeanTween.moveLocalY(TopBAr, 30f, 1f).setOnComplete(SetBallPos);

    }

    public void SetBallPos()
    {
        BallMain.GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
        BallMain.GetComponent<LineRenderer>().material.mainTexture = GameController.Instance.TrailTextures[PlayerPrefs.GetInt("currentplayingball")];
        BallMain.SetActive(false);
        LeanTween.moveLocal(TrailObject, new Vector3(-700, -272, 0), 1f);
        LeanTween.moveLocal(BallMain, new Vector3(-700, -272, 0), 1f).setOnComplete(BallShow);

    }
    void BallShow()
    {
        DestroyBall.SetActive(false);
        BallMain.SetActive(true);
        LeanTween.moveLocal(BallMain, new Vector3(0, -90, 0), 1f).setOnComplete(BallMoveUp);
    }

    void BallMoveUp()
    {
        if (BallMain.activeInHierarchy)
        {
            LeanTween.moveLocal(BallMain, new Vector3(-80, 56, 0), 1f).setOnComplete(BallMoveDown);
        }
    }

    void BallMoveDown()
    {
        if (BallMain.activeInHierarchy)
        {
            LeanTween.moveLocal(BallMain, new Vector3(0, -90, 0), 1f).setOnComplete(BallMoveUp);
        }

    }
    public void ChangeCurveColor()
    {

        DestroyBall.transform.position = BallMain.transform.position;
        DestroyBall.transform.localScale = BallMain.transform.localScale;
        DestroyBall.SetActive(true);
        int total = PlayerPrefs.GetInt("currentplayingball");
        if (total == 5 || total == 6 || total == 16 || total == 11 || total == 26 || total == 28 || total == 34 || total == 36 || total == 37 || total == 38 || total == 40 || total == 43 || total == 46 || total == 48 || total == 52 || total == 54 || total == 55 || total == 61 || total == 66 || total == 71 || total == 73 || total == 75 || total == 79)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];

        }
        else if (total == 4 || total == 7 || total == 8 || total == 22 || total == 27 || total == 30 || total == 31 || total == 41 || total == 42 || total == 44 || total == 56 || total == 62 || total == 64 || total == 67 || total == 68 || total == 70 || total == 72 || total == 78)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
        }
        else if (total == 14 || total == 15 || total == 17 || total == 21)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
        }
        else if (total == 1 || total == 2 || total == 13 || total == 24 || total == 29 || total == 35 || total == 45 || total == 48 || total == 57 || total == 65 || total == 74 || total == 79)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
        }
        else if (total == 10 || total == 12 || total == 18 || total == 20 || total == 23 || total == 25 || total == 32 || total == 39 || total == 47 || total == 50 || total == 51 || total == 53 || total == 58 || total == 59 || total == 69 || total == 77)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
        }
        else if (total == 0 || total == 3 || total == 9 || total == 19 || total == 49 || total == 60 || total == 63 || total == 76)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
        }
        StartCoroutine(ShowAnimCurve());
    }

    IEnumerator ShowAnimCurve()
    {
        yield return new WaitForSeconds(0.05f);
        CurveObj.transform.GetChild(0).transform.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        CurveObj.transform.GetChild(0).transform.gameObject.SetActive(false);
        CurveObj.transform.GetChild(1).transform.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        CurveObj.transform.GetChild(0).transform.gameObject.SetActive(false);
        CurveObj.transform.GetChild(1).transform.gameObject.SetActive(false);
        CurveObj.transform.GetChild(2).transform.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        CurveObj.transform.GetChild(2).transform.gameObject.SetActive(false);

    }


}
