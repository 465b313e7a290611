
/// <summary>
/// Load-step analytics event that only passes a fixed event type to its base.
/// </summary>
public class LoadData2SoundsSetupedAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA2_SOUNDS_SETUP = "load_data2_sounds_setup";

    public LoadData2SoundsSetupedAnalyticsEvent() : base(LOAD_DATA2_SOUNDS_SETUP)
    {
    }
}
