/*
 * Checks the ad and reward flow against the ad SDK stubs: AdsIds passing its ids on, ApplovinAds
 * and its AppLovin events, AdsCallerScript panels picking an ad by call type, the ShowAds buttons,
 * and Data.RewardedAdWatched paying out by the value of Data.watchVideoAds. Tests activate objects
 * so that Awake and OnEnable run, then read what the stubs recorded and the PlayerPrefs keys.
 * Events from the AppLovin stub wait in a queue until the next Engine.Step.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : SceneTest
{
    [Fact]
    public void AdsIdsHandsOnTheIds()
    {
        Application.identifier = "com.test.game";
        var ids = Add<AdsIds>();
        ids.unityId = "game";
        ids.applovinSdkKey = "key";
        ids.moreGamesPlayStore = "store";
        ids.purchaseIDController = new PurchaseID_Controller[0];
        ids.gameObject.SetActive(true);
        // The stub's IsReady is true only once Initialize got a non-empty id, so this shows that
        // AdsIds passed unityId on.
        Assert.True(Advertisement.IsReady());
        Assert.Equal("key", ApplovinAds.sdkKey);
        Assert.Same(ids.purchaseIDController, MyIAPManager.purchaseIDController);
        Assert.Equal("market://details?id=com.test.game", AdsIds.reviewUrl);
        Assert.Equal("store", AdsIds.moreGames);
    }

    [Fact]
    public void ApplovinAdsLoadsAdsAndShowsTheBanner()
    {
        StartAds(bannerPos: BannerPosition.TopLeft);
        // ShowAd joins its two arguments with a space, so TopLeft must reach AppLovin as the left
        // constant followed by the top one.
        Assert.Equal("left top", AppLovin.banner);
        Assert.True(AppLovin.IsIncentInterstitialReady());
        Assert.True(AppLovin.HasPreloadedInterstitial());
    }

    [Fact]
    public void AppLovinEventsRewardMuteAndReload()
    {
        var ads = StartAds();
        Data.watchVideoAds = 1;
        // Showing clears the ready flag and queues four events; none is handled until the step
        // below.
        AppLovin.ShowRewardedInterstitial();
        Assert.False(AppLovin.IsIncentInterstitialReady());
        Engine.Step(0.1f);
        // After the step the reward is paid (100 coins with watchVideoAds 1) and the rewarded ad
        // is ready again, which only a new LoadRewardedInterstitial can do.
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoin"));
        Assert.True(AppLovin.IsIncentInterstitialReady());
        Assert.Equal(1f, AudioListener.volume);
        ads.gameObject.SendMessage("onAppLovinEventReceived", "DISPLAYEDINTER");
        Assert.Equal(0f, AudioListener.volume);
        // This second show's events stay queued because no step follows, so only the LOADFAILED
        // sent by hand can make the ad ready again; the listener is expected to reload on a failed
        // load.
        AppLovin.ShowRewardedInterstitial();
        ads.gameObject.SendMessage("onAppLovinEventReceived", "LOADFAILED");
        Assert.True(AppLovin.IsIncentInterstitialReady());
    }

    [Fact]
    public void PanelsShowInterstitialsByCallType()
    {
        StartAds();
        // Volume is 0 although the stub's DISPLAYEDINTER is still queued, so muting is expected
        // when the interstitial is shown.
        Panel(AdsCallerScript.CallType.Selection).gameObject.SetActive(true);
        Assert.Equal(new[] { "interstitial" }, AppLovin.shown);
        Assert.Equal(0f, AudioListener.volume);
        Panel(AdsCallerScript.CallType.Pause).gameObject.SetActive(true);
        Assert.Equal(new[] { "video" }, Advertisement.shown);
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Panel(AdsCallerScript.CallType.GameEnd).gameObject.SetActive(true);
        Assert.Equal(2, Advertisement.shown.Count);
    }

    [Fact]
    public void MainMenuShowsNoAdTheFirstTime()
    {
        StartAds();
        var menu = Panel(AdsCallerScript.CallType.MainMenu).gameObject;
        menu.SetActive(true);
        Assert.Empty(AppLovin.shown);
        menu.SetActive(false);
        menu.SetActive(true);
        Assert.Equal(new[] { "interstitial" }, AppLovin.shown);
    }

    [Fact]
    public void GameEndFallsBackToAppLovin()
    {
        StartAds(unityId: "");
        var panel = Panel(AdsCallerScript.CallType.GameEnd).gameObject;
        panel.SetActive(true);
        Assert.Equal(new[] { "interstitial" }, AppLovin.shown);
        panel.SetActive(false);
        panel.SetActive(true);
        // Only one interstitial is recorded after two activations while another stands preloaded,
        // so the second activation is expected to show none.
        Assert.Single(AppLovin.shown);
        Assert.True(AppLovin.HasPreloadedInterstitial());
    }

    [Fact]
    public void RemoveAdsStopsEveryPanelsAd()
    {
        StartAds();
        PlayerPrefs.SetInt("RemoveAds", 1);
        foreach (var callType in new[] { AdsCallerScript.CallType.MainMenu, AdsCallerScript.CallType.MainMenu, AdsCallerScript.CallType.Selection, AdsCallerScript.CallType.Pause, AdsCallerScript.CallType.GameEnd })
        {
            Panel(callType).gameObject.SetActive(true);
        }
        Assert.Empty(AppLovin.shown);
        Assert.Empty(Advertisement.shown);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void ShowAdsButtonsShowTheirAds()
    {
        StartAds(bannerPos: BannerPosition.TopRight);
        var buttons = Add<ShowAds>();
        buttons.gameObject.SetActive(true);
        buttons.UnityAdShow();
        Data.watchVideoAds = 1;
        // The Advertisement stub runs the result callback with Finished inside Show, so the reward
        // can be counted without a step.
        buttons.UnityAdRewarded();
        Assert.Equal(new[] { "video", "rewardedVideo" }, Advertisement.shown);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoin"));
        buttons.ApplovinBanner();
        Assert.Equal("center bottom", AppLovin.banner);
        buttons.ApplovinInterstitial();
        // ApplovinInterstitial is also recorded as "rewarded"; this step delivers that ad's events
        // so the rewarded ad is loaded again, since the stub's second show does nothing while the
        // flag is false.
        Engine.Step(0.1f);
        buttons.ApplovinRewarded();
        Assert.Equal(new[] { "rewarded", "rewarded" }, AppLovin.shown);
    }

    [Fact]
    public void RewardedAdComesFromUnityElseAppLovin()
    {
        StartAds(unityId: "");
        var buttons = Add<ShowAds>();
        buttons.ShowRewardedAd();
        Assert.Equal(new[] { "rewarded" }, AppLovin.shown);
        Advertisement.Initialize("game");
        buttons.ShowRewardedAd();
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
        Assert.Single(AppLovin.shown);
    }

    [Fact]
    public void SkippedUnityAdGivesNoReward()
    {
        var buttons = Add<ShowAds>();
        Data.watchVideoAds = 1;
        // SendMessage reaches HandleShowResult even if it is private, because the stub's Call also
        // looks up non-public methods; a skipped ad pays nothing.
        buttons.gameObject.SendMessage("HandleShowResult", ShowResult.Skipped);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
    }

    [Theory]
    [InlineData(2, "1000CoinsAds", 15, 1000)]
    [InlineData(3, "3000CoinsAds", 25, 3000)]
    [InlineData(4, "4500CoinsAds", 40, 4500)]
    public void CoinAdsPayAtTheirCountAndCountAgain(int kind, string counter, int ads, int coins)
    {
        // Kind 2 with 15 ads: TotalCoin stays 0 before each call, including the 15th, and
        // watchVideoAds goes back to 0 after every call; the 15th call pays 1000 and resets the
        // 1000CoinsAds counter, so counting starts again.
        for (int ad = 1; ad <= ads; ad++)
        {
            Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
            Data.watchVideoAds = kind;
            Data.RewardedAdWatched();
            Assert.Equal(0, Data.watchVideoAds);
        }
        Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt(counter));
    }

    [Fact]
    public void HundredAdsUnlockAll()
    {
        for (int ad = 1; ad <= 100; ad++)
        {
            Assert.Equal(0, PlayerPrefs.GetInt("UnlockAllGamePurchased"));
            Data.watchVideoAds = 5;
            Data.RewardedAdWatched();
        }
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllGamePurchased"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void NextLevelAdGoesToTheNextScene()
    {
        Handler();
        Data.watchVideoAds = 6;
        Data.RewardedAdWatched();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Data.watchVideoAds);
    }
}
