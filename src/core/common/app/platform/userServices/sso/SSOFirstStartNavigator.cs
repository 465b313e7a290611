using com.quarevex.events;
using core.common.app.platform.userServices.actions;

namespace core.common.app.platform.userServices.sso
{
    /// <summary>
    /// Sign-in flow for a first launch (no stored key): an account already bound to the signed-in
    /// SSO profile becomes this device's player; otherwise a new player is registered.
    /// </summary>
    public class SSOFirstStartNavigator : SSONavigator
    {
        public SSOFirstStartNavigator(LoginNavigator navigator, IPlatformBindedUserProvider userProvider, UserServices userServices) : base(navigator, userProvider, userServices)
        {
        }

        public override void onLogInSuccess(VGEvent e)
        {
            base.onLogInSuccess(e);

            UserServicesActionFactory.findUserAction.find(this);
        }

        public override void onLogInFailed(VGEvent e)
        {
            base.onLogInFailed(e);

            _app.performRegularLogin(string.Empty);
        }

        /// <summary>
        /// The key and realm are stored before the login, which sends them.
        /// </summary>
        public override void onUserFound(PlatformUserData userData)
        {
            base.onUserFound(userData);

            if (_ssoService != null)
                saveUserKey(userData);
            setRealmUrlAndId(userData);
            _app.loginByKey(userData.userKey);
        }

        public override void onUserNotFound()
        {
            base.onUserNotFound();

            _app.performRegularLogin(string.Empty);
        }
    }
}
