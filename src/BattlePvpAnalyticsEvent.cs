/*
 * Records a player-versus-player battle as "battle_pvp". Callers set the outcome flags,
 * matchmaking time and duration through properties, then packToMap copies them into the long, bool
 * and double maps under fixed keys.
 */
using UnityEngine;

public class BattlePvpAnalyticsEvent: AnalyticsEvent
{
    #region variables
    public const string BATTLE_PVP = "battle_pvp";
    private bool _opponentPlayer;
    private bool _win;
    private bool _concede;
    /// <summary>
    /// Both numeric fields start at -1, and that value is what gets packed if their setters are
    /// never called.
    /// </summary>
    private long _matchMakingTime = -1;
    private double _duration = -1;
    #endregion

    public BattlePvpAnalyticsEvent()
        : base(BATTLE_PVP)
    {
    }

    /// <summary>
    /// Call once per instance, because Add throws on keys that are already present.
    /// </summary>
    public override void packToMap ()
    {
        _longData.Add("matchmaking_time", _matchMakingTime);
        _boolData.Add ("opponent_player", _opponentPlayer);
        _boolData.Add ("win", _win);
        _boolData.Add ("concede", _concede);
        _doubleData.Add ("duration", _duration);
    }

    #region getters and setters

    public long MatchMakingTime{
        get{ return _matchMakingTime;}
        set { _matchMakingTime = value; }
    }

    public bool Win{
        get{ return _win;}
        set { _win = value; }
    }

    public bool Concede{
        get{ return _concede;}
        set { _concede = value; }
    }

    public double Duration{
        get{ return _duration;}
        set { _duration = value; }
    }

    public bool OpponentPlayer{
        get{ return _opponentPlayer;}
        set { _opponentPlayer = value; }
    }

    #endregion
}
