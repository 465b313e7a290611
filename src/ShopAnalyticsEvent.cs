
/// <summary>
/// Shop event that packs a single string under "shop_tab"; it is empty if the tab was never set.
/// </summary>
public class ShopAnalyticsEvent : AnalyticsEvent
{
    public const string SHOP = "shop";
    private string _shopTab = string.Empty;

    public ShopAnalyticsEvent() : base(SHOP)
    {
    }

    public override void packToMap()
    {
        _stringData.Add("shop_tab", _shopTab);
    }

    public string ShopTab 
    {
        set { _shopTab = value; }    
    }
}
