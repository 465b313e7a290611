/*
 * Carries one mapped action: its code, two integer values and the pressed and released flags. The
 * constructor sets them all, but they stay public and writable.
 */
namespace com.galmetia.ui.input
{
    /// <summary>
    /// One game action raised by the input mapper.
    /// </summary>
    public class InputAction
    {
        public int actionCode;
        public int value;
        public int secondValue;
        public bool pressed;
        public bool released;

        public InputAction(int actionCode, int value, int secondValue, bool pressed, bool released)
        {
            this.actionCode = actionCode;
            this.value = value;
            this.secondValue = secondValue;
            this.pressed = pressed;
            this.released = released;
        }
    }
}
