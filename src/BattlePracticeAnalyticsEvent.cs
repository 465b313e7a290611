/*
 * Records a practice battle as "battle_practice", with a win flag and a duration that packToMap
 * copies into the base maps.
 */
using UnityEngine;

public class BattlePracticeAnalyticsEvent: AnalyticsEvent
{
    #region variables
    public const string BATTLE_PRACTICE = "battle_practice";
    private bool _win;
    private double _duration = -1;
    #endregion

    public BattlePracticeAnalyticsEvent()
        : base(BATTLE_PRACTICE)
    {
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so call this once per instance.
    /// </summary>
    public override void packToMap ()
    {
        _boolData.Add ("win", _win);
        _doubleData.Add ("duration", _duration);
    }

    #region getters and setters

    public bool Win{
        get{ return _win;}
        set { _win = value; }
    }

    public double Duration{
        get{ return _duration;}
        set { _duration = value; }
    }

    #endregion
}
