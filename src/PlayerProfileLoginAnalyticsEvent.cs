
/// <summary>
/// Profile snapshot event whose four long values are packed under fixed keys; each starts at -1, so
/// -1 in the data means the value was never set.
/// </summary>
public class PlayerProfileLoginAnalyticsEvent : AnalyticsEvent
{
    public const string PLAYER_PROFILE = "player_profile";

    private long _playerId = -1;

    private long _battleAmount = -1;

    private long _moneySpentCents = -1;

    private long _cardsAmountInInventory = -1;

    public PlayerProfileLoginAnalyticsEvent() : base(PLAYER_PROFILE)
    {
    }

    public override void packToMap()
    {
        _longData.Add("player_id", _playerId);
        // Reads the property rather than the field, but both return the same stored value.
        _longData.Add("battle_amount", BattleAmount);
        // The property and field are named in cents, but the packed key is just "money_spent".
        _longData.Add("money_spent", _moneySpentCents);
        _longData.Add("cards_in_inventory", _cardsAmountInInventory);
    }

    public long PlayerId { get { return _playerId; } set { _playerId = value; } }

    public long BattleAmount { get { return _battleAmount; } set { _battleAmount = value; } }

    public long MoneySpentCents { get { return _moneySpentCents; } set { _moneySpentCents = value; } }

    public long CardsAmountInInventory { get { return _cardsAmountInInventory; } set { _cardsAmountInInventory = value; } }
}
