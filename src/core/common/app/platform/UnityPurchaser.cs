/*
 * Sells the catalogue's card packs and coin packs through Unity IAP. InitializePurchasing
 * registers each pack's store id as a consumable and starts the store. Its callbacks either set
 * StoreController or only clear the in-progress flag. BuyProductID does nothing until
 * StoreController is set. ProcessPurchase passes each bought receipt to the Apple or Google verify
 * action and reports the purchase complete at once.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using com.galmetia.app.client;
using game.actions;
using game.data;

namespace core.common.app.platform
{
    /// <summary>
    /// Sells the catalogue's card packs and coin packs through the platform store. A purchase the
    /// store reports is granted only once the server has verified its receipt.
    /// </summary>
    public class UnityPurchaser : MonoBehaviour, IStoreListener
    {
        public IStoreController StoreController { get; private set; }

        /// <summary>
        /// True from InitializePurchasing until either store callback, so a second call made while
        /// the store is connecting starts nothing.
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// Connects to the store once; later calls do nothing.
        /// </summary>
        public void InitializePurchasing()
        {
            if (StoreController != null || _initializing)
                return;
            _initializing = true;

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            var cop = RENVARELEngineCOP.instance;
            foreach (var info in cop.cardsPacksInfos.Values)
                builder.AddProduct(info.storeID(), ProductType.Consumable);
            foreach (var info in cop.coinsPacksInfos.Values)
                builder.AddProduct(info.storeID(), ProductType.Consumable);
            // Initialization is asynchronous. Both OnInitialized and OnInitializeFailed reset
            // _initializing, so a failed attempt can be started again.
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProductID(string productId)
        {
            if (StoreController == null)
            {
                Debug.Log("BuyProductID: the store is not initialized");
                return;
            }
            Product product = StoreController.products.WithID(productId);
            // WithID gives null for an id that was never registered; that case and an unavailable
            // product are only logged.
            if (product == null || !product.availableToPurchase)
            {
                Debug.Log("BuyProductID: product " + productId + " is not available");
                return;
            }
            StoreController.InitiatePurchase(product);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _initializing = false;
            StoreController = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            _initializing = false;
            Debug.Log("Store initialization failed: " + error);
        }

        /// <summary>
        /// Sends the receipt to the server, which grants the product when it is paid.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            Product product = e.purchasedProduct;
            string playerKey = Game.Instance.player.key;
            bool sandBox = Config.isDevelopment;
            // On iOS the Apple action verifies, on every other platform the Google one; sandbox
            // follows the development config.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                ActionFactory.VerifyAppleReceiptAction.Verify(playerKey, product.receipt, sandBox, product.definition.id);
            else
                ActionFactory.verifyGoogleReceiptAction.Verify(playerKey, product.receipt, sandBox, product.definition.id);
            // Complete tells Unity IAP the purchase is finished now, without waiting for the
            // verify action's reply.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("Purchase of " + (product == null ? "unknown product" : product.definition.id) + " failed: " + failureReason);
        }
    }
}
