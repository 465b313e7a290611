/*
 * Records "deck_editor" with one action string, set through a write-only property and packed as
 * "action_type", or as an empty string if it was never set.
 */
using UnityEngine;

public class DeckEditorAnalyticsEvent: AnalyticsEvent
{
    #region variables
    public const string DECK_EDITOR = "deck_editor";
    private string _actionType = string.Empty;
    #endregion

    public DeckEditorAnalyticsEvent()
        : base(DECK_EDITOR)
    {
    }

    public override void packToMap ()
    {
        _stringData.Add ("action_type", _actionType);
    }

    #region getters and setters

    public string ActionType{
        set{ _actionType = value; }
    }

    #endregion
}
