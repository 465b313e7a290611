/*
 * Binds one key code to a game action code and an input action trigger value, all held in public
 * fields.
 */
namespace com.galmetia.ui.input
{
    public class KeyboardInputBinding
    {
        public int key;
        public int gameActionCode;
        public int inputActionTrigger;

        public KeyboardInputBinding(int key, int gameActionCode, int inputActionTrigger)
        {
            this.key = key;
            this.gameActionCode = gameActionCode;
            this.inputActionTrigger = inputActionTrigger;
        }
    }
}
