/*
 * Runs the settings panel. Start caches six button positions and binds every button once, and Show
 * reflects the saved sound and light-mode flags and the diamond total, then plays a staggered
 * pop-up animation. Hide resets the buttons and returns to either the main menu or the game-over
 * screen. The toggles write their flags to PlayerPrefs and swap sprites; the other handlers open
 * pages or start the remove-ads purchase.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SettingPopup : MonoBehaviour
{
    public Button Fb, Sound, PlayMode, Rating, Like, RemoveAds, Back, Nibble;
    public Sprite SoundOn, SoundOff, LightMode, DarkMode;
    public Text DiamondValue;
    /// <summary>
    /// Start runs once, so the listeners are added here without the remove-then-add pattern used on
    /// the other screens.
    /// </summary>
    void Start()
    {
        FBstartPos = Fb.gameObject.transform.position;
        RemoveadsstartPos = RemoveAds.gameObject.transform.position;
        SoundstartPos = Sound.gameObject.transform.position;
        PlayModestartPos = PlayMode.gameObject.transform.position;
        RatestartPos = Rating.gameObject.transform.position;
        LikestartPos = Like.gameObject.transform.position; ;
        Fb.onClick.AddListener(OnClickFacebook);
        Sound.onClick.AddListener(OnClickSound);
        PlayMode.onClick.AddListener(OnClickPlayeMode);
        Rating.onClick.AddListener(OnClickRating);
        Like.onClick.AddListener(OnClickLike);
        RemoveAds.onClick.AddListener(OnClickRemoveAds);
        Back.onClick.AddListener(OnClickBack);
        Nibble.onClick.AddListener(OnClickNibble);

    }


    public void Show()
    {
        SoundManager.Instance.OncliCkSound();
        gameObject.SetActive(true);
        LeanTween.init(GameController.Instance.LeantweenValue);
        // A stored 0 means sound on, and for play mode the light sprite, matching the values the
        // toggle handlers write.
        if (PlayerPrefs.GetInt("sound") == 0)
            Sound.gameObject.GetComponent<Image>().sprite = SoundOn;
        else
            Sound.gameObject.GetComponent<Image>().sprite = SoundOff;
        if (PlayerPrefs.GetInt("lightmode") == 0)
            PlayMode.gameObject.GetComponent<Image>().sprite = LightMode;
        else
            PlayMode.gameObject.GetComponent<Image>().sprite = DarkMode;
        DiamondValue.text = "" + PlayerPrefs.GetInt("totaldiamondcollection");
        StartCoroutine(PlayAnim());
    }

    /// <summary>
    /// Stops PlayAnim and snaps the six animated buttons back to their cached positions, so the
    /// next Show animates from the same places.
    /// </summary>
    public void Hide()
    {
        SoundManager.Instance.OncliCkSound();
        StopAllCoroutines();
        Fb.gameObject.transform.position = FBstartPos;
        RemoveAds.gameObject.transform.position = RemoveadsstartPos;
        Sound.gameObject.transform.position = SoundstartPos;
        PlayMode.gameObject.transform.position = PlayModestartPos;
        Rating.gameObject.transform.position = RatestartPos;
        Like.gameObject.transform.position = LikestartPos;
        // UiManager's IsSettonClickMainMenu picks the return screen: false shows the game-over
        // screen and hides the main menu, and true does the reverse.
        if (!UiManager.Instance.IsSettonClickMainMenu)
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
        gameObject.SetActive(false);
    }
    void OnClickBack()
    {
        Hide();
    }
    void OnClickNibble()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://apps.example/details?id=com.example.nibble2048");
    }
    void OnClickSound()
    {
        // The click sound plays only in the branch that turns sound back on, after the flag is set
        // to 0; turning it off plays nothing.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            Sound.gameObject.GetComponent<Image>().sprite = SoundOff;
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            Sound.gameObject.GetComponent<Image>().sprite = SoundOn;
            PlayerPrefs.SetInt("sound", 0);
            SoundManager.Instance.OncliCkSound();
        }
    }
    void OnClickFacebook()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://social.example/game-maker-page");
    }
    void OnClickPlayeMode()
    {
        SoundManager.Instance.OncliCkSound();
        // Flips lightmode between 0 and 1 and shows the sprite for the new value, using the same
        // mapping as Show.
        if (PlayerPrefs.GetInt("lightmode") == 0)
        {
            PlayerPrefs.SetInt("lightmode", 1);
            PlayMode.gameObject.GetComponent<Image>().sprite = DarkMode;
        }
        else
        {
            PlayerPrefs.SetInt("lightmode", 0);
            PlayMode.gameObject.GetComponent<Image>().sprite = LightMode;
        }
    }

    void OnClickRating()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://apps.example/details?id=com.example.rollon");
    }
    void OnClickLike()
    {
        SoundManager.Instance.OncliCkSound();
        Application.OpenURL("https://social.example/game-maker-page");
    }

    public void OnClickRemoveAds()
    {
        SoundManager.Instance.OncliCkSound();
        // With no network, the tap only plays the click sound and starts no purchase.
        if (Application.internetReachability != NetworkReachability.NotReachable)
            InAppPurchase.purchase("removeads");
    }

    /// <summary>
    /// Sound and Fb start together, then PlayMode, Rating and Like follow at 0.1 s steps, and
    /// RemoveAds starts last at 0.4 s.
    /// </summary>
    IEnumerator PlayAnim()
    {
        SooundUp();
        FbUp();
        yield return new WaitForSeconds(.1f);
        PlayModeUp();
        yield return new WaitForSeconds(.1f);
        RateUp();
        yield return new WaitForSeconds(.1f);
        LikeUp();
        yield return new WaitForSeconds(.1f);
        RemoeAdsUp();
    }

    void SooundUp()
    {
        // Sound, PlayMode, Rating and Like each rise to local Y -50 in 0.2 s, and on completion
        // start a 0.1 s ping-pong tween toward -85.
        LeanTween.moveLocalY(Sound.gameObject, -50, .2f).setOnComplete(SooundDown);
    }

    void SooundDown()
    {
        LeanTween.moveLocalY(Sound.gameObject, -85, .1f).setLoopPingPong(1);
    }

    void PlayModeUp()
    {
        LeanTween.moveLocalY(PlayMode.gameObject, -50, .2f).setOnComplete(PlayModeDown);
    }
    void PlayModeDown()
    {
        LeanTween.moveLocalY(PlayMode.gameObject, -85, .1f).setLoopPingPong(1);
    }

    void RateUp()
    {
        LeanTween.moveLocalY(Rating.gameObject, -50, .2f).setOnComplete(RateDown);
    }
    void RateDown()
    {
        LeanTween.moveLocalY(Rating.gameObject, -85, .1f).setLoopPingPong(1);
    }
    void LikeUp()
    {
        LeanTween.moveLocalY(Like.gameObject, -50, .2f).setOnComplete(LikeDown);
    }
    void LikeDown()
    {
        LeanTween.moveLocalY(Like.gameObject, -85, .1f).setLoopPingPong(1);
    }
    void RemoeAdsUp()
    {
        // RemoveAds uses its own heights, -190 then -180, while Fb only moves to 30 over 0.35 s
        // with no follow-up tween.
        LeanTween.moveLocalY(RemoveAds.gameObject, -190, .2f).setOnComplete(RemoeAdsDown);
    }
    void RemoeAdsDown()
    {
        LeanTween.moveLocalY(RemoveAds.gameObject, -180, .2f).setLoopPingPong(1);
    }
    void FbUp()
    {
        LeanTween.moveLocalY(Fb.gameObject, 30, .35f);
    }

    /// <summary>
    /// World positions recorded in Start and written back in Hide; Back and Nibble are not
    /// animated, so they are not recorded.
    /// </summary>
    public Vector3 FBstartPos, RemoveadsstartPos, SoundstartPos, PlayModestartPos, RatestartPos, LikestartPos;
}
