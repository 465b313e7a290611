/// <summary>
/// Load-step analytics event that only fixes the type string; the elapsed time is inherited from
/// LoadGameAnalyticsEvent.
/// </summary>
public class LoadData8UnityPurchaserInitAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA8_UNITY_PURCHASER_INIT = "load_data8_unity_purchaser_init";

    public LoadData8UnityPurchaserInitAnalyticsEvent() : base(LOAD_DATA8_UNITY_PURCHASER_INIT)
    {
    }
}
