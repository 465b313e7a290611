
/// <summary>
/// Load-step analytics event that adds no data of its own and only passes a fixed type string to
/// its base.
/// </summary>
public class LoadData7BattleRequestHandlerInitAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA7_BATTLE_REQUEST_HANDLER_INIT = "load_data7_battle_request_handler_init";

    public LoadData7BattleRequestHandlerInitAnalyticsEvent() : base(LOAD_DATA7_BATTLE_REQUEST_HANDLER_INIT)
    {
    }
}
