
/// <summary>
/// One card pack opening with three card class ids; unset slots are sent as empty strings, not left
/// out.
/// </summary>
public class OpenCardPacksAnalyticsEvent : AnalyticsEvent
{
    public const string CARD_PACK_OPEN = "card_pack_open";

    private string _cardOneClassId = string.Empty;
    private string _cardTwoClassId = string.Empty;
    private string _cardThreeClassId = string.Empty;

    public OpenCardPacksAnalyticsEvent() : base(CARD_PACK_OPEN)
    {
    }

    /// <summary>
    /// The key names must match CARD1_CLASS_ID to CARD3_CLASS_ID in RENVARELAnalyticsAttribute, because
    /// both describe the same parameters.
    /// </summary>
    public override void packToMap()
    {
        _stringData.Add("card1_class_id", _cardOneClassId);
        _stringData.Add("card2_class_id", _cardTwoClassId);
        _stringData.Add("card3_class_id", _cardThreeClassId);
    }

    public string CardOneClassId { set { _cardOneClassId = value; } }

    public string CardTwoClassId { set { _cardTwoClassId = value; } }

    public string CardThreeClassId { set { _cardThreeClassId = value; } }
}
