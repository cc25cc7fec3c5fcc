/*
 * Registers one non-consumable product with Unity IAP when the object starts, keeps the controller
 * the store hands back, and shows the product's state in PriceText. PurchaseProduct asks the store
 * to buy it, and the store answers through the listener methods: a completed purchase of ProductId
 * goes to the sibling IAPControl component, and a failed one redraws the text. PurchaseProduct
 * needs OnInitialized to have run first, because _store is set only there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace Nortavex
{
    /// <summary>
    /// The store screen's purchase of the full game. Only a purchase that the store completes
    /// calls IAPControl.HideAds on this object.
    /// </summary>
    public class IAPControler : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Must stay the id registered in Start, because ProcessPurchase ignores every other
        /// product id.
        /// </summary>
        public string ProductId = "full_game";
        public Text PriceText;

        /// <summary>
        /// Null until the store has initialised, and UpdateText checks for that.
        /// </summary>
        private IStoreController _store;

        void Start()
        {
            UnityPurchasing.Initialize(this, new ConfigurationBuilder().AddProduct(ProductId, ProductType.NonConsumable));
        }

        public void PurchaseProduct()
        {
            _store.InitiatePurchase(ProductId);
        }

        /// <summary>
        /// Shows the product's price, or its state when bought or when the store gives no price.
        /// </summary>
        public void UpdateText()
        {
            // Any language value other than 2 falls back to the Spanish strings.
            bool english = Translation.GetInstance().SelectedLanguage == 2;
            Product product = _store == null ? null : _store.products.WithID(ProductId);

            // The saved bought flag takes priority over any price the store reports.
            if (SGamePackageSave.GetInstance().m_IsGameBought)
            {
                PriceText.text = english ? "Bought" : "Comprado";
            }
            else if (product != null && product.metadata.localizedPriceString != "")
            {
                PriceText.text = product.metadata.localizedPriceString;
            }
            else
            {
                // Reached when the store has not initialised, the product is unknown, or its price
                // string is empty.
                PriceText.text = english ? "Not available" : "No disponible";
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _store = controller;
            // Draws the text as soon as the store, and so the price, is known.
            UpdateText();
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("store unavailable: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            if (e.purchasedProduct.id == ProductId)
            {
                GetComponent<IAPControl>().HideAds();
            }
            // Complete is returned for every product, matching or not, so the store treats each
            // one as fully processed.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("purchase failed: " + reason);
            // Redraws the text after a refused purchase; the saved bought flag is left unchanged.
            UpdateText();
        }
    }
}
