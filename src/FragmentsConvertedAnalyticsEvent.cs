/*
 * Records "fragments_converted" with one card class id, set through a write-only property and
 * packed as "card1_class_id", or as an empty string if it was never set.
 */
using UnityEngine;

public class FragmentsConvertedAnalyticsEvent : AnalyticsEvent
{
    #region variables
    public const string FRAGMENTS_CONVERTED = "fragments_converted";
    private string _cardOneClassId = string.Empty;
    #endregion

    public FragmentsConvertedAnalyticsEvent()
        : base(FRAGMENTS_CONVERTED)
    {
    }

    public override void packToMap ()
    {
        _stringData.Add("card1_class_id", _cardOneClassId);
    }

    #region getters/setters

    public string CardOneClassId{
        set{ _cardOneClassId = value; }
    }

    #endregion
}
