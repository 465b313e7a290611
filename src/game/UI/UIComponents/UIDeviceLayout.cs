/*
 * A device layout enum whose only value is Other.
 */
namespace game.UI.UIComponents
{
    public enum UIDeviceLayout
    {
        Other
    }
}
