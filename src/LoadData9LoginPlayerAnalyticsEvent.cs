/// <summary>
/// Load-step analytics event that only supplies a fixed type to its base.
/// </summary>
public class LoadData9LoginPlayerAnalyticsEvent : LoadGameAnalyticsEvent
{
    private const string LOAD_DATA9_LOGIN_PLAYER = "load_data9_login_player";

    public LoadData9LoginPlayerAnalyticsEvent() : base(LOAD_DATA9_LOGIN_PLAYER)
    {
    }
}
