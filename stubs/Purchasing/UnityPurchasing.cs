// Stand-in for Unity IAP's store: it answers unpaid. Only a test's own call sets approvedByTest.
using System;

namespace UnityEngine.Purchasing
{
    public class UnityPurchasing : IStoreController, IExtensionProvider, IAppleExtensions
    {
        public static bool approvedByTest;
        IStoreListener listener;
        public ProductCollection products { get; private set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new UnityPurchasing { listener = listener, products = builder.products };
            // Calls OnInitialized at once and never OnInitializeFailed; Unity IAP answers
            // asynchronously after querying the store.
            listener.OnInitialized(store, store);
        }

        public void InitiatePurchase(Product product)
        {
            if (approvedByTest)
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        public void RestoreTransactions(Action<bool> callback)
        {
            callback(true);
        }
    }
}
