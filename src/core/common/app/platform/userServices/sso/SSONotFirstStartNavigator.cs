/*
 * Handles SSO on a start after the first. checkAccountBinding reuses an existing login or runs
 * authenticate. On success it checks whether the SSO id bound to the platform user equals the
 * service's user id, and it does nothing more when they match. If they differ, an unbound user
 * leads to an account search (skipped once the device has chosen an account) and a bound user is
 * bound again. onUserFound binds when the found key is the app's current key and otherwise shows a
 * dialog that is given this navigator. useCurrentAccount and useStoredAccount both mark the device
 * as having chosen and then restart the app.
 */
using com.galmetia.app.common;
using com.quarevex.events;
using com.tallaro.data;
using core.common.app.platform.userServices.actions;
using core.common.app.platform.userServices.sso;
using core.common.player;
using core.online.auth.actions;
using game;
using core.common.app.platform;
using core.common.app.platform.userServices;
using core.online.serverLinkedApp;

namespace core.common.app.platform.userServices.sso
{
    public class SSONotFirstStartNavigator : SSONavigator
    {
        /// <summary>
        /// Storage key whose stored value 0 means this device has already chosen an account;
        /// markDeviceAsAccountSelected writes that 0.
        /// </summary>
        public const string ACCOUNT_SELECTED = "account_selected";

        public SSONotFirstStartNavigator(LoginNavigator navigator, IPlatformBindedUserProvider userProvider, UserServices userServices) : base(navigator, userProvider, userServices)
        {
            _app = App.instance() as ServerLinkedApp;
        }

        public void checkAccountBinding()
        {
            // Without an SSO service neither binding nor login is attempted.
            if (_ssoService == null)
                return;

            if (_ssoService.isLoggedIn())
            {
                // A null event is passed because no event fired; the base handler only
                // unsubscribes.
                onLogInSuccess(null);
            }
            else
            {
                authenticate();
            }
        }

        public override void onLogInSuccess(VGEvent e)
        {
            base.onLogInSuccess(e);

            PlatformBindedUser user = _userProvider.getPlatformUser();

            // Nothing further happens when the service has no SSO service or the ids already
            // match.
            if (_ssoService != null && !_ssoService.userHasSameID(user))
            {
                if (!_ssoService.isUserBindedToSSOService(user))
                {
                    // True when the device has already chosen an account; the account search runs
                    // only when it has not.
                    bool accountSelected = VGStorage.loadInt(ACCOUNT_SELECTED) == 0;

                    if (!accountSelected)
                    {
                        UserServicesActionFactory.findUserAction.find(this);
                    }
                }
                else
                {
                    UserServicesActionFactory.bindAction.bindAccount(_userProvider.getPlatformUser(), _userServices);
                }
            }
            else
            {
            }
        }

        public override void onUserFound(PlatformUserData userData)
        {
            base.onUserFound(userData);

            // The found account is the one the app already uses, so it is bound instead of asking
            // the player.
            if (_app.key == userData.userKey)
            {
                UserServicesActionFactory.bindAction.bindAccount(_userProvider.getPlatformUser(), _userServices);
            }
            else
            {
                goAskUsePlayerDialog(userData);
            }
        }

        public override void onUserNotFound()
        {
            base.onUserNotFound();

            PlatformBindedUser user = _userProvider.getPlatformUser();

            // Binding runs only when the SSO id bound to the platform user differs from the
            // service's user id.
            if (!_ssoService.userHasSameID(user))
            {
                UserServicesActionFactory.bindAction.bindAccount(user, _userServices);
            }
        }

        public void goAskUsePlayerDialog(PlatformUserData psPlayer)
        {
            var dialog = UserServicesSkin.instance.getAskUsePlayerDialog(this);
            dialog.player = psPlayer;

            var mainNavigator = App.instance().mainNavigator;
            
            //mandatory closing, because login dialog will be under de-facto-exists-but-invisible loginNav
            mainNavigator.closeAllDialogsUntilRoot();
            // The parent navigator is re-attached under whichever navigator is active after all
            // dialogs are closed.
            parent.setParent(mainNavigator.activeNavigator);

            dialog.navigator = this;
            dialog.go();
        }

        public void useCurrentAccount()
        {
            // The flag is stored before the restart, so later starts skip the account search.
            markDeviceAsAccountSelected();

            _app.goRestart();
        }

        public void useStoredAccount()
        {
            // The current user is checked for an SSO binding before the stored account's key
            // replaces the app key.
            checkCurrentAccountBinding();

            // _platformPlayerData comes from onUserFound, so this method relies on onUserFound
            // having run first.
            saveUserKey(_platformPlayerData);

            markDeviceAsAccountSelected();

            _app.key = _platformPlayerData.userKey;

            // Returns early and keeps the saved realm when the stored data has no realm.
            setRealmUrlAndId(_platformPlayerData);

            _app.goRestart();
        }

        private void markDeviceAsAccountSelected()
        {
            VGStorage.saveInt(ACCOUNT_SELECTED, 0);
            // Flushing writes the flag to storage right away, before the restart that follows in
            // both callers.
            VGStorage.flush();
        }

        private void checkCurrentAccountBinding()
        {
            PlatformBindedUser user = _userProvider.getPlatformUser();

            // Only a platform user without an SSO binding is marked suspended.
            if (!_ssoService.isUserBindedToSSOService(user))
            {
                AuthenticationActionFactory.markPlayerSuspended.mark(user);
            }
        }

        /// <summary>
        /// Left empty, so a back request leaves this navigator in place.
        /// </summary>
        public override void back()
        {
        }
    }
}
