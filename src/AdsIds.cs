/*
 * Copies inspector-set ad and store identifiers into static fields during Awake, so
 * ApplovinAds.sdkKey and MyIAPManager.purchaseIDController are filled before those components'
 * Start methods read them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
public class AdsIds : MonoBehaviour
{
    public string unityId;
    public string applovinSdkKey;
    public static string reviewUrl;
    public static string moreGames;
    public string moreGamesPlayStore;

    //////IAP
    public PurchaseID_Controller[] purchaseIDController;

    void Awake()
    {
        Advertisement.Initialize(unityId);
        ApplovinAds.sdkKey = applovinSdkKey;

        //IAP
        MyIAPManager.purchaseIDController = purchaseIDController;

        // Builds a store link from the running app's identifier.
        reviewUrl = "market://details?id=" + Application.identifier;
        moreGames = moreGamesPlayStore;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
