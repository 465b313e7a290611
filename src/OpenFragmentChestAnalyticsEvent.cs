
/// <summary>
/// Fragment-chest event: three strings go to the string map and the coin reward goes to the long
/// map, each under a fixed key. Every setter is write-only, and unset strings pack as empty.
/// </summary>
public class OpenFragmentChestAnalyticsEvent : AnalyticsEvent
{
    public const string FRAGMENT_CHEST = "fragment_chest";

    /// <summary>
    /// Packed into the long map rather than the string map; stays 0 when never set.
    /// </summary>
    private long _coinsReward;
    private string _openedTime = string.Empty;
    private string _openedPurchase = string.Empty;
    private string _reward = string.Empty;

    public OpenFragmentChestAnalyticsEvent() : base(FRAGMENT_CHEST)
    {
    }

    public override void packToMap()
    {
        _stringData.Add("opened_time", _openedTime);
        _stringData.Add("opened_purchase", _openedPurchase);
        _stringData.Add("reward", _reward);
        _longData.Add("coins_reward", _coinsReward);
    }

    public string OpenedTime { set { _openedTime = value; } }

    public string OpenedPurchase { set { _openedPurchase = value; } }

    public string Reward { set { _reward = value; } }

    public long CoinsReward { set { _coinsReward = value; } }
}
