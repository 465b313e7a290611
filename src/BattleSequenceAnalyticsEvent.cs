/*
 * Records "battle_sequence" with one long count, set through a write-only property and packed
 * under "battle_amount".
 */
using UnityEngine;

public class BattleSequenceAnalyticsEvent: AnalyticsEvent
{
    #region variables
    public const string BATTLE_SEQUENCE = "battle_sequence";
    private long _pvpBattleAmount;

    #endregion

    public BattleSequenceAnalyticsEvent()
        : base(BATTLE_SEQUENCE)
    {
    }

    public override void packToMap ()
    {
        _longData.Add("battle_amount", _pvpBattleAmount);
    }

    #region getters and setters

    public long PvPBattleAmount{
        set { _pvpBattleAmount = value; }
    }

    #endregion
}
