/*
 * Navigator that also acts as a login handler. loginSuccess passes the composite key to the
 * ServerLinkedApp, and loginFailed routes the status through goStatus. Both PLAYER_NOT_FOUND and
 * PLAYER_DELETED start a registration with an empty name, which RegisterAction sends without a "u"
 * parameter. Other codes are ignored, and goServersList, confirmRegister and declineRegister have
 * empty bodies.
 */
using com.galmetia.app.common;
using com.galmetia.gui.menu;
using com.galmetia.net;
using com.galmetia.navigation;
using core.common.app;
using core.online.auth.actions;
using core.online.auth.key;
using game;
using core.online.serverLinkedApp;

namespace core.common.serverList
{
    public class ServersListNavigator : Navigator, ILoginHandler
    {
        public ServersListNavigator(Navigator parent, bool debugMode) : base (parent) {}

        public void goServersList(string userKey)
        {
        }

        private void logout()
        {
            // The current menu is closed before the app logs out.
            closeCurrentMenu();

            var app = (App.instance() as ServerLinkedApp);
            app.logout();
        }

        public void loginSuccess(string complexKey)
        {
            var app = (App.instance() as ServerLinkedApp);
            app.loginSuccess(complexKey);
        }

        public int loginFailed(int status)
        {
            goStatus(status);
            // This value becomes the return value of LoginAction.onFail.
            return MAction.processOK;
        }

        public void goStatus(int status)
        {
            switch (status)
            {
                case ResponseCode.PLAYER_NOT_FOUND:
                    AuthenticationActionFactory.registerAction.registerUserByName(string.Empty);
                    break;
                case ResponseCode.PLAYER_DELETED:
                    AuthenticationActionFactory.registerAction.registerUserByName(string.Empty);
                    break;
                default:
                    break;
            }
        }

        public void confirmRegister()
        {
        }

        public void declineRegister()
        {
        }
    }
}
