
/// <summary>
/// Load-step event that supplies a fixed type string; the elapsed time is set and packed by the
/// base.
/// </summary>
public class LoadData4InitResourcesAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA4_INIT_RESOURCES = "load_data4_init_resources";

    public LoadData4InitResourcesAnalyticsEvent() : base(LOAD_DATA4_INIT_RESOURCES)
    {
    }
}
