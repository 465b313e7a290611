
/// <summary>
/// Load-step analytics event that only passes a fixed event type to its base.
/// </summary>
public class LoadData6LoadAppDataAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA6_LOAD_APP_DATA = "load_data6_load_app_data";

    public LoadData6LoadAppDataAnalyticsEvent() : base(LOAD_DATA6_LOAD_APP_DATA)
    {
    }
}
