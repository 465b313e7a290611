// Stand-in for Unity IAP's products (UnityEngine.Purchasing): a configured product, its definition,
// its store metadata and the controller's product list.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    /// <summary>
    /// What the store tells about a product. The stand-in store knows no prices, so the price is
    /// 0 and its text empty.
    /// </summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; } = string.Empty;
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public bool availableToPurchase { get { return true; } }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            if (StandInStore.PriceOf != null)
            {
                metadata.localizedPrice = StandInStore.PriceOf(definition.id);
                metadata.localizedPriceString = "$" + metadata.localizedPrice.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public class ProductCollection
    {
        public Product[] all { get; }

        internal ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            foreach (var product in all)
                if (product.definition.id == id)
                    return product;
            return null;
        }
    }
}
