namespace game.battle.ui
{
    /// <summary>
    /// Concrete CardViewBase with no additions; CardDragController uses it for the preview.
    /// </summary>
    public class CardUI : cards.CardViewBase
    {
    }
}
