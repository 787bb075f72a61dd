// The host's part: builds what the splash scene and one level hold, steps frames, delivers the collision and the trigger.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

// Set before AdsIds wakes; AdsTests expects its review link to be built from this identifier.
Application.identifier = "com.example.ballgame";
var adsIds = Add<AdsIds>("AdsIds");
adsIds.unityId = "1234567";
adsIds.applovinSdkKey = "example-sdk-key";
adsIds.purchaseIDController = new[]
{
    new PurchaseID_Controller { purchaseID = "coins_1000", purchaseableType = ProductType.Consumable },
    new PurchaseID_Controller { purchaseID = "remove_ads", purchaseableType = ProductType.NonConsumable }
};
var splash = Add<SplashSceneSwtich>("SplashSceneSwtich");
splash.wait = 2f;
splash.NextSceneIndex = 1;
// Each activation runs Awake and OnEnable at once, in array order, so AdsIds hands on its ids
// first.
foreach (var component in new Component[] { adsIds, Add<Data>("Data"), Add<ApplovinAds>("ApplovinAds"), Add<MyIAPManager>("MyIAPManager"), splash })
{
    component.gameObject.SetActive(true);
}
// The build index starts at 0; 0.1 s frames run until the splash's timer loads NextSceneIndex,
// which is the loop's only exit.
while (SceneManager.GetActiveScene().buildIndex == 0)
{
    Engine.Step(0.1f);
}
Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex} loaded at {Time.time:0.0} s; AppLovin banner: {AppLovin.banner}");

// LoadScene destroyed every object DontDestroyOnLoad did not keep, so the level is built anew.
var player = new GameObject("Player") { tag = "Player" };
player.AddComponent<Collider>();
player.AddComponent<Rigidbody>();
var ballHit = Add<BallHit>("Ball");
ballHit.HitSound = new GameObject("HitSound");
ballHit.HitSound.AddComponent<AudioSource>();
ballHit.gameObject.AddComponent<Rigidbody>();
ballHit.gameObject.AddComponent<BallPoints>().point = new GameObject("PointPopup");
var finish = new GameObject("Finish").AddComponent<FinishPoint>();
var handler = Add<GamePlayHandler>("GamePlayHandler");
handler.gameOverPanel = Panel("GameOverPanel");
handler.levelCompletePanel = Panel("LevelCompletePanel");
ballHit.gameObject.SetActive(true);
handler.gameObject.SetActive(true);
// Start runs only inside a step, so one frame passes before the collision.
Engine.Step(0.1f);

ballHit.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
Console.WriteLine($"Ball hit: upward velocity {ballHit.GetComponent<Rigidbody>().velocity.y}, points {BallPoints.points}");
finish.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
// The finish completes the level after a delay, about 3 s in GameplayTests, so frames run until
// the panel shows.
while (!handler.levelCompletePanel.activeSelf)
{
    Engine.Step(0.1f);
}
Console.WriteLine($"Level complete: coins {PlayerPrefs.GetInt("TotalCoin")}, Unity ads shown: {Advertisement.shown.Count}, volume {AudioListener.volume}");

// The object is deactivated first, so AddComponent defers Awake and OnEnable until the caller has
// set the fields and activates it.
static T Add<T>(string name) where T : Component, new()
{
    var gameObject = new GameObject(name);
    gameObject.SetActive(false);
    return gameObject.AddComponent<T>();
}

static GameObject Panel(string name)
{
    var panel = Add<AdsCallerScript>(name);
    panel.CallTypeName = AdsCallerScript.CallType.GameEnd;
    return panel.gameObject;
}
