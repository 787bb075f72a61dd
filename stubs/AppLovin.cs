// Stand-in for the AppLovin SDK's plug-in: ads are recorded as shown, and its events reach the listener
// object as native messages, on the next frame.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
    public const string AD_POSITION_LEFT = "left";
    public const string AD_POSITION_CENTER = "center";
    public const string AD_POSITION_RIGHT = "right";
    public const string AD_POSITION_TOP = "top";
    public const string AD_POSITION_BOTTOM = "bottom";

    static string sdkKey;
    static string listener;
    static bool initialized;
    static bool interstitial;
    static bool rewarded;
    public static string banner;
    public static readonly List<string> shown = new List<string>();

    public static void SetSdkKey(string key)
    {
        sdkKey = key;
    }

    public static void InitializeSdk()
    {
        initialized = !string.IsNullOrEmpty(sdkKey);
        interstitial = rewarded = false;
        banner = null;
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void ShowAd(string x, string y)
    {
        banner = initialized ? x + " " + y : null;
    }

    public static void PreloadInterstitial()
    {
        interstitial = initialized;
    }

    public static bool HasPreloadedInterstitial()
    {
        return interstitial;
    }

    public static void ShowInterstitial()
    {
        if (interstitial)
        {
            interstitial = false;
            shown.Add("interstitial");
            // Here the displayed and hidden events are queued together and arrive on the next
            // step; the real SDK reports hidden only once the ad is closed.
            Send("DISPLAYEDINTER", "HIDDENINTER");
        }
    }

    public static void LoadRewardedInterstitial()
    {
        rewarded = initialized;
        if (!rewarded)
        {
            Send("LOADFAILED");
        }
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewarded;
    }

    public static void ShowRewardedInterstitial()
    {
        if (rewarded)
        {
            rewarded = false;
            shown.Add("rewarded");
            Send("VIDEOBEGAN", "REWARDAPPROVEDINFO|1|coins", "VIDEOSTOPPED", "HIDDENINTER");
        }
    }

    static void Send(params string[] events)
    {
        foreach (var ev in events)
        {
            Engine.UnitySendMessage(listener, "onAppLovinEventReceived", ev);
        }
    }
}
