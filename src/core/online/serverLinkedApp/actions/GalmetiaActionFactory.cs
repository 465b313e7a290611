/*
 * Holds one DebugLogAction in a static field that stays null until init runs, as
 * ServerLinkedApp.init does; clear leaves it unchanged.
 */
using com.galmetia.net;
using core.online.auth.actions;
using core.online.serverLinkedApp.actions;

namespace core.online.serverLinkedApp.actions
{
    public class GalmetiaActionFactory
    {
        public static DebugLogAction debugLogAction = null;

        public static void init()
        {
            debugLogAction = new DebugLogAction();
        }

        public static void clear()
        {
        }
    }
}
