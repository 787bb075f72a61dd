/*
 * Initializes the AppLovin SDK with the key that AdsIds set, keeps this object across scene loads,
 * preloads a rewarded and a standard interstitial, and shows a banner. AppLovin reports back by
 * sending string events to onAppLovinEventReceived on the GameObject registered by name. That
 * handler grants rewards through Data.RewardedAdWatched, reloads the rewarded ad, and mutes or
 * restores global audio while ads play.
 */
using UnityEngine;

public class ApplovinAds : MonoBehaviour
{
    public BannerPosition bannerPos;
    public static string sdkKey;
    public static bool rewardedAd;
    public static bool simpleAd;
    void Start()
    {
        // Keeps the listener object, and its name, alive so SDK events still find it after a scene
        // change.
        DontDestroyOnLoad(this.gameObject);
        AppLovin.SetSdkKey(sdkKey);
        AppLovin.InitializeSdk();

        AppLovin.LoadRewardedInterstitial();
        // The listener is registered by GameObject name, so renaming this object stops events from
        // reaching onAppLovinEventReceived.
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.PreloadInterstitial();
        // A bottom-center banner is always requested first. The switch then requests another at
        // bannerPos, and the default case leaves only this first one.
        AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_BOTTOM);
        switch (bannerPos)
        {
            case BannerPosition.BottomCenter:
                AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_BOTTOM);
                break;
            case BannerPosition.BottomLeft:
                AppLovin.ShowAd(AppLovin.AD_POSITION_LEFT, AppLovin.AD_POSITION_BOTTOM);
                break;
            case BannerPosition.BottomRight:
                AppLovin.ShowAd(AppLovin.AD_POSITION_RIGHT, AppLovin.AD_POSITION_BOTTOM);
                break;
            case BannerPosition.Center:
                AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_CENTER);
                break;
            case BannerPosition.CenterLeft:
                AppLovin.ShowAd(AppLovin.AD_POSITION_LEFT, AppLovin.AD_POSITION_CENTER);
                break;
            case BannerPosition.CenterRight:
                AppLovin.ShowAd(AppLovin.AD_POSITION_RIGHT, AppLovin.AD_POSITION_CENTER);
                break;
            case BannerPosition.TopCenter:
                AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_TOP);
                break;
            case BannerPosition.TopLeft:
                AppLovin.ShowAd(AppLovin.AD_POSITION_LEFT, AppLovin.AD_POSITION_TOP);
                break;
            case BannerPosition.TopRight:
                AppLovin.ShowAd(AppLovin.AD_POSITION_RIGHT, AppLovin.AD_POSITION_TOP);
                break;
            default:
                break;
        }
    }

    //AppLovin
    void onAppLovinEventReceived(string ev)
    {
        // The event is split on '|' and words[1] is parsed as a double. For example,
        // "REWARDAPPROVEDINFO|10|coins" gives amount 10 and currency "coins". An event without a
        // numeric second field throws before the reward is granted.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {

            PlayerPrefs.SetString("a", "rewarded ad is called");
            char[] delimiterChars = { '|' };
            string[] words = ev.Split(delimiterChars);

            double amount = double.Parse(words[1]);
            string currency = words[2];
            // Which reward is applied depends on Data.watchVideoAds, not on the amount or currency
            // parsed above.
            Data.RewardedAdWatched();
            AppLovin.LoadRewardedInterstitial();
        }
        if (string.Equals(ev, "DISPLAYEDINTER") || string.Equals(ev, "VIDEOBEGAN"))
        {
            AudioListener.volume = 0f;
        }
        if (string.Equals(ev, "HIDDENINTER") || string.Equals(ev, "VIDEOSTOPPED"))
        {
            // Sets full volume, which also undoes the mute applied by AdsCallerScript.
            AudioListener.volume = 1f;
        }

        if (string.Equals(ev, "LOADEDINTER"))
        {
        }

        if (string.Equals(ev, "LOADFAILED"))
        {
            // A failed load only retries the rewarded interstitial.
            AppLovin.LoadRewardedInterstitial();
        }
    }

    void Update()
    {

    }
}
