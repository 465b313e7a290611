
/// <summary>
/// Load-step event that supplies a fixed type string; timing and packing come from
/// LoadGameAnalyticsEvent.
/// </summary>
public class LoadData3InitLocalizationAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA3_INIT_LOCALIZATION = "load_data3_init_localization";

    public LoadData3InitLocalizationAnalyticsEvent() : base(LOAD_DATA3_INIT_LOCALIZATION)
    {
    }
}
