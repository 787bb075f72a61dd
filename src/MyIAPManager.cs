using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// Serializable so the array can be filled in the Inspector on AdsIds.
/// </summary>
[Serializable]
public class PurchaseID_Controller 
{

    #region VARIABLES

    public ProductType purchaseableType;
    public string purchaseID = string.Empty;

    #endregion

}
public class MyIAPManager : MonoBehaviour, IStoreListener
{
    public static string kProductIDSubscription = "subscription";

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";


    /// <summary>
    /// These are static, so they outlive scene changes and a later instance sees the store as
    /// already initialized.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// currentPurchaseID and coinsToAdd hold the last BuyProductID request. ProcessPurchase grants
    /// a reward only when the delivered product matches it.
    /// </summary>
    private string currentPurchaseID = "";
    private int coinsToAdd;

    public static PurchaseID_Controller[] purchaseIDController;
    public static string currentPurchaseIDs;


    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        var module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);
        // Skips product registration if an earlier instance already initialized the store.
        if (IsInitialized())
        {
            return;
        }

        // Filled by AdsIds.Awake. If it is still null here, this foreach throws.
        foreach (var item in purchaseIDController)
        {
            builder.AddProduct(item.purchaseID, item.purchaseableType);
        }

        // And finish adding the subscription product. Notice this uses store-specific IDs, illustrating
        // if the Product ID was configured differently between Apple and Google stores. Also note that
        // one uses the general kProductIDSubscription handle inside the game - the store-specific IDs
        // must only be referenced here. 
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs
        {
            {kProductNameGooglePlaySubscription, GooglePlay.Name},
            {kProductNameAppleSubscription, MacAppStore.Name},
        });

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// value is the coin amount for a consumable and is ignored for other types. The pending id is
    /// overwritten even when the store is not ready.
    /// </summary>
    public void BuyProductID(string productId,int value = 0)
    {
        currentPurchaseID = productId;
        coinsToAdd = value;
        Debug.Log("Purchasing id received is " + productId);
       
        Debug.Log(string.Format("Purchasing product id is {0}", productId));

        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription, 0);
    }

    //  
    // --- IStoreListener
    //

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Purchases not started by this session's BuyProductID, such as restored ones, don't
        // match. They are completed with no reward.
        if (String.Equals(args.purchasedProduct.definition.id, currentPurchaseID, StringComparison.Ordinal))
        {
            Debug.Log("Product Type : " + args.purchasedProduct.definition.type);

            if (args.purchasedProduct.definition.type == ProductType.Consumable)
            {
                Data.CoinsAddition(coinsToAdd);
                Debug.Log("Add Coins : " + coinsToAdd);
            }
            else if (args.purchasedProduct.definition.type == ProductType.NonConsumable)
            {
                // Matching is case-sensitive. Any non-consumable without "remove" in its id
                // unlocks everything. Subscriptions get no grant here.
                if (args.purchasedProduct.definition.id.Contains("remove") == true)
                {
                    // remove ads
                    Debug.Log("Remove Ads Purchased");
                    Data.RemoveAdsPurchased();
                }
                else
                {
                    Data.UnlockAllPurchased();
                }
            }
            Debug.LogError("Target Purchased Succefully of ID " + args.purchasedProduct.definition.id);
        }
        // Complete tells the store the purchase is done, so it is not delivered again on a later
        // launch.
        return PurchaseProcessingResult.Complete;
    }
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting for initialization or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
