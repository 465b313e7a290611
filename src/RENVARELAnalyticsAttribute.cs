/// <summary>
/// Constant parameter key names for analytics events. The event classes here write identical string
/// literals into their maps rather than using these constants, so changing a value here does not
/// change what they pack.
/// </summary>
public class RENVARELAnalyticsAttribute
{
    #region Parameters
    public const string ACTION_TYPE = "action_type";
    public const string SHOP_TAB = "shop_tab";
    public const string PURCHASE_NAME = "purchase_name";
    public const string PURCHASE_COST_CENTS = "purchase_cost_cents";
    public const string CARD1_CLASS_ID = "card1_class_id";
    public const string CARD2_CLASS_ID = "card2_class_id";
    public const string CARD3_CLASS_ID = "card3_class_id";
    public const string OPENED_TIME = "opened_time";
    public const string OPENED_PURCHASE = "opened_purchase";
    public const string REWARD = "reward";
    public const string COINS_REWARD = "coins_reward";
    public const string LOCALIZED_PRICE = "localized_price";
    public const string FIREBASE_DYNAMIC_LINK = "firebase_dynamic_link";
    public const string BATTLE_AMOUNT = "battle_amount";
    public const string MATCHMAKING_TIME = "matchmaking_time";
    public const string OPPONENT_PLAYER = "opponent_player";
    public const string WIN = "win";
    public const string CONCEDE = "concede";
    public const string DURATION = "duration";
    public const string PLAYER_ID = "player_id";
    /// <summary>
    /// The constant's name says cents, but its value is "money_spent", which is the key
    /// PlayerProfileLoginAnalyticsEvent packs.
    /// </summary>
    public const string MONEY_SPENT_CENTS = "money_spent";
    public const string CARDS_IN_INVENTORY = "cards_in_inventory";
    public const string TUTORIAL_STEP_NAME = "tutorial_step_name";
    /// <summary>
    /// Same key used by the load-step, load-finished and tutorial events for their elapsed times.
    /// </summary>
    public const string TIME_PASSED = "time_passed";
    #endregion
}
