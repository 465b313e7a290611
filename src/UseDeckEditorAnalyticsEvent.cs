
/// <summary>
/// Deck-editor event carrying one action string under "action_type"; it packs as empty when
/// ActionType is not set.
/// </summary>
public class UseDeckEditorAnalyticsEvent : AnalyticsEvent
{
    public const string DECK_EDITOR = "deck_editor";
    private string _actionType = string.Empty;

    public UseDeckEditorAnalyticsEvent() : base(DECK_EDITOR)
    {
    }

    public override void packToMap()
    {
        _stringData.Add("action_type", _actionType);
    }

    public string ActionType
    {
        set { _actionType = value; }
    }
}
