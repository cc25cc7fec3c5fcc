// Stands in for the Unity IAP store (not rebuilt here). It answers unpaid: every purchase asked
// for ends as failed, and no price or receipt is made up. Only a test's own call to the
// listener's ProcessPurchase can complete one.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        PaymentDeclined,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductMetadata
    {
        public string localizedPriceString = "";
    }
}
