/*
 * Static registry of shared authentication actions. Each of the five fields is null until init
 * runs, so init must come before any use, and each call replaces all five with new instances.
 * RegisterAction's constructor reads the app's primary user services, so they are captured at init
 * time.
 */
using core.online.auth.actions;
using core.online.serverLinkedApp.actions;

namespace core.online.auth.actions
{
    public class AuthenticationActionFactory
    {
        public static LoginAction loginAction = null;
        public static RegisterAction registerAction = null;
        public static MarkPlayerSuspended markPlayerSuspended = null;
        public static RenamePlayerAction renamePlayerAction = null;
        public static LoadPlayerLoginDataAction loadPlayerLoginDataAction = null;

        public static void init()
        {
            AuthenticationActions.init();

            loginAction = new LoginAction();
            registerAction = new RegisterAction();
            markPlayerSuspended = new MarkPlayerSuspended();
            renamePlayerAction = new RenamePlayerAction();
            loadPlayerLoginDataAction = new LoadPlayerLoginDataAction();
        }
    }
}
