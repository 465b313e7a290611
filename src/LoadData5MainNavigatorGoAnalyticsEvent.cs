
/// <summary>
/// Load-step analytics event whose only job is to pass its fixed type string to
/// LoadGameAnalyticsEvent.
/// </summary>
public class LoadData5MainNavigatorGoAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA5_MAIN_NAVIGATOR_GO = "load_data5_main_navigator_go";

    public LoadData5MainNavigatorGoAnalyticsEvent() : base(LOAD_DATA5_MAIN_NAVIGATOR_GO)
    {
    }
}
