// Stand-in for Unity IAP (UnityEngine.Purchasing): configuration, initialization and a store that
// never pays (every purchase fails with PaymentDeclined) unless a test sets StandInStore.PayForTests.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class StandardPurchasingModule
    {
        private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance()
        {
            return _instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The stand-in store is always reachable: the listener's OnInitialized is called at once
        /// with a controller holding the configured products.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = builder.products.ConvertAll(d => new Product(d)).ToArray();
            listener.OnInitialized(new StandInStore(listener, new ProductCollection(products)), new StandInStore.Extensions());
        }
    }

    /// <summary>
    /// The store behind the controller. It answers each purchase at once: declined, or, when a test
    /// has set PayForTests, paid with a receipt shaped like Unity IAP's ({"Store","TransactionID",
    /// "Payload"}, the payload as Google Play's).
    /// </summary>
    public class StandInStore : IStoreController
    {
        public static bool PayForTests;

        /// <summary>
        /// The price the store's console sets for a product id (the start sets it).
        /// </summary>
        public static Func<string, decimal> PriceOf;

        private static readonly HashSet<string> _paidTokens = new HashSet<string>();

        /// <summary>
        /// Whether the store was paid for the purchase of this token (only a test makes it pay).
        /// </summary>
        public static bool IsPaid(string purchaseToken)
        {
            lock (_paidTokens)
                return _paidTokens.Contains(purchaseToken);
        }

        private static readonly JsonSerializerOptions Json =
            new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly IStoreListener _listener;

        internal StandInStore(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(products.WithID(productId));
        }

        public void InitiatePurchase(Product product)
        {
            Debug.Log("Store: purchase of " + (product == null ? "an unknown product" : product.definition.id)
                + (PayForTests ? ": paid (test)" : ": declined"));
            if (product == null)
            {
                _listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!PayForTests)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.transactionID = Guid.NewGuid().ToString("N");
            lock (_paidTokens)
                _paidTokens.Add("token-" + product.transactionID);
            string purchase = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "orderId", product.transactionID },
                { "packageName", Application.identifier },
                { "productId", product.definition.id },
                { "purchaseState", 0 },
                { "purchaseToken", "token-" + product.transactionID }
            }, Json);
            string payload = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                { "json", purchase },
                { "signature", string.Empty }
            }, Json);
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                { "Store", "GooglePlay" },
                { "TransactionID", product.transactionID },
                { "Payload", payload }
            }, Json);
            _listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        internal class Extensions : IExtensionProvider
        {
        }
    }
}
