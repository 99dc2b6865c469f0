/*
 * Drives a three-mission panel whose progress lives in PlayerPrefs: "mission1", "mission2" and
 * "mission3" each hold a state from 0 (not started, DisableSprite) through 1 (started, PinkSprite)
 * and 2 (done, coin button shown) to 3 (collected, EnableSprite). Show builds the panel from those
 * states through MissionArrange, and Update moves missions 1 and 2 to state 1 when their
 * conditions hold. Every ad button stores its mission and action in buttonClickNo and
 * TypeOfVideoWatching, and close applies the action only if OnRewarded fired first. Collecting
 * coins advances "missioncomplete", which sets the missions' order on the next layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class Dev_MissionScript : MonoBehaviour
{
    /// <summary>
    /// Labels for the mission title, the timer (its parent object is hidden once mission 1 reaches
    /// state 3 or is ended by an ad), the played-games count and the coin total.
    /// </summary>
    public Text MissionNo, MissionTimer, PlayedGAmes, Coin;

    public Button FB;
    /// <summary>
    /// Per-mission button arrays; index 0, 1 and 2 belong to Mission1, Mission2 and Mission3.
    /// </summary>
    public Button[] SkipVideoBTN, WatchTOUnlcok;

    /// <summary>
    /// Set by OnVideoRewarded and read and cleared by close, so a reward only counts for the ad
    /// that has just closed.
    /// </summary>
    private bool isVideoRewarded;

    /// <summary>
    /// Per-mission "watch video to start" objects, indexed like the button arrays and pulsed by
    /// Collectcoinzoom.
    /// </summary>
    public GameObject[] WatchVideoStartMission;
    public Sprite EnableSprite, DisableSprite, PinkSprite;
    public GameObject Mission1, Mission2, Mission3;
    public GameObject Mission1CompVideo, Mission2CompVideo;
    /// <summary>
    /// buttonClickNo is the mission (1 to 3) whose button opened the ad; TypeOfVideoWatching is the
    /// action close applies: 1 start, 2 end, 3 skip, 4 unlock.
    /// </summary>
    int buttonClickNo, TypeOfVideoWatching;

    /// <summary>
    /// Coin buttons per mission, shown once that mission reaches state 2 and hidden again by
    /// OnclickCollectcoin.
    /// </summary>
    public GameObject[] CollectCoinBtn;

    /// <summary>
    /// Subscribes to the ad controller's closed and rewarded events while the panel is active;
    /// OnDisable removes the same two handlers, so a hidden panel does not react to ads.
    /// </summary>
    void OnEnable()
    {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += close;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded += OnVideoRewarded;
        Debug.Log(GetType().Name + " Attech ::AndroidAdMobController.Instance.OnRewardedVideoAdClosed");

    }
    void OnDisable()
    {
        Debug.Log(GetType().Name + " Detech ::AndroidAdMobController.Instance.OnRewardedVideoAdClosed");
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed -= close;
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewarded -= OnVideoRewarded;
        // Also cancels VideoInit if the panel is hidden before its one-second wait ends.
        StopAllCoroutines();
    }

    void Update()
    {
        // Runs every frame: when UiManager reports the mission timer and the stored "mission"
        // value is 1 or less, mission 1 is set to state 1 and STOP_MISSION_TIMER is posted.
        if (UiManager.Instance.IsMissionTimer
            && PlayerPrefs.GetInt("mission") <= 1)
        {
            Mission1.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[0].gameObject.SetActive(false);
            Mission1CompVideo.SetActive(true);
            SkipVideoBTN[0].gameObject.SetActive(true);
            WatchTOUnlcok[0].gameObject.SetActive(false);
            PlayerPrefs.SetInt("mission1", 1);
            this.PostNotification(UiManager.STOP_MISSION_TIMER, 1);

        }

        else if (GameController.Instance.Score >= 60 && PlayerPrefs.GetInt("mission1") == 3 &&
               PlayerPrefs.GetInt("mission2") == 0)
        {

            // Mission 2 starts on its own once the score reaches 60 while mission 1 is collected
            // (3) and mission 2 is still 0; setting it to 1 keeps this branch from running again.
            Mission2.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[1].gameObject.SetActive(false);
            Mission2CompVideo.SetActive(true);
            SkipVideoBTN[1].gameObject.SetActive(true);
            WatchTOUnlcok[1].gameObject.SetActive(false);
            PlayerPrefs.SetInt("mission2", 1);
        }

    }


    #region Video


    // INVOKE WHEN ANY AD IS BEING LOADED
    public void LoadRewardedVideoAd()
    {
        // Called again after every close, so a fresh ad is requested for the next button press.
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    // INVOKE WHEN YOU WANNA SHOW LOADED AD
    public void ShowRewardedVideoAd()
    {
        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
    }
    #endregion

    /// <summary>
    /// Start, end, skip and unlock buttons share one pattern: remember the mission number, and only
    /// when the device has a network connection show the ad and record the action; offline nothing
    /// else happens.
    /// </summary>
    public void WatchVideoToStartMission(int number)
    {
        buttonClickNo = number;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ShowRewardedVideoAd();
            TypeOfVideoWatching = 1;
        }
    }

    public void WatchVideoToEndMission(int number)
    {
        buttonClickNo = number;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ShowRewardedVideoAd();
            TypeOfVideoWatching = 2;
        }
    }




    public void SkipMission(int no)
    {
        // The click sound plays even when offline; the skip result (state 2) is applied later in
        // close under action 3.
        SoundManager.Instance.OncliCkSound();
        buttonClickNo = no;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ShowRewardedVideoAd();
            TypeOfVideoWatching = 3;
            Debug.Log(PlayerPrefs.GetInt("missioncomplete"));


        }

    }
    public void WatchToUnLockVideo(int No)
    {
        // Action 4 only reveals the mission's skip button in close; it writes no PlayerPrefs
        // state.
        buttonClickNo = No;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ShowRewardedVideoAd();
            TypeOfVideoWatching = 4;
        }
    }


    /// <summary>
    /// Pays out a finished mission: bumps "missioncomplete", adds 50 to "totaldiamondcollection"
    /// and sets the mission to 3. Example: with missioncomplete 2 and 100 coins, the title becomes
    /// "MISSION 4" and the coin label 150.
    /// </summary>
    public void OnclickCollectcoin(int number)
    {
        SoundManager.Instance.OncliCkSound();
        MissionNo.GetComponent<Animator>().SetBool("Mission", false);
        PlayerPrefs.SetInt("missioncomplete", PlayerPrefs.GetInt("missioncomplete") + 1);
        MissionNo.text = "MISSION " + (PlayerPrefs.GetInt("missioncomplete") + 1).ToString();
        coinAnimation.CoinAnim.coinShow();
        PlayerPrefs.SetInt("totaldiamondcollection", PlayerPrefs.GetInt("totaldiamondcollection") + 50);
        Coin.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();

        // Each case also opens the next mission in the chain if it is still 0: collecting 1 opens
        // 2, 2 opens 3, and 3 opens 1 again.
        switch (number)
        {
            case 1:
                CollectCoinBtn[0].SetActive(false);
                Mission1.GetComponent<Image>().sprite = EnableSprite;
                Mission1.transform.GetChild(3).gameObject.SetActive(false);
                PlayerPrefs.SetInt("mission1", 3);
                if (PlayerPrefs.GetInt("mission2") == 0)
                {
                    WatchVideoStartMission[1].gameObject.SetActive(true);
                    WatchTOUnlcok[1].gameObject.SetActive(true);
                }

                // Resets the session's played-games counter shown by Show as "PLAYED GAMES n /
                // 10".
                UiManager.GamePlayerForSession = 0;

                SkipVideoBTN[0].gameObject.SetActive(false);

                break;
            case 2:
                CollectCoinBtn[1].SetActive(false);
                Mission2.GetComponent<Image>().sprite = EnableSprite;
                Mission2.transform.GetChild(3).gameObject.SetActive(false);
                PlayerPrefs.SetInt("mission2", 3);
                if (PlayerPrefs.GetInt("mission3") == 0)
                {
                    WatchVideoStartMission[2].gameObject.SetActive(true);
                    SkipVideoBTN[2].gameObject.SetActive(true);
                }
                SkipVideoBTN[1].gameObject.SetActive(false);
                // Mission3 becomes clickable once mission 2 is collected; case 3 turns it off
                // again.
                Mission3.GetComponent<Button>().interactable = true;

                break;
            case 3:
                CollectCoinBtn[2].SetActive(false);
                Mission3.GetComponent<Image>().sprite = EnableSprite;
                // Mission3 hides its index 2 child here, where the other two missions hide index
                // 3.
                Mission3.transform.GetChild(2).gameObject.SetActive(false);
                PlayerPrefs.SetInt("mission3", 3);
                if (PlayerPrefs.GetInt("mission1") == 0)
                {
                    WatchVideoStartMission[0].SetActive(true);
                    WatchTOUnlcok[0].gameObject.SetActive(true);
                }

                // Stores 300 (5 * 60) as "mission" before START_MISSION_TIMER is posted; Update
                // acts when this value is 1 or less while the timer is reported.
                PlayerPrefs.SetInt("mission", 5 * 60);
                this.PostNotification(UiManager.START_MISSION_TIMER, 1);
                Mission3.GetComponent<Button>().interactable = false;
                break;

        }

    }
    /// <summary>
    /// Runs MissionArrange after a 2.5 second delay.
    /// </summary>
    IEnumerator MissionArrangeCoroutine()
    {
        yield return new WaitForSeconds(2.5f);
        MissionArrange();
    }


    /// <summary>
    /// Activates the panel, starts the ad setup, refreshes the played-games and coin labels, then
    /// lays out the missions and starts the button pulse.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(VideoInit());

        PlayedGAmes.text = "PLAYED GAMES " + UiManager.GamePlayerForSession.ToString() + " / 10";
        Coin.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString();

        StartCoroutine(VideoInit());

        MissionArrange();

        Collectcoinzoom();

    }
    /// <summary>
    /// Waits one second, sets the rewarded ad unit ID on the controller, then requests an ad.
    /// </summary>
    IEnumerator VideoInit()
    {
        yield return new WaitForSeconds(1);

        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID("YOUR_REWARDED_AD_UNIT_ID");

        #region Video
        LoadRewardedVideoAd();
        #endregion
    }

    /// <summary>
    /// Rebuilds the panel from PlayerPrefs. The reset runs first: when all three missions are 3
    /// they return to 0, so the state checks below start a fresh cycle.
    /// </summary>
    void MissionArrange()
    {
        if (PlayerPrefs.GetInt("mission1") == 3 && PlayerPrefs.GetInt("mission2") == 3
            && PlayerPrefs.GetInt("mission3") == 3)
        {
            PlayerPrefs.SetInt("mission1", 0);
            PlayerPrefs.SetInt("mission2", 0);
            PlayerPrefs.SetInt("mission3", 0);
            SkipVideoBTN[2].gameObject.SetActive(false);

        }
        int no = PlayerPrefs.GetInt("missioncomplete");
        MissionNo.text = "MISSION " + (1 + no).ToString();
        // result is (no % 3) / 3, so 0, about 0.333 or about 0.667; overlapping bounds resolve
        // because the first matching branch wins. Example: no = 4 gives 1/3, putting Mission2
        // first labelled 5, then Mission3 as 6, then Mission1 as 7.
        float result = no % 3;
        result /= 3;

        if (result > 0 && result < 0.34f)
        {
            Mission1.transform.SetSiblingIndex(2);
            Mission2.transform.SetSiblingIndex(0);
            Mission3.transform.SetSiblingIndex(1);

            // Both branches set the same objects: mission 2's unlock and start controls show, and
            // its skip button and video object hide.
            if (UiManager.Instance.IsMissionTimer)
            {
                WatchTOUnlcok[1].gameObject.SetActive(true);
                SkipVideoBTN[1].gameObject.SetActive(false);
                WatchVideoStartMission[1].SetActive(true);
                Mission2CompVideo.gameObject.SetActive(false);
            }
            else
            {
                WatchTOUnlcok[1].gameObject.SetActive(true);
                
                
                SkipVideoBTN[1].gameObject.SetActive(false);
                WatchVideoStartMission[1].SetActive(true);
                Mission2CompVideo.gameObject.SetActive(false);
            }

            Mission1.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 3).ToString();
            Mission2.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 1).ToString();
            Mission3.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 2).ToString();
        }
        else if (result > 0.33f && result < 0.67f)
        {
            // no % 3 == 2: Mission3 comes first, labelled no + 1, and its start and skip controls
            // are shown.
            Mission1.transform.SetSiblingIndex(1);
            Mission2.transform.SetSiblingIndex(2);
            Mission3.transform.SetSiblingIndex(0);
            SkipVideoBTN[2].gameObject.SetActive(true);
            WatchVideoStartMission[2].gameObject.SetActive(true);
            Mission1.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 2).ToString();
            Mission2.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 3).ToString();
            Mission3.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 1).ToString();

        }
        else
        {
            // no % 3 == 0, which includes a save with no completions: the default order, with
            // mission 1's start controls and the timer shown.
            Mission1.transform.SetSiblingIndex(0);
            Mission2.transform.SetSiblingIndex(1);
            Mission3.transform.SetSiblingIndex(2);
            WatchVideoStartMission[0].gameObject.SetActive(true);
            WatchTOUnlcok[0].gameObject.SetActive(true);

            Mission1.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 1).ToString();
            Mission2.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 2).ToString();
            Mission3.transform.GetChild(1).gameObject.GetComponent<Text>().text = (no + 3).ToString();
            MissionTimer.transform.parent.gameObject.SetActive(true);
        }

        Mission1.SetActive(true);
        Mission2.SetActive(true);
        Mission3.SetActive(true);

        Debug.Log("mission 1" + PlayerPrefs.GetInt("mission1"));

        // Mission 1's state sets its look: 0 greyed, 1 pink with its video and skip buttons, 2
        // with the coin button and animated "MISSION COMPLETED" title, 3 collected with the timer
        // hidden and games shown as 10/10.
        if (PlayerPrefs.GetInt("mission1") == 0)
        {
            Mission1.GetComponent<Image>().sprite = DisableSprite;

        }

        else if (PlayerPrefs.GetInt("mission1") == 1)
        {
            Mission1.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[0].gameObject.SetActive(false);
            Mission1CompVideo.SetActive(true);

            SkipVideoBTN[0].gameObject.SetActive(true);
            WatchTOUnlcok[0].gameObject.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("mission1") == 2)
        {
            Mission1.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[0].gameObject.SetActive(false);
            Mission1CompVideo.SetActive(false);

            SkipVideoBTN[0].gameObject.SetActive(false);
            WatchTOUnlcok[0].gameObject.SetActive(false);
            CollectCoinBtn[0].SetActive(true);
            MissionNo.text = "MISSION COMPLETED";


            MissionNo.GetComponent<Animator>().SetBool("Mission", true);
        }
        else
        {
            Mission1.GetComponent<Image>().sprite = EnableSprite;
            WatchVideoStartMission[0].gameObject.SetActive(false);
            Mission1CompVideo.SetActive(false);

            SkipVideoBTN[0].gameObject.SetActive(false);
            WatchTOUnlcok[0].gameObject.SetActive(false);
            PlayedGAmes.text = "PLAY GAMES 10/10";
            MissionTimer.transform.parent.gameObject.SetActive(false);
        }

        // Mission 2's states only apply once mission 1 is at 3; otherwise it is greyed out only
        // when both are 0.
        if (PlayerPrefs.GetInt("mission2") == 0 && PlayerPrefs.GetInt("mission1") == 3)
        {
            Mission2.GetComponent<Image>().sprite = DisableSprite;

        }
        else if (PlayerPrefs.GetInt("mission2") == 1 && PlayerPrefs.GetInt("mission1") == 3)
        {
            Mission2.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[1].gameObject.SetActive(false);
            Mission2CompVideo.SetActive(true);

            SkipVideoBTN[1].gameObject.SetActive(true);
            WatchTOUnlcok[1].gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("mission2") == 2 && PlayerPrefs.GetInt("mission1") == 3)
        {
            Mission2.GetComponent<Image>().sprite = PinkSprite;
            WatchVideoStartMission[1].gameObject.SetActive(false);
            Mission2CompVideo.SetActive(false);

            SkipVideoBTN[1].gameObject.SetActive(false);

            WatchTOUnlcok[1].gameObject.SetActive(false);
            CollectCoinBtn[1].SetActive(true);
            MissionNo.text = "MISSION COMPLETED";

            MissionNo.GetComponent<Animator>().SetBool("Mission", true);
        }
        else if (PlayerPrefs.GetInt("mission2") == 3 && PlayerPrefs.GetInt("mission1") == 3)
        {
            Mission2.GetComponent<Image>().sprite = EnableSprite;
            WatchVideoStartMission[1].gameObject.SetActive(false);
            Mission2CompVideo.SetActive(false);

            SkipVideoBTN[1].gameObject.SetActive(false);
            WatchTOUnlcok[1].gameObject.SetActive(false);


            CollectCoinBtn[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("mission2") == 0 && PlayerPrefs.GetInt("mission1") == 0)
        {
            Mission2.GetComponent<Image>().sprite = DisableSprite;
        }

        // With missions 1 and 2 collected, mission 3 at 0 gets its skip button and start object,
        // at 2 its coin button, and at 3 a disabled skip button.
        if (PlayerPrefs.GetInt("mission2") == 3 && PlayerPrefs.GetInt("mission1") == 3 && PlayerPrefs.GetInt("mission3") == 0)
        {
            SkipVideoBTN[2].gameObject.SetActive(true);
            SkipVideoBTN[2].interactable = true;
            Mission3.GetComponent<Image>().sprite = DisableSprite;
            WatchVideoStartMission[2].gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("mission2") == 3 && PlayerPrefs.GetInt("mission1") == 3 && PlayerPrefs.GetInt("mission3") == 2)
        {
            Mission3.GetComponent<Image>().sprite = PinkSprite;
            SkipVideoBTN[2].interactable = false;
            CollectCoinBtn[2].gameObject.SetActive(true);
            MissionNo.text ="MISSION COMPLETED";
              MissionNo.GetComponent<Animator>().SetBool("Mission", true);
        }
        else if (PlayerPrefs.GetInt("mission2") == 3 && PlayerPrefs.GetInt("mission1") == 3 && PlayerPrefs.GetInt("mission3") == 3)
        {
            SkipVideoBTN[2].interactable = false;
            Mission3.GetComponent<Image>().sprite = EnableSprite;
            WatchVideoStartMission[2].gameObject.SetActive(false);
            Debug.Log("Missions 3 Completed");

        }

        else if (PlayerPrefs.GetInt("mission2") == 0 && PlayerPrefs.GetInt("mission1") == 0 &&
            PlayerPrefs.GetInt("mission3") == 0)
        {
            Mission3.GetComponent<Image>().sprite = DisableSprite;
        }

    }


    /// <summary>
    /// Hands control back to the game-over screen; deactivating this object runs OnDisable, which
    /// drops the ad handlers.
    /// </summary>
    public void OnClickCLose()
    {
        SoundManager.Instance.OncliCkSound();
        UiManager.Instance.GameOverScript.gameObject.SetActive(true);
        UiManager.Instance.GameOverScript.Show();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Scales the three start objects to 1.1 over half a second and back, ping-ponging 100 times.
    /// </summary>
    void Collectcoinzoom()
    {
        LeanTween.scale(WatchVideoStartMission[0].gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setLoopPingPong(100);
        LeanTween.scale(WatchVideoStartMission[1].gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setLoopPingPong(100);
        LeanTween.scale(WatchVideoStartMission[2].gameObject, new Vector3(1.1f, 1.1f, 1.1f), .5f).setLoopPingPong(100);

    }

    /// <summary>
    /// Opening the page puts mission 3 straight into state 2 without an ad, so its coin button
    /// appears at once.
    /// </summary>
    public void OnCLickFb()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://www.facebook.com/example-studio-page/");
        CollectCoinBtn[2].gameObject.SetActive(true);
        Mission3.GetComponent<Image>().sprite = PinkSprite;
        WatchVideoStartMission[2].gameObject.SetActive(false);


        SkipVideoBTN[2].interactable = false;
        WatchTOUnlcok[2].gameObject.SetActive(false);
        PlayerPrefs.SetInt("mission3", 2);
        MissionNo.text = "MISSION COMPLETED";
        MissionNo.GetComponent<Animator>().SetBool("Mission", true);

    }

    /// <summary>
    /// Only records that a reward was granted; the payout waits for the ad to close.
    /// </summary>
    void OnVideoRewarded(string data, int amount)
    {
        isVideoRewarded = true;
    }
    /// <summary>
    /// Runs when an ad closes. Changes apply only if OnRewarded fired first; either way the flag is
    /// cleared and another ad load is requested.
    /// </summary>
    void close()
    {
        if (isVideoRewarded)
        {
            // Action 1 puts mission 1 or 2 into state 1; mission 3 has no case here.
            if (TypeOfVideoWatching == 1)
            {
                switch (buttonClickNo)
                {
                    case 1:
                        WatchVideoStartMission[0].gameObject.SetActive(false);
                        Mission1CompVideo.SetActive(true);
                        Mission1.GetComponent<Image>().sprite = PinkSprite;
                        SkipVideoBTN[0].gameObject.SetActive(true);
                        WatchTOUnlcok[0].gameObject.SetActive(false);
                        PlayerPrefs.SetInt("mission1", 1);
                        break;
                    case 2:
                        WatchVideoStartMission[1].gameObject.SetActive(false);
                        Mission2CompVideo.SetActive(true);
                        Mission2.GetComponent<Image>().sprite = PinkSprite;
                        SkipVideoBTN[1].gameObject.SetActive(true);
                        WatchTOUnlcok[1].gameObject.SetActive(false);
                        PlayerPrefs.SetInt("mission2", 1);
                        break;

                }
            }
            else if (TypeOfVideoWatching == 2)
            {
                // Action 2 sets the mission to 2 and shows its coin button, and for mission 1 also
                // stops the timer. The title becomes "MISSION COMPLETED" after the switch whatever
                // the number.
                switch (buttonClickNo)
                {
                    case 1:

                        MissionNo.text = "MISSION COMPLETED";
                        MissionTimer.transform.parent.gameObject.SetActive(false);
                        PlayedGAmes.text = "PLAY GAMES 10/10";
                        CollectCoinBtn[0].SetActive(true);
                        Mission1CompVideo.SetActive(false);
                        SkipVideoBTN[0].interactable = false;
                        PlayerPrefs.SetInt("mission1", 2);
                        this.PostNotification(UiManager.STOP_MISSION_TIMER, 1);
                        break;
                    case 2:
                        CollectCoinBtn[1].SetActive(true);
                        Mission2CompVideo.SetActive(false);
                        SkipVideoBTN[1].interactable = false;
                        PlayerPrefs.SetInt("mission2", 2);
                        break;
                    case 3:
                        CollectCoinBtn[2].SetActive(true);
                        Mission3.GetComponent<Image>().sprite = PinkSprite;
                        WatchVideoStartMission[2].gameObject.SetActive(false);
                        SkipVideoBTN[2].interactable = false;
                        WatchTOUnlcok[2].gameObject.SetActive(false);
                        PlayerPrefs.SetInt("mission3", 2);
                        break;
                }
                MissionNo.text = "MISSION COMPLETED";

                MissionNo.GetComponent<Animator>().SetBool("Mission", true);
            }
            else if (TypeOfVideoWatching == 4)
            {
                // Action 4 swaps the unlock button for an enabled skip button; PlayerPrefs stay
                // unchanged.
                switch (buttonClickNo)
                {
                    case 1:
                        WatchTOUnlcok[0].gameObject.SetActive(false);
                        WatchVideoStartMission[0].SetActive(false);
                        Mission1CompVideo.SetActive(true);
                        SkipVideoBTN[0].gameObject.SetActive(true);
                        SkipVideoBTN[0].interactable = true;
                        break;
                    case 2:
                        WatchTOUnlcok[1].gameObject.SetActive(false);
                        WatchVideoStartMission[1].SetActive(false);
                        Mission2CompVideo.SetActive(true);
                        SkipVideoBTN[1].gameObject.SetActive(true);
                        SkipVideoBTN[1].interactable = true;
                        break;
                    case 3:
                        WatchTOUnlcok[2].gameObject.SetActive(false);
                        SkipVideoBTN[2].gameObject.SetActive(true);
                        SkipVideoBTN[2].interactable = true;
                        break;
                }


            }
            else if (TypeOfVideoWatching == 3)
            {
                // Action 3 sets the chosen mission to 2 like action 2 and also turns its image
                // pink.
                switch (buttonClickNo)
                {
                    case 1:

                        MissionNo.text = "MISSION COMPLETED";
                        MissionNo.GetComponent<Animator>().SetBool("Mission", true);
                        MissionTimer.transform.parent.gameObject.SetActive(false);
                        PlayedGAmes.text = "PLAY GAMES 10/10";
                        CollectCoinBtn[0].SetActive(true);
                        Mission1CompVideo.SetActive(false);
                        SkipVideoBTN[0].interactable = false;
                        Mission1.GetComponent<Image>().sprite = PinkSprite;
                        PlayerPrefs.SetInt("mission1", 2);
                        this.PostNotification(UiManager.STOP_MISSION_TIMER, 1);
                        break;
                    case 2:
                        MissionNo.text = "MISSION COMPLETED";
                        MissionNo.GetComponent<Animator>().SetBool("Mission", true);
                        CollectCoinBtn[1].SetActive(true);
                        Mission2CompVideo.SetActive(false);
                        SkipVideoBTN[1].interactable = false;
                        Mission2.GetComponent<Image>().sprite = PinkSprite;
                        PlayerPrefs.SetInt("mission2", 2);
                        break;
                    case 3:
                        MissionNo.text = "MISSION COMPLETED";
                        MissionNo.GetComponent<Animator>().SetBool("Mission", true);
                        CollectCoinBtn[2].SetActive(true);
                        Mission3.GetComponent<Image>().sprite = PinkSprite;
                        WatchVideoStartMission[2].gameObject.SetActive(false);
                        SkipVideoBTN[2].interactable = false;
                        PlayerPrefs.SetInt("mission3", 2);
                        break;
                }

            }
            // Clearing the flag here stops a later close without a reward from replaying this
            // action.
            isVideoRewarded = false;
            LoadRewardedVideoAd();

        }
        else
        {
            isVideoRewarded = false;
            LoadRewardedVideoAd();
        }
    }

}
