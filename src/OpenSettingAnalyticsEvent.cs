
/// <summary>
/// Settings screen event; the action type is expected to be one of the RENVARELAnalyticsParameters
/// values.
/// </summary>
public class OpenSettingAnalyticsEvent : AnalyticsEvent
{
    public const string OPEN_SETTINGS = "open_settings";
    private string _actionType = string.Empty;

    public OpenSettingAnalyticsEvent() : base(OPEN_SETTINGS)
    {
    }

    public override void packToMap()
    {
        _stringData.Add("action_type", _actionType);
    }

    public string ActionType
    {
        set { _actionType = value; }
    }
}
