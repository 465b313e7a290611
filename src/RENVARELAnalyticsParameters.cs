/// <summary>
/// Constant string values for string fields such as ActionType. The event classes here accept any
/// string and do not check that a value is one of these.
/// </summary>
public class RENVARELAnalyticsParameters
{
    #region Events
    public const string OPEN = "open";
    public const string CHANGED = "changed";
    public const string CURRENCY = "currency";
    public const string CARD_PACKS = "card_packs";
    public const string TERMS_OF_USE = "terms_of_use";
    public const string CREDITS = "credits";
    public const string SUPPORT = "support";
    public const string PRIVACY_POLICY = "privacy_policy";
    public const string RALLEDOR_CLICKED = "ralledor_clicked";
    public const string REGISTER_CLICKED = "register_clicked";
    public const string LOGOUT_CLICKED = "logout_clicked";
    public const string GUEST_LOGIN = "guest_login";
    public const string RALLEDOR_LOGIN = "ralledor_login";
    public const string TIME_OPEN = "time_open";
    public const string COINS_OPEN = "coins_open";
    #endregion
}
