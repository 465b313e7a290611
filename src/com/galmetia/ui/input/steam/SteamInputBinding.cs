/*
 * Links an action, given by name and type, to a game action code and an input action trigger. The
 * constructor copies its four arguments into public fields unchanged.
 */
namespace com.galmetia.ui.input.steam
{
    public class SteamInputBinding
    {
        public string steamActionName;
        public int steamActionType;
        public int gameActionCode;
        public int inputActionTrigger;

        public SteamInputBinding(string steamActionName, int steamActionType, int gameActionCode, int inputActionTrigger)
        {
            this.steamActionName = steamActionName;
            this.steamActionType = steamActionType;
            this.gameActionCode = gameActionCode;
            this.inputActionTrigger = inputActionTrigger;
        }
    }
}
