/*
 * A card-pack item that adds nothing to DragItemBase and inherits its drag and move behaviour
 * unchanged.
 */
namespace game.OpenPacks
{
    public sealed class CardPackDraggableItem : DragItemBase
    {

    }
}
