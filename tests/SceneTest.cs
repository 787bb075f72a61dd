/*
 * Gives each test a freshly loaded scene with its shared static state reset. The constructor sends
 * console output into log, clears PlayerPrefs, and resets ads, purchasing and script statics, some
 * of them through reflection. Add creates inactive objects that Dispose destroys later. The
 * helpers build the player, the gameplay handler, panels and the ads setup. Parallel runs are
 * disabled because the console redirect and the statics are shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene; the static state of the scripts and stand-ins starts afresh.
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Holds every object made through Add, so Dispose can destroy them all.
    /// </summary>
    readonly List<GameObject> made = new List<GameObject>();
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // Console.SetOut is process-wide, so tests running at the same time would mix their logs.
        Console.SetOut(log);
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1f;
        Application.platform = RuntimePlatform.Android;
        Advertisement.Initialize(null);
        Advertisement.shown.Clear();
        AppLovin.SetSdkKey(null);
        AppLovin.InitializeSdk();
        AppLovin.shown.Clear();
        UnityPurchasing.approvedByTest = false;
        Data.watchVideoAds = 0;
        // Clearing the private static store controller stops a store left from an earlier test
        // from counting as initialized.
        typeof(MyIAPManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(AdsCallerScript).GetField("firstTimeOnMainMenu", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
    }

    public void Dispose()
    {
        made.ForEach(UnityEngine.Object.Destroy);
        // A zero-length step lets the queued destroys run without advancing game time.
        Engine.Step(0f);
    }

    protected T Add<T>(string name = "Object", string tag = "Untagged") where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        made.Add(gameObject);
        // Creating objects inactive lets callers set fields before activation starts the
        // component.
        gameObject.SetActive(false);
        return gameObject.AddComponent<T>();
    }

    protected static void Run(float seconds)
    {
        // Frames = round(seconds × 10), each 0.1 s. For example, Run(1.25) takes 12 steps
        // (Math.Round rounds 12.5 to even) and Run(0.04) takes none.
        for (int frame = 0; frame < Math.Round(seconds * 10); frame++)
        {
            Engine.Step(0.1f);
        }
    }

    protected GameObject Player()
    {
        var player = Add<Rigidbody>("Player", "Player").gameObject;
        player.AddComponent<Collider>();
        player.SetActive(true);
        return player;
    }

    protected GamePlayHandler Handler()
    {
        var handler = Add<GamePlayHandler>("GamePlayHandler");
        // Both panels are GameEnd panels and stay inactive until the handler turns one on.
        handler.gameOverPanel = Panel(AdsCallerScript.CallType.GameEnd).gameObject;
        handler.levelCompletePanel = Panel(AdsCallerScript.CallType.GameEnd).gameObject;
        handler.gameObject.SetActive(true);
        return handler;
    }

    protected AdsCallerScript Panel(AdsCallerScript.CallType callType)
    {
        var panel = Add<AdsCallerScript>("Panel");
        panel.CallTypeName = callType;
        return panel;
    }

    protected ApplovinAds StartAds(string unityId = "game", BannerPosition bannerPos = BannerPosition.BottomCenter)
    {
        var ids = Add<AdsIds>("AdsIds");
        ids.unityId = unityId;
        ids.applovinSdkKey = "key";
        // The ids object is activated before ApplovinAds is added, and one 0.1 s step then runs
        // the start-up.
        ids.gameObject.SetActive(true);
        var ads = Add<ApplovinAds>("ApplovinAds");
        ads.bannerPos = bannerPos;
        ads.gameObject.SetActive(true);
        Engine.Step(0.1f);
        return ads;
    }
}
