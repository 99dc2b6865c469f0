/*
 * Drives the end-of-round panel: it shows the score and diamond balance, offers paid and free ball
 * unlocks, a timed present, rewarded-video gems, a day/night toggle and links to other panels.
 * Start wires the button listeners and calls Show, which rebuilds the unlocked-ball list from the
 * "balldata" JSON in PlayerPrefs and starts the entry tweens and the repeating button shine.
 * Update then redraws every label, sprite and button state from PlayerPrefs each frame, so
 * PlayerPrefs is the shared state between the click handlers and the display. A purchase writes
 * back to PlayerPrefs and the JSON, then GOBack slides the panel away before Hide deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SA.Common.Pattern;
using UnityEngine.SocialPlatforms;

public class GameOver : MonoBehaviour {
    #region Variable
    /// <summary>
    /// Sprites swapped onto the present, new-ball and rare-ball buttons to show whether each can be
    /// used right now.
    /// </summary>
    public Sprite EnableButton;
    public Sprite DisableButton;
    public GameObject Circle1;
    public GameObject Circle2;
    public GameObject WhiteLine;
    public GameObject PlusIcon;
    public Button Restart;
    public Button RareBall;
    public Button NewBall;
    public Button PresentReady;
    public Button Brightness;
    public Button LeaderBoard;
    public Button Share;
    public Button Setting;
    public Button BallShop;
    public Button Mission;
    public Button GetGemVideoBtn;
    public Button GetGemVideo;
    /// <summary>
    /// Which of the four buttons gets the next white-line shine: 0 brightness, 1 new ball, 2 rare
    /// ball, 3 present. Each shine coroutine sets the next value when it ends, so the cycle wraps
    /// 0→1→2→3→0.
    /// </summary>
    int Count;
    public Text TotalDiamond;
    public Text PresentTimer;
    public Text MissionText;
    public Text JumpWall;
    public Text PlayLightMode;
    public Text MissionTimer;
    public Text CurrentgameScore;
    public Text RarealertCointext;
    /// <summary>
    /// Deserialized ball list, loaded in Show. The purchase handlers edit it in place and write it
    /// back, so Show must run before either purchase.
    /// </summary>
    ListContainer container;
    string json;
    public GiftPopup GiftPopScript;
    public Sprite DayMode, NightMOde;
    public GameObject KeepPlayIngPopup;
    /// <summary>
    /// Diamonds to credit when the current rewarded video closes with a reward: StartVideo sets 50
    /// and OnClickGetGems sets 100 just before showing the ad.
    /// </summary>
    public int Coin;
    /// <summary>
    /// Indices into container.dataList whose LockType is true, rebuilt on every Show.
    /// </summary>
    public List<int> UnLockedBall = new List<int>();
    /// <summary>
    /// Scratch list of candidate ball indices not yet unlocked, in ascending order, refilled by
    /// each purchase handler.
    /// </summary>
    public List<int> GetNewBall = new List<int>();
    public int MissionPopupShowno;
    [HideInInspector]
    public bool IscoinAdd = true;
    /// <summary>
    /// Set by the reward callback and read and cleared in close, so gems are credited only when the
    /// closed video actually paid out.
    /// </summary>
    bool isVideoRewarded;
    #endregion

    private void Start() {

        RareBall.onClick.AddListener(OnClickRareBall);
        NewBall.onClick.AddListener(OnclickNewBall);
        PresentReady.onClick.AddListener(OnClickPresentIsReady);
        Brightness.onClick.AddListener(OnClickPlayeMode);
        Mission.onClick.AddListener(OnClickMission);
        Restart.onClick.AddListener(OnCliCkRestart);
        Share.onClick.AddListener(OnClickShare);
        LeaderBoard.onClick.AddListener(OnClickLeaderboard);
        GetGemVideo.onClick.AddListener(OnClickGetGems);
        // Show runs only after the listeners are attached, so the panel is interactive as soon as
        // it appears.
        Show();
    }
    /// <summary>
    /// - AD START -
    /// </summary>
    //Prototype to invoke our function to load a new ad.
    #region AD
    public void LoadRewardedVideoAd() {
        Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }
    
    //Show our Rewarded video banner
    public void ShowRewardedVideoAd() {
        Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
    }
    /// <summary>
    /// Ad callbacks are attached while the panel is active and detached in OnDisable, so a hidden
    /// panel does not react to ads closed elsewhere.
    /// </summary>
    void OnEnable() {
        Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += close;
        Singleton<AndroidAdMobController>.Instance.OnRewarded += OnVideoRewarded;
        Debug.Log(GetType().Name + " Attech ::AndroidAdMobController.Instance.OnRewardedVideoAdClosed");
    }
    void OnDisable() {
        Debug.Log(GetType().Name + " Detech :: AndroidAdMobController.Instance.OnRewardedVideoAdClosed");
        Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed -= close;
        Singleton<AndroidAdMobController>.Instance.OnRewarded -= OnVideoRewarded;
        // Also stops the shine and entry coroutines, which would otherwise resume when the panel
        // is next enabled.
        StopAllCoroutines();
    }
    void OnVideoRewarded(string data, int amount)
    {
        isVideoRewarded = true;
    }
    /// <summary>
    /// Checks only that some network is reachable before showing the ad; with no network the click
    /// just plays the sound.
    /// </summary>
    public void StartVideo()
    {
        SoundManager.Instance.OncliCkSound();
        if(Application.internetReachability!=NetworkReachability.NotReachable)
        {
            Coin = 50;
            ShowRewardedVideoAd();
        }
        
    }
    /// <summary>
    /// Called when the rewarded video is closed. If the reward callback fired first, adds Coin to
    /// the stored diamonds (for example 120 + 100 = 220 after the gem button). Either way it resets
    /// the flag and loads the next video so the following click has an ad ready.
    /// </summary>
    private void close()
    {
        if(isVideoRewarded)
        {
            PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + Coin);
            isVideoRewarded = false;
            LoadRewardedVideoAd();
        }
        else
        {
            isVideoRewarded = false;
            LoadRewardedVideoAd();
        }
        
    }
    #endregion
    /// <summary>
    /// Runs every frame, so any sprite or text a click handler sets is replaced here on the next
    /// frame by the values PlayerPrefs holds.
    /// </summary>
    void Update()
    {
        if (UiManager.Instance.IsMissionTimer && PlayerPrefs.GetInt("mission") <= 1)
        {
            MissionTimer.enabled = false;
        }
        // Shows the next mission number, one past the completed count: 2 completed gives "MISSION
        // 3".
        MissionText.text = "MISSION " + (PlayerPrefs.GetInt("missioncomplete") + 1).ToString();
        TotalDiamond.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        // Moves the plus icon left as the balance gains digits: "7" puts it at x 330, "45" at 280,
        // and anything of three or more characters at 200.
        int textlenght = TotalDiamond.text.Length;
        if (textlenght == 1)
        {
            PlusIcon.transform.localPosition = new Vector3(330, 865, 0);
        }
        else if (textlenght == 2)
        {
            PlusIcon.transform.localPosition = new Vector3(280, 865, 0);
        }
        else
        {
            PlusIcon.transform.localPosition = new Vector3(200, 865, 0);
        }

        if (PlayerPrefs.GetInt("lightmode") == 0)
        {
            Brightness.gameObject.GetComponent<Image>().sprite = NightMOde;
            PlayLightMode.text = "ENABLE NIGHT MODE";
        }
        else
        {
            Brightness.gameObject.GetComponent<Image>().sprite = DayMode;
            PlayLightMode.text = "ENABLE DAY MODE";
        }

        // A stored countdown of 0 means the present can be claimed; child 2 of the button is the
        // badge image shown only then.
        if (PlayerPrefs.GetInt("nextpresentin") == 0)
        {
            PresentReady.interactable = true;
            PresentReady.gameObject.GetComponent<Image>().sprite = EnableButton;
            PresentReady.transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            PresentReady.transform.GetChild(2).gameObject.GetComponent<Image>().enabled = false;
            PresentReady.interactable = false;
            PresentReady.gameObject.GetComponent<Image>().sprite = DisableButton;
        }

        // A new ball costs 400 diamonds. When the player can't afford it, child 1 shows the
        // shortfall and child 3 is hidden: 250 diamonds shows "150".
        if (PlayerPrefs.GetInt("totaldiamondcollection") >= 400)
        {
            NewBall.gameObject.GetComponent<Image>().sprite = EnableButton;
            NewBall.transform.GetChild(1).gameObject.GetComponent<Text>().enabled = false;
            NewBall.transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            NewBall.transform.GetChild(1).gameObject.GetComponent<Text>().enabled = true;
            NewBall.transform.GetChild(3).gameObject.GetComponent<Image>().enabled = false;
            NewBall.gameObject.GetComponent<Image>().sprite = DisableButton;
            NewBall.transform.GetChild(1).gameObject.GetComponent<Text>().text = (400 - PlayerPrefs.GetInt("totaldiamondcollection")).ToString();
        }

        int totalJump = PlayerPrefs.GetInt("totaljump");
        int rareBallCount = PlayerPrefs.GetInt("rereballcount");
        // The rare-ball price in jumps grows with "rereballcount": a count of 2 needs 800 jumps. A
        // missing key reads as 0, which makes the threshold 0.
        if (totalJump >= (rareBallCount * 400))
        {
            RareBall.gameObject.GetComponent<Image>().sprite = EnableButton;
            RareBall.transform.GetChild(1).gameObject.GetComponent<Text>().enabled = false;
            RareBall.transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            RareBall.transform.GetChild(3).gameObject.GetComponent<Image>().enabled = false;
            RareBall.transform.GetChild(1).gameObject.GetComponent<Text>().enabled = true;
            RareBall.gameObject.GetComponent<Image>().sprite = DisableButton;
            // Shows the jumps still needed: count 2 and 500 jumps shows "300".
            RareBall.transform.GetChild(1).gameObject.GetComponent<Text>().text = ((PlayerPrefs.GetInt("rereballcount") * 400) - PlayerPrefs.GetInt("totaljump")).ToString();
        }
    }

    /// <summary>
    /// Counts how often the mission panel was opened from here, then opens it and slides this panel
    /// away.
    /// </summary>
    void OnClickMission()
    {
       
        SoundManager.Instance.OncliCkSound();
        MissionPopupShowno++;
        UiManager.Instance.Misson.Show();
        GOBack();
        Hide();
    }

    public void Hide()
    {
        StopAllCoroutines();
        CancelInvoke();
        this.gameObject.SetActive(false);
    }

    public void ShowSetting()
    {
        GOBack();
        UiManager.Instance.SettingPop.Show();
    }

    public void ShopBall()
    {
        GOBack();
        UiManager.Instance.BallShop.Show();
    }

    /// <summary>
    /// Resets the game state before reloading the gameplay scene.
    /// </summary>
    public void OnCliCkRestart()
    {
        SoundManager.Instance.OncliCkSound();
        GameController.Instance.GameRestart();
        SceneManager.LoadScene("GamePlay");
    }

    public void OnClickLeaderboard()
    {
        SoundManager.Instance.OncliCkSound();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UiManager.Instance.ShowLeaderBoard();
        }
        
    }

    public void OnClickShare()
    {
        SoundManager.Instance.OncliCkSound();
        UiManager.Instance.ShareGame();
    }
    /// <summary>
    /// Waits one second before setting the ad unit and loading the first rewarded video.
    /// </summary>
    IEnumerator VideoInit()
    {
        yield return new WaitForSeconds(1f);
        Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID("YOUR_REWARDED_AD_UNIT_ID");
        LoadRewardedVideoAd();
    }
    /// <summary>
    /// Public entry point for showing the panel; Start calls it, and it can be called again to
    /// reopen the panel, which rebuilds the unlocked list and restarts all animations.
    /// </summary>
    public void Show()
    {
        this.gameObject.SetActive(true);
        LeanTween.init(GameController.Instance.LeantweenValue);
        StartCoroutine(VideoInit());
        CurrentgameScore.text = GameController.Instance.Score.ToString();
        // Random.Range(0, 100) gives 0–99, half of them even, so the gem-video and rare-ball
        // buttons each take the shared slot about half the time.
        int TempVal = Random.Range(0, 100);
        if (TempVal % 2 == 0)
        {
            GetGemVideo.gameObject.SetActive(true);
            RareBall.gameObject.SetActive(false);
            Debug.Log("this is 0");
        }
        else
        {
            GetGemVideo.gameObject.SetActive(false);
            RareBall.gameObject.SetActive(true);
            Debug.Log("this is 1");
        }
        if (PlayerPrefs.GetInt("lightmode") == 0)
        {
            Brightness.gameObject.GetComponent<Image>().sprite = NightMOde;
        }
        else
        {
            Brightness.gameObject.GetComponent<Image>().sprite = DayMode;
        }
        JumpWall.text = PlayerPrefs.GetInt("bestscore").ToString();
        bool BallLockSatate = false;
        // "LockType" true marks a ball as owned; the index of each such entry in the list is
        // stored.
        json = PlayerPrefs.GetString("balldata");
        container = JsonUtility.FromJson<ListContainer>(json);
        UnLockedBall.Clear();
        for (int i = 0; i < container.dataList.Count; i++)
        {
            BallLockSatate = container.dataList[i].LockType; if (BallLockSatate == true)
            {
                UnLockedBall.Add(i);
            }
        }
        TotalDiamond.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();

        // Turns both circles back to 0, undoing the ±120 from GOBack.
        LeanTween.rotateZ(Circle1, 0, 1.5f);
        LeanTween.rotateZ(Circle2, 0, 1.5f);
        PresentReadyBtnUp();
        StartCoroutine(ShowAnim());
        RestartZoomIn();
        // Starts the shine cycle: one button every 4 seconds, first after 4 seconds, until Hide
        // cancels it.
        InvokeRepeating("Repeatwhiteline", 4f, 4f);
    }
    void OnClickGetGems()
    {
        SoundManager.Instance.OncliCkSound();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Coin = 100;
            ShowRewardedVideoAd();
        }

    }
    /// <summary>
    /// Buys the lowest-numbered unowned ball among indices 0–47 for 400 diamonds; with too few
    /// diamonds it opens the gem panel instead.
    /// </summary>
    void OnclickNewBall()
    {
        SoundManager.Instance.OncliCkSound();
        if (UnityEngine.PlayerPrefs.GetInt("totaldiamondcollection") >= 400)
        {
            GetNewBall.Clear();
            int ballNo = 0;
            // ballNo stays equal to i, so every index 0–47 is added and then removed again if
            // UnLockedBall holds it; owned {0,1,3} leaves candidates starting 2, 4, 5.
            for (int i = 0; i < 48; i++)
            {
                if (i != 0)
                {
                    ballNo += 1;
                }
                GetNewBall.Add(ballNo);
                foreach (int j in UnLockedBall)
                {
                    if (ballNo == j)
                    {
                        GetNewBall.Remove(ballNo);
                    }
                }
            }
            // Every ball in the range is already owned, so nothing is charged or saved.
            if (GetNewBall.Count == 0) return;
            PlayerPrefs.SetInt("currentplayingball", GetNewBall[0]);
            SomeDataModel NewBallData = container.dataList[GetNewBall[0]];
            // The entry is removed and a new one is inserted at the same index with LockType true,
            // keeping its ball type and country name, so list order and every other index stay
            // unchanged.
            container.dataList.RemoveAt(GetNewBall[0]);
            UnityEngine.PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") - 400);
            container.dataList.Insert(GetNewBall[0], new SomeDataModel(GetNewBall[0], true, NewBallData.ballType, NewBallData._CountryName));
            container = new ListContainer(container.dataList);
            // Saving the JSON makes the unlock persist and lets the next Show count the ball as
            // owned.
            json = JsonUtility.ToJson(container);
            UnityEngine.PlayerPrefs.SetString("balldata", json);
            // Shows the gift popup, then leaves the panel through the same slide-out and Hide as
            // the mission button.
            GiftPopScript.ShowPopup();
            GiftPopScript.OnPurchaseViaGameOver();
            GOBack();
            Hide();
        }
        else
        {
            UiManager.Instance.OpenGetGemsPanel();
        }
    }

    /// <summary>
    /// Same purchase flow as OnclickNewBall, but over indices 48–79 and paid in jumps instead of
    /// diamonds; if there are too few jumps it opens a popup that says how many are missing.
    /// </summary>
    void OnClickRareBall()
    {
        SoundManager.Instance.OncliCkSound();
        int totalJump = PlayerPrefs.GetInt("totaljump");
        int rareBallCount = PlayerPrefs.GetInt("rereballcount");
        if (totalJump >= (rareBallCount * 400))
        {
            GetNewBall.Clear();
            int ballNo = 48;
            for (int i = 0; i < 32; i++)
            {
                if (i != 0)
                {
                    ballNo += 1;
                }
                GetNewBall.Add(ballNo);
                foreach (int j in UnLockedBall)
                {
                    if (ballNo == j)
                    {
                        GetNewBall.Remove(ballNo);
                    }
                }
            }
            if (GetNewBall.Count == 0) return;
            PlayerPrefs.SetInt("currentplayingball", GetNewBall[0]);
            SomeDataModel NewBallData = container.dataList[GetNewBall[0]];
            container.dataList.RemoveAt(GetNewBall[0]);
            // Spends the jumps at the old price, for example 900 − 800 leaves 100.
            UnityEngine.PlayerPrefs.SetInt("totaljump", UnityEngine.PlayerPrefs.GetInt("totaljump") - (UnityEngine.PlayerPrefs.GetInt("rereballcount") * 400));
            // Sets the next price from the index bought: index 48 gives count 1 (400 jumps next),
            // index 52 gives count 5 (2000 jumps next).
            UnityEngine.PlayerPrefs.SetInt("rereballcount", GetNewBall[0] - 47);
            container.dataList.Insert(GetNewBall[0], new SomeDataModel(GetNewBall[0], true, NewBallData.ballType, NewBallData._CountryName));
            container = new ListContainer(container.dataList);
            json = JsonUtility.ToJson(container);
            UnityEngine.PlayerPrefs.SetString("balldata", json);
            GiftPopScript.ShowPopup();
            GiftPopScript.OnPurchaseViaGameOver();
            GOBack();
            Hide();
        }
        else
        {
            KeepPlayIngPopup.SetActive(true);
            // A float, so large shortfalls show in thousands with a decimal: 1500 shows "GET 1.5k
            // JUMP MORE", 300 shows "GET 300 JUMP MORE".
            float jumpsLeft = (PlayerPrefs.GetInt("rereballcount") * 400) - PlayerPrefs.GetInt("totaljump");
            if (jumpsLeft > 999)
            {
                jumpsLeft = jumpsLeft / 1000;
                RarealertCointext.text = "GET " + jumpsLeft + "k JUMP MORE";
            }
            else
            {
                RarealertCointext.text = "GET " + jumpsLeft + " JUMP MORE";
            }
        }
    }

    /// <summary>
    /// Flips "lightmode" between 0 and 1; Update reads the new value on the next frame, so its
    /// sprite and label are what stays on screen.
    /// </summary>
    void OnClickPlayeMode()
    {
        SoundManager.Instance.OncliCkSound();
        if (UnityEngine.PlayerPrefs.GetInt("lightmode") == 0)
        {
            UnityEngine.PlayerPrefs.SetInt("lightmode", 1);
            Brightness.gameObject.GetComponent<Image>().sprite = NightMOde;
            PlayLightMode.text = "ENABLE NIGHT MODE";
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt("lightmode", 0);
            Brightness.gameObject.GetComponent<Image>().sprite = DayMode;
            PlayLightMode.text = "ENABLE DAY MODE";
        }
    }

    /// <summary>
    /// Claims the present: plays the coin animation, adds 100 diamonds and restarts the countdown.
    /// </summary>
    void OnClickPresentIsReady()
    {
        SoundManager.Instance.OncliCkSound();
        coinAnimation.CoinAnim.coinShow();
        // Stops the previous countdown first so only one timer coroutine counts "nextpresentin"
        // down.
        if (UiManager.Instance.TImerRoutine != null)
        {
            UiManager.Instance.StopCoroutine(UiManager.Instance.TImerRoutine);
        }
        // The integer Random.Range excludes its upper bound, so the next wait is 300–599.
        PlayerPrefs.SetInt("nextpresentin", Random.Range(300, 600));
        PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 100);
        TotalDiamond.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();
        UiManager.Instance.TImerRoutine = UiManager.Instance.StartCoroutine(UiManager.Instance.PresentReadyTimer());
    }

    /// <summary>
    /// Each call starts the shine for the button chosen by Count; the coroutine advances Count only
    /// when it ends, 0.4 seconds later.
    /// </summary>
    void Repeatwhiteline()
    {
        switch (Count)
        {
            case 0:
                StartCoroutine(BrightnessWhiteLine());
                break;

            case 1:
                StartCoroutine(NewBallWhiteLine());
                break;

            case 2:
                StartCoroutine(RareBallWhiteLine());
                break;

            case 3:
                StartCoroutine(PresentWhiteLine());
                break;
        }
    }

    /// <summary>
    /// Slides the button's last child, the white line, to x 410 over 0.4 seconds, then hides it and
    /// puts it back at x −410 for the next pass. The other three shine coroutines do the same on
    /// their own button.
    /// </summary>
    IEnumerator BrightnessWhiteLine()
    {
        int GOValue = Brightness.gameObject.transform.childCount - 1;
        Brightness.gameObject.transform.GetChild(GOValue).gameObject.SetActive(true);
        LeanTween.moveLocalX(Brightness.gameObject.transform.GetChild(GOValue).gameObject, 410, 0.4f);
        yield return new WaitForSeconds(0.4f);
        Brightness.gameObject.transform.GetChild(GOValue).gameObject.SetActive(false);
        Brightness.gameObject.transform.GetChild(GOValue).gameObject.transform.localPosition = new Vector3(-410, 0, 0);
        Count = 1;
    }
    IEnumerator NewBallWhiteLine()
    {
        int GOValue = NewBall.gameObject.transform.childCount - 1;
        NewBall.gameObject.transform.GetChild(GOValue).gameObject.SetActive(true);
        LeanTween.moveLocalX(NewBall.gameObject.transform.GetChild(GOValue).gameObject, 410, 0.4f);
        yield return new WaitForSeconds(0.4f);
        NewBall.gameObject.transform.GetChild(GOValue).gameObject.SetActive(false);
        NewBall.gameObject.transform.GetChild(GOValue).gameObject.transform.localPosition = new Vector3(-410, 0, 0);
        Count = 2;
    }
    IEnumerator RareBallWhiteLine()
    {
        int GOValue = RareBall.gameObject.transform.childCount - 1;
        RareBall.gameObject.transform.GetChild(GOValue).gameObject.SetActive(true);
        LeanTween.moveLocalX(RareBall.gameObject.transform.GetChild(GOValue).gameObject, 410, 0.4f);
        yield return new WaitForSeconds(0.4f);
        RareBall.gameObject.transform.GetChild(GOValue).gameObject.SetActive(false);
        RareBall.gameObject.transform.GetChild(GOValue).gameObject.transform.localPosition = new Vector3(-410, 0, 0);
        Count = 3;
    }
    IEnumerator PresentWhiteLine()
    {
        int GOValue = PresentReady.gameObject.transform.childCount - 1;
        PresentReady.gameObject.transform.GetChild(GOValue).gameObject.SetActive(true);
        LeanTween.moveLocalX(PresentReady.gameObject.transform.GetChild(GOValue).gameObject, 410, 0.4f);
        yield return new WaitForSeconds(0.4f);
        PresentReady.gameObject.transform.GetChild(GOValue).gameObject.SetActive(false);
        PresentReady.gameObject.transform.GetChild(GOValue).gameObject.transform.localPosition = new Vector3(-410, 0, 0);
        Count = 0;
    }

    /// <summary>
    /// Sends the panel off screen: the circles turn −120 and +120, the four large buttons drop to y
    /// −1100 and the bottom row to y −416, each over one second. The callers run it before opening
    /// another panel or hiding this one.
    /// </summary>
    public void GOBack()
    {
        LeanTween.rotateZ(Circle1.gameObject, -120, 1f);
        LeanTween.rotateZ(Circle2.gameObject, 120, 1f);
        LeanTween.moveLocalY(Brightness.gameObject, -1100, 1f);
        LeanTween.moveLocalY(RareBall.gameObject, -1100, 1f);
        LeanTween.moveLocalY(NewBall.gameObject, -1100, 1f);
        LeanTween.moveLocalY(PresentReady.gameObject, -1100, 1f);
        LeanTween.moveLocalY(Restart.gameObject, -416, 1f);
        LeanTween.moveLocalY(Share.gameObject, -416, 1f);
        LeanTween.moveLocalY(LeaderBoard.gameObject, -416, 1f);
        LeanTween.moveLocalY(Setting.gameObject, -416, 1f);
        LeanTween.moveLocalY(BallShop.gameObject, -416, 1f);
    }

    /// <summary>
    /// Moves the mission button to x 340 and back in 0.1-second ping-pong loops, then turns the
    /// circles back to 0 when done.
    /// </summary>
    public void MissionBtnAnim()
    {
        LeanTween.moveX(Mission.gameObject, 340, 0.10f).setLoopPingPong(4).setOnComplete(RotateMissionCircle);
    }
    public void RotateMissionCircle()
    {
        LeanTween.rotateZ(Circle1, 0, 1.5f);
        LeanTween.rotateZ(Circle2, 0, 1.5f);
    }
    /// <summary>
    /// After a 2-second pause, makes the bottom-row buttons bounce 20 units up and back, staggered
    /// 0.1 seconds apart: restart first, then leaderboard and share, then ball shop and settings.
    /// </summary>
    IEnumerator ShowAnim()
    {
        yield return new WaitForSeconds(2f);
        RestartShowUp();
        yield return new WaitForSeconds(0.1f);
        LeaderShareShowUp();
        yield return new WaitForSeconds(0.1f);
        BallSettingShowUp();
        yield return new WaitForSeconds(0.2f);
    }

    void RestartShowUp()
    {
        LeanTween.moveLocalY(Restart.gameObject, 20, .2f).setOnComplete(RestartShowDown);
    }
    void RestartShowDown()
    {
        LeanTween.moveLocalY(Restart.gameObject, 0, .2f).setLoopPingPong(1);
    }
    void LeaderShareShowUp()
    {
        LeanTween.moveLocalY(LeaderBoard.gameObject, 20, .2f);
        LeanTween.moveLocalY(Share.gameObject, 20, .2f).setOnComplete(LeaderShareShowDown);
    }
    void LeaderShareShowDown()
    {
        LeanTween.moveLocalY(LeaderBoard.gameObject, 0, .2f).setLoopPingPong(1);
        LeanTween.moveLocalY(Share.gameObject, 0, .2f).setLoopPingPong(1);
    }

    void BallSettingShowUp()
    {
        LeanTween.moveLocalY(BallShop.gameObject, 20, .2f);
        LeanTween.moveLocalY(Setting.gameObject, 20, .2f).setOnComplete(BallSettingShowDown);
    }

    void BallSettingShowDown()
    {
        LeanTween.moveLocalY(BallShop.gameObject, 0, .2f).setLoopPingPong(1);
        LeanTween.moveLocalY(Setting.gameObject, 0, .2f).setLoopPingPong(1);
    }

    void BrighnessBtnUp()
    {
        LeanTween.moveLocalY(Brightness.gameObject, 100, 0.2f);
    }

    /// <summary>
    /// Only one of the gem-video and rare-ball buttons is active, but both tweens chain to the
    /// brightness step, so it runs whichever one shows.
    /// </summary>
    void RareBallBtnUp()
    {
        LeanTween.moveLocalY(GetGemVideo.gameObject, -75, 0.2f).setOnComplete(BrighnessBtnUp);
        LeanTween.moveLocalY(RareBall.gameObject, -75, 0.2f).setOnComplete(BrighnessBtnUp);
    }

    void NewBallBtnUp()
    {
        LeanTween.moveLocalY(NewBall.gameObject, -250, 0.2f).setOnComplete(RareBallBtnUp);
    }

    /// <summary>
    /// First step of the entry chain: the present button rises to −425 over 0.5 seconds, then new
    /// ball to −250, the shared slot to −75 and brightness to 100, each 0.2 seconds and started
    /// when the previous one completes.
    /// </summary>
    void PresentReadyBtnUp()
    {
        LeanTween.moveLocalY(PresentReady.gameObject, -425, 0.5f).setOnComplete(NewBallBtnUp);
    }

    /// <summary>
    /// Pulsing loop for the restart button: grows to 1.1 in 0.5 seconds, returns to 1 with
    /// ping-pong, holds for 3 seconds, then calls this method again.
    /// </summary>
    void RestartZoomIn()
    {
        LeanTween.scale(Restart.gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setOnComplete(RestartZoomOut);
    }

    void RestartZoomOut()
    {
        LeanTween.scale(Restart.gameObject, new Vector3(1, 1, 1), .5f).setLoopPingPong(2).setOnComplete(RestartZoomOutStay);
    }

    void RestartZoomOutStay()
    {
        LeanTween.scale(Restart.gameObject, new Vector3(1, 1, 11), 3f).setOnComplete(RestartZoomIn);
    }
}
