/*
 * Runs a ball shop screen. Show resets the video button, schedules the rewarded-video setup, tints
 * the top panel from the stored "lightmode" value and calls CreateData. CreateData refreshes the
 * diamond total, fills the shop with one item per ball texture and starts a chain of tweens for
 * the preview ball. That chain runs through SetBallPos and BallShow, then alternates BallMoveUp
 * and BallMoveDown until the ball is hidden. Ad events are hooked in OnEnable: the reward event
 * only sets a flag, and the close event turns that flag into a 50-diamond credit. HidePopup goes
 * back to the game-over or main menu, and DestroyObje turns the gameplay objects back on.
 */
using SA.Common.Pattern;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallShopScript : MonoBehaviour
{

    public GiftPopup gIFT;
    /// <summary>
    /// Rare, Regular and Flag are the parents that shop items are sorted under; BallMain,
    /// TrailObject, TopBAr, DestroyBall and CurveObj are moved, retextured or toggled by the tween
    /// chain and by ChangeCurveColor.
    /// </summary>
    public GameObject Rare, Regular, Flag, TopPanel, BallShopPrefeb, AlertPopup, BallMain, TopBAr, GiftPopoup, TrailObject, DestroyBall, CurveObj;

    /// <summary>
    /// Holds each shop item created by CreateBall, so the next CreateBall or DestroyObje can
    /// destroy them.
    /// </summary>
    public List<GameObject> BallShopTemp = new List<GameObject>();
    public Text TotalCoin;
    public Button Video;

    public Button Facebook;
    /// <summary>
    /// Set by OnVideoRewarded and cleared in close, so diamonds are granted only when a reward
    /// event arrived before the ad closed.
    /// </summary>
    bool isVideoRewarded;
    /// <summary>
    /// Assigned in Show only while it is still null, so it keeps pointing at the first instance
    /// that ran Show.
    /// </summary>
    public static BallShopScript Instance = null;
    /// <summary>
    /// These subscriptions pair with the removals in OnDisable, so an inactive shop does not react
    /// to ad events.
    /// </summary>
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
    /// <summary>
    /// The data and amount arguments are ignored; the credit granted in close is a fixed 50.
    /// </summary>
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
        // Scaling by Time.deltaTime keeps the spin rate per second rather than per frame, e.g. 45
        // * 6 = 270 degrees per second on the first axis.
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

    /// <summary>
    /// Only shows the ad; the reward is granted later through the OnRewarded and
    /// OnRewardedVideoAdClosed events hooked in OnEnable.
    /// </summary>
    public void StartVideoRewardAd()
    {

        ShowRewardedVideoAd();


    }

    /// <summary>
    /// Runs when the rewarded video closes. With 120 diamonds stored and a reward received, it
    /// stores 170, shows 170, clears the flag and requests the next video.
    /// </summary>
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
    /// <summary>
    /// Waits one second after Show, then sets the ad unit and starts loading a video.
    /// </summary>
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
        // Initializes LeanTween with a value taken from GameController before any tween in this
        // class starts.
        LeanTween.init(GameController.Instance.LeantweenValue);
        // Kept hidden until BallShow runs at the end of the first two tweens.
        BallMain.SetActive(false);
        if (Instance == null)
        {
            Instance = this;
        }

        // A stored value of 0 selects the light panel color; any other value selects the dark one.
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
    /// <summary>
    /// The "currentplayingball" value must be a valid index into
    /// GameController.Instance.BallTexture, because it is used to pick the texture directly.
    /// </summary>
    public void CreateData()
    {
        gameObject.SetActive(true);
        TotalCoin.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        BallMain.GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
        // Starts the tween chain before the shop items are built; the chain continues through
        // callbacks on later frames.
        MoveTopBar();
        CreateBall();
    }
    void OnClickFacebook()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio/");

    }
    /// <summary>
    /// Destroys any items left from a previous build, then creates one prefab per ball texture.
    /// Indexes 0–27 go under Regular and 28–47 under Flag, both priced at 400; from 48 on they go
    /// under Rare.
    /// </summary>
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
                // The price rises by 400 per rare ball: index 48 costs 400 * 1 = 400, and index 50
                // costs 400 * 3 = 1200.
                int coin = 400 * (x-47);
                    obj.GetComponent<BallShopPrefebScript>().ShowData(x,coin, AlertPopup);
                    obj.transform.SetParent(Rare.transform, false);
                }

                BallShopTemp.Add(obj);
            }
    }

    /// <summary>
    /// If IsShopClickMainMenu is false, the game-over screen is shown and the main menu hidden;
    /// otherwise the main menu is shown and the game-over object turned off. DestroyObje runs in
    /// both cases.
    /// </summary>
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
        // The list is not cleared here; CreateBall clears it on the next build.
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
        // Turns fog back on and reactivates the gameplay objects, then the shop deactivates itself
        // last.
        RenderSettings.fog = true;
        BallAction.Instance.gameObject.SetActive(true);
        GameController.Instance.RubyParent.SetActive(true);
        UiManager.Instance.ScorePanel.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Slides the top bar to local y 30 over one second; its completion starts the ball animation
    /// in SetBallPos.
    /// </summary>
    void MoveTopBar()
    {
        LeanTween.moveLocalY(TopBAr, 30f, 1f).setOnComplete(SetBallPos);

    }

    /// <summary>
    /// Reapplies the ball and trail textures for the current ball index, then moves the hidden ball
    /// and its trail to (-700, -272) over one second before BallShow.
    /// </summary>
    public void SetBallPos()
    {
        BallMain.GetComponent<Renderer>().material.mainTexture = GameController.Instance.BallTexture[PlayerPrefs.GetInt("currentplayingball")];
        BallMain.GetComponent<LineRenderer>().material.mainTexture = GameController.Instance.TrailTextures[PlayerPrefs.GetInt("currentplayingball")];
        BallMain.SetActive(false);
        LeanTween.moveLocal(TrailObject, new Vector3(-700, -272, 0), 1f);
        LeanTween.moveLocal(BallMain, new Vector3(-700, -272, 0), 1f).setOnComplete(BallShow);

    }
    /// <summary>
    /// Hides the DestroyBall effect, shows the ball and brings it to (0, -90), after which the
    /// up/down loop starts.
    /// </summary>
    void BallShow()
    {
        DestroyBall.SetActive(false);
        BallMain.SetActive(true);
        LeanTween.moveLocal(BallMain, new Vector3(0, -90, 0), 1f).setOnComplete(BallMoveUp);
    }

    /// <summary>
    /// BallMoveUp and BallMoveDown schedule each other, swinging the ball between (-80, 56) and (0,
    /// -90) each second. The activeInHierarchy check ends the loop once the ball is hidden, for
    /// example by DestroyObje.
    /// </summary>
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
    /// <summary>
    /// Puts DestroyBall at the preview ball's position and scale, picks one of
    /// BallAction.Instance.color entries 0–5 from the current ball index, and tints DestroyBall and
    /// curve children 0 and 2 with it. The first matching branch decides the color; an index
    /// matching no list keeps the previous colors. ShowAnimCurve then plays the curve.
    /// </summary>
    public void ChangeCurveColor()
    {

        DestroyBall.transform.position = BallMain.transform.position;
        DestroyBall.transform.localScale = BallMain.transform.localScale;
        DestroyBall.SetActive(true);
        int currentBall = PlayerPrefs.GetInt("currentplayingball");
        if (currentBall == 5 || currentBall == 6 || currentBall == 16 || currentBall == 11 || currentBall == 26 || currentBall == 28 || currentBall == 34 || currentBall == 36 || currentBall == 37 || currentBall == 38 || currentBall == 40 || currentBall == 43 || currentBall == 46 || currentBall == 48 || currentBall == 52 || currentBall == 54 || currentBall == 55 || currentBall == 61 || currentBall == 66 || currentBall == 71 || currentBall == 73 || currentBall == 75 || currentBall == 79)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[0];

        }
        else if (currentBall == 4 || currentBall == 7 || currentBall == 8 || currentBall == 22 || currentBall == 27 || currentBall == 30 || currentBall == 31 || currentBall == 41 || currentBall == 42 || currentBall == 44 || currentBall == 56 || currentBall == 62 || currentBall == 64 || currentBall == 67 || currentBall == 68 || currentBall == 70 || currentBall == 72 || currentBall == 78)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[1];
        }
        else if (currentBall == 14 || currentBall == 15 || currentBall == 17 || currentBall == 21)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[2];
        }
        else if (currentBall == 1 || currentBall == 2 || currentBall == 13 || currentBall == 24 || currentBall == 29 || currentBall == 35 || currentBall == 45 || currentBall == 48 || currentBall == 57 || currentBall == 65 || currentBall == 74 || currentBall == 79)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[3];
        }
        else if (currentBall == 10 || currentBall == 12 || currentBall == 18 || currentBall == 20 || currentBall == 23 || currentBall == 25 || currentBall == 32 || currentBall == 39 || currentBall == 47 || currentBall == 50 || currentBall == 51 || currentBall == 53 || currentBall == 58 || currentBall == 59 || currentBall == 69 || currentBall == 77)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[4];
        }
        else if (currentBall == 0 || currentBall == 3 || currentBall == 9 || currentBall == 19 || currentBall == 49 || currentBall == 60 || currentBall == 63 || currentBall == 76)
        {
            DestroyBall.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
            CurveObj.transform.GetChild(0).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
            CurveObj.transform.GetChild(2).transform.gameObject.GetComponent<Renderer>().material.color = BallAction.Instance.color[5];
        }
        StartCoroutine(ShowAnimCurve());
    }

    /// <summary>
    /// Shows curve children 0, 1 and 2 one at a time, 0.05 seconds apart, then hides child 2, about
    /// 0.2 seconds in all.
    /// </summary>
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
