
/// <summary>
/// Purchase event that packs the name, localized price and link as strings and the cost as a
/// double; any field that is never set packs as empty or 0.
/// </summary>
public class ShopPurchaseAnalyticsEvent : AnalyticsEvent
{
    public const string SHOP_PURCHASE = "shop_purchase";
    /// <summary>
    /// Held in cents but typed as a double, so it goes into the double map; it is 0 when never set.
    /// </summary>
    private double _purchaseCostCents;
    private string _purchaseName = string.Empty;
    /// <summary>
    /// The field and setter are spelled "Locilized", but the packed key is "localized_price".
    /// </summary>
    private string _locilizedPrice = string.Empty;
    private string _dynamicLink = string.Empty;

    public ShopPurchaseAnalyticsEvent(): base(SHOP_PURCHASE)
    {
    }

    public override void packToMap()
    {
        _stringData.Add("purchase_name", _purchaseName);
        _doubleData.Add("purchase_cost_cents", _purchaseCostCents);
        _stringData.Add("localized_price", _locilizedPrice);
        _stringData.Add("firebase_dynamic_link", _dynamicLink);
    }

    public string PurchaseName { set { _purchaseName = value; } }

    public double PurchaseCostCents { set { _purchaseCostCents = value; } }

    public string LocilizedPrice { set { _locilizedPrice = value; } }

    public string DynamicLink { set { _dynamicLink = value; } }
}
