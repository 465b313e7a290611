
/// <summary>
/// Load-step analytics event that only passes a fixed event type string to its base.
/// </summary>
public class LoadData1FireBaseIsReadyAnalyticeEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA1_FIRE_BASE_IS_READY = "load_data1_firebase_is_ready";

    public LoadData1FireBaseIsReadyAnalyticeEvent() : base(LOAD_DATA1_FIRE_BASE_IS_READY)
    {
    }
}
