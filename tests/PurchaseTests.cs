/*
 * Tests for the in-app purchase manager. StartStore registers one consumable and two
 * non-consumable products, starts the manager and advances one frame so the store can initialize.
 * Each test then buys or restores and checks two things: the console text captured in log, and the
 * PlayerPrefs values a delivered purchase writes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests : SceneTest
{
    MyIAPManager StartStore()
    {
        var ids = Add<AdsIds>();
        ids.purchaseIDController = new[]
        {
            new PurchaseID_Controller { purchaseID = "coins_500", purchaseableType = ProductType.Consumable },
            new PurchaseID_Controller { purchaseID = "remove_ads", purchaseableType = ProductType.NonConsumable },
            new PurchaseID_Controller { purchaseID = "unlock_all", purchaseableType = ProductType.NonConsumable }
        };
        // Add leaves objects inactive, so the product list is filled in before the object is
        // switched on.
        ids.gameObject.SetActive(true);
        var manager = Add<MyIAPManager>();
        manager.gameObject.SetActive(true);
        // One 0.1 s step lets the manager finish starting up; the first test checks this through
        // "OnInitialized: PASS".
        Engine.Step(0.1f);
        return manager;
    }

    [Fact]
    public void StoreDeclinesEveryRegisteredProductByDefault()
    {
        var manager = StartStore();
        manager.BuyProductID("coins_500", 500);
        manager.BuyProductID("remove_ads");
        // The log shows the subscription request uses an id that is not in the registered list.
        manager.BuySubscription();
        Assert.Contains("OnInitialized: PASS", log.ToString());
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'coins_500', PurchaseFailureReason: PaymentDeclined", log.ToString());
        Assert.Contains("Product: 'com.unity3d.subscription.original'", log.ToString());
        // The base constructor sets approvedByTest to false, so every purchase is declined and
        // nothing is credited.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void ApprovedPurchasesDeliverWhatTheyAreFor()
    {
        var manager = StartStore();
        UnityPurchasing.approvedByTest = true;
        manager.BuyProductID("coins_500", 500);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoin"));
        manager.BuyProductID("remove_ads");
        // Buying remove_ads alone must not set the unlock-all flag.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockAllGamePurchased"));
        Advertisement.Initialize("game");
        Panel(AdsCallerScript.CallType.GameEnd).gameObject.SetActive(true);
        // After remove_ads, activating a GameEnd panel shows no ad.
        Assert.Empty(Advertisement.shown);
        // Clearing prefs here proves that RemoveAds = 1 below comes from unlock_all alone.
        PlayerPrefs.DeleteAll();
        manager.BuyProductID("unlock_all");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllGamePurchased"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
    }

    [Fact]
    public void NothingIsBoughtBeforeInitializationOrForAnUnknownProduct()
    {
        UnityPurchasing.approvedByTest = true;
        // Add leaves this manager inactive, so it never initializes, even with approval switched
        // on.
        var manager = Add<MyIAPManager>();
        manager.BuyProductID("coins_500", 500);
        manager.RestorePurchases();
        Assert.Contains("BuyProductID FAIL. Not initialized.", log.ToString());
        Assert.Contains("RestorePurchases FAIL. Not initialized.", log.ToString());
        StartStore().BuyProductID("coins_900", 900);
        Assert.Contains("BuyProductID: FAIL. Not purchasing product", log.ToString());
        // A credit of 0 shows that neither the uninitialized purchase nor the unregistered
        // coins_900 purchase delivered coins.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoin"));
    }

    [Fact]
    public void RestoreAsksTheAppleStoreOnly()
    {
        var manager = StartStore();
        manager.RestorePurchases();
        Assert.Contains("Not supported on this platform. Current = Android", log.ToString());
        // The base constructor sets Android; the log shows restore only continues once the
        // platform is iPhone.
        Application.platform = RuntimePlatform.IPhonePlayer;
        manager.RestorePurchases();
        Assert.Contains("RestorePurchases continuing: True", log.ToString());
    }
}
