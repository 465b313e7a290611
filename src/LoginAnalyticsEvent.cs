
/// <summary>
/// Login event that carries one string, packed under "action_type"; if ActionType is never set, the
/// empty string is packed.
/// </summary>
public class LoginAnalyticsEvent : AnalyticsEvent
{
    public const string LOGIN = "login";
    private string _actionType = string.Empty;

    public LoginAnalyticsEvent() : base(LOGIN)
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
