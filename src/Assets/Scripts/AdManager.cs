/*
 * Wraps an AdMob controller singleton for interstitial, banner and rewarded video ads, and keeps
 * one AdManager alive across scene loads. Start sets or initialises the interstitial and banner
 * unit IDs, subscribes a reward handler and preloads a rewarded video, which that handler reloads
 * after each reward. Interstitials and banners are shown only while the ShowAdd preference is 0.
 * Banners are cached in a static dictionary keyed by scene and object name, so each scene reuses
 * its own banner.
 */
using SA.Common.Pattern;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour
{
    public static AdManager instance = null;
    public string InterstitialUnityId;
    private static Dictionary<string, GoogleMobileAdBanner> _refisterdBanners;
    public string BannersUnityId;
    //Size options for ad banners
    public GADBannerSize size = GADBannerSize.SMART_BANNER;
    public TextAnchor anchor = TextAnchor.LowerCenter;
    void Awake()
    {
        // The first instance becomes the shared one, and a later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // If the controller is already initialised, only a changed interstitial ID is pushed;
        // otherwise Init is called with the interstitial ID.
        if (Singleton<AndroidAdMobController>.Instance.IsInited == true)
        {
            if (!Singleton<AndroidAdMobController>.Instance.InterstisialUnitId.Equals(InterstitialUnityId))
            {
                Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(InterstitialUnityId);
            }
        }
        else
        {
            Singleton<AndroidAdMobController>.Instance.Init(InterstitialUnityId);
        }

        // IsInited is read again after the interstitial step, so whether the banner ID goes
        // through SetBannersUnitID or Init depends on what that step left in IsInited.
        if (Singleton<AndroidAdMobController>.Instance.IsInited == true)
        {
            if (!Singleton<AndroidAdMobController>.Instance.BannersUunitId.Equals(BannersUnityId))
            {
                Singleton<AndroidAdMobController>.Instance.SetBannersUnitID(BannersUnityId);
            }
        }
        else
        {
            Singleton<AndroidAdMobController>.Instance.Init(BannersUnityId);
        }

        Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID("YOUR_REWARDED_VIDEO_AD_UNIT_ID");
        Singleton<AndroidAdMobController>.Instance.OnRewarded += HandleOnRewarded;

        LoadRewardedVideoAd();
    }

    public void ShowInterstitialAd()                                     //inserstitial ad true
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so ads are shown until ShowAdd is set to
        // another value.
        if (PlayerPrefs.GetInt("ShowAdd") == 0)
        {
            Singleton<AndroidAdMobController>.Instance.StartInterstitialAd();
        }
    }

    public void ShowBannerAd()                                                 // banner add true
    {
        if (PlayerPrefs.GetInt("ShowAdd") == 0)
        {
            GoogleMobileAdBanner banner;

            // A banner created here is shown in this call only if it already reports IsLoaded;
            // otherwise the cached banner is shown by a later call.
            if (registerdBanners.ContainsKey(sceneBannerId))
            {
                banner = registerdBanners[sceneBannerId];
            }
            else
            {
                banner = Singleton<AndroidAdMobController>.Instance.CreateAdBanner(anchor, size);
                registerdBanners.Add(sceneBannerId, banner);
            }

            if (banner.IsLoaded && !banner.IsOnScreen)
            {
                banner.Show();
            }
        }
    }

    public void HideBanner()                                     // banner add false 
    {
        if (registerdBanners.ContainsKey(sceneBannerId))
        {
            GoogleMobileAdBanner banner = registerdBanners[sceneBannerId];

            // A banner that is still loading has ShowOnLoad cleared instead of being hidden.
            if (banner.IsLoaded)
            {
                if (banner.IsOnScreen)
                {
                    banner.Hide();
                }
            }
            else
            {
                banner.ShowOnLoad = false;
            }
        }
    }

    /// <summary>
    /// Static and created on first access, so banners outlive this component and are shared by
    /// every AdManager.
    /// </summary>
    public static Dictionary<string, GoogleMobileAdBanner> registerdBanners
    {
        get
        {
            if (_refisterdBanners == null)
            {
                _refisterdBanners = new Dictionary<string, GoogleMobileAdBanner>();
            }

            return _refisterdBanners;
        }
    }

    public string sceneBannerId
    {
        // For example, scene Level1 and object AdManager give the key Level1_AdManager.
        get { return SceneManager.GetActiveScene().name + "_" + gameObject.name; }
    }

    public void LoadRewardedVideoAd()
    {
        Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
    }

    public void ShowRewardedVideoAd()
    {
        Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
    }

    public void StartVideoRewardAd()
    {
        ShowRewardedVideoAd();
    }

    void HandleOnRewarded(string data, int a)
    {
        // The handler is removed and added back, so it stays subscribed, and then a new rewarded
        // video is loaded so one is ready for the next request.
        Singleton<AndroidAdMobController>.Instance.OnRewarded -= HandleOnRewarded;

        // Re subscribing
        Singleton<AndroidAdMobController>.Instance.OnRewarded += HandleOnRewarded;

        LoadRewardedVideoAd();
    }
}
