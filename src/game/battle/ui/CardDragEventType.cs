/*
 * Card drag steps; PutToDeck has PutOnTable's value, so a switch cannot tell them apart.
 */
namespace game.battle.ui
{
    public enum CardDragEventType
    {
        StartDrag,
        PutOnTable,
        ReturnToHand,
        PutToDeck = PutOnTable
    }
}
