// Stand-in for the mobile plug-in's singleton base (SA.Common.Pattern) and its AdMob part (AndroidAdMobController,
// GoogleMobileAdBanner): no ad network. Each ad shown prints a line; a loaded rewarded video plays through at once
// and ends when shown, raising the plug-in's events, and nothing happens when none is loaded.
using System;
using UnityEngine;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject holder = new GameObject(typeof(T).Name);
                    instance = holder.AddComponent<T>();
                    DontDestroyOnLoad(holder);
                }
                return instance;
            }
        }
    }
}

public enum GADBannerSize { SMART_BANNER }

public class AndroidAdMobController : SA.Common.Pattern.Singleton<AndroidAdMobController>
{
    bool isRewardedVideoLoaded;
    string rewardedVideoUnitId = "";

    public bool IsInited { get; private set; }
    public string InterstisialUnitId { get; private set; } = "";
    public string BannersUunitId { get; private set; } = "";

    public event Action<string, int> OnRewarded = delegate { };
    public event Action OnRewardedVideoStarted = delegate { };
    public event Action OnRewardedVideoAdClosed = delegate { };

    public void Init(string adUnitId)
    {
        IsInited = true;
        InterstisialUnitId = BannersUunitId = adUnitId ?? "";
    }

    public void SetInterstisialsUnitID(string id) => InterstisialUnitId = id ?? "";

    public void SetBannersUnitID(string id) => BannersUunitId = id ?? "";

    public void SetRewardedVideoAdUnitID(string id) => rewardedVideoUnitId = id ?? "";

    public void LoadRewardedVideo() =>
        isRewardedVideoLoaded = Application.internetReachability != NetworkReachability.NotReachable;

    // The video starts at once and ends, rewarded, on the next frame.
    public void ShowRewardedVideo()
    {
        if (!isRewardedVideoLoaded) return;
        isRewardedVideoLoaded = false;
        Debug.Log("[ad] rewarded video " + rewardedVideoUnitId + " shown");
        OnRewardedVideoStarted();
        Invoke(nameof(EndRewardedVideo), 0);
    }

    void EndRewardedVideo()
    {
        OnRewarded(rewardedVideoUnitId, 1);
        OnRewardedVideoAdClosed();
    }

    public void StartInterstitialAd() => Debug.Log("[ad] interstitial " + InterstisialUnitId + " shown");

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) => new GoogleMobileAdBanner(anchor, size);
}

// Loads at once and, with ShowOnLoad, shows itself.
public class GoogleMobileAdBanner
{
    readonly string place;

    public bool IsLoaded { get; private set; }
    public bool IsOnScreen { get; private set; }
    public bool ShowOnLoad { get; set; } = true;

    internal GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        place = size + " at " + anchor;
        IsLoaded = true;
        if (ShowOnLoad) Show();
    }

    public void Show()
    {
        IsOnScreen = true;
        Debug.Log("[ad] banner " + place + " shown");
    }

    public void Hide()
    {
        IsOnScreen = false;
        Debug.Log("[ad] banner " + place + " hidden");
    }
}
