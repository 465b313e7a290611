/*
 * Trigger codes that a key binding must match: press, release or value change.
 */
namespace com.galmetia.ui.input
{
    using com.quarevex;
    public class InputActionTriggers : VGObject
    {
	    public const int PRESSED = 1;
	    public const int RELEASED = 2;
	    public const int VALUE_CHANGED = 3;
    }
}
