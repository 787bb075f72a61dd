/*
 * Provides public methods that show a Unity Ads or AppLovin ad on demand. Rewarded Unity ads
 * report through HandleShowResult, and AppLovin rewards arrive through ApplovinAds' event handler.
 * Both paths end in Data.RewardedAdWatched, so the reward granted depends on Data.watchVideoAds
 * being set before the call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void UnityAdShow()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void UnityAdRewarded()
    {
        // If the rewardedVideo placement is not ready, nothing is shown and there is no fallback.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    public void ApplovinBanner()
    {
        AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_BOTTOM);
    }
    /// <summary>
    /// Shows the AppLovin rewarded interstitial, not the standard one, and only when it is ready.
    /// </summary>
    public void ApplovinInterstitial()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }

    }
    /// <summary>
    /// Calls show without a readiness check.
    /// </summary>
    public void ApplovinRewarded()
    {
        AppLovin.ShowRewardedInterstitial();
    }

    /// <summary>
    /// Tries Unity Ads first and falls back to AppLovin; if neither is ready, nothing happens.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view grants the reward; Skipped and Failed just log.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Data.RewardedAdWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
