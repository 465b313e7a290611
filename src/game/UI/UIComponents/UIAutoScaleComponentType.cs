/*
 * Two values, Width and Height, for an auto-scaled UI component.
 */
namespace game.UI.UIComponents
{
    public enum UIAutoScaleComponentType
    {
        Width,
        Height
    }
}
