/*
 * Holds one UIDeviceLayout in a public field; the empty constructor leaves it at its default
 * value.
 */
namespace game.UI.UIComponents
{
    public class UIComponentOption
    {
        public UIDeviceLayout Layout;

        public UIComponentOption()
        {

        }
    }
}
