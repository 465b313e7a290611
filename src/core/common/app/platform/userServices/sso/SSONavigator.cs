/*
 * Navigator that drives SSO login for a platform user. authenticate subscribes to the service's
 * authSuccess and authFailed events and starts login at most once per navigator. When login is not
 * started it goes straight to onLogInFailed. Both handlers only unsubscribe, and subclasses
 * override them to carry on the flow. onUserFound stores the found player data that subclasses
 * later pass to setRealmUrlAndId and saveUserKey.
 */
using com.galmetia.app.common;
using com.quarevex.events;
using core.common.app.platform.userServices.sso;
using core.online.auth.actions;
using core.online.serverLinkedApp;
using game;
using com.galmetia.net.updatableUrl;
using core.common.player;
using core.common.app.platform;
using com.galmetia.navigation;
using core.common.app.platform.userServices;
using core.common.distribution;

namespace core.common.app.platform.userServices.sso
{
    public class SSONavigator : Navigator
    {
        protected IPlatformBindedUserProvider _userProvider;
        protected SSOService _ssoService;
        protected UserServices _userServices;

        /// <summary>
        /// Set after the first login attempt, so every later authenticate call on this navigator
        /// takes the failure path.
        /// </summary>
        private bool _askedThisTime = false;
        protected PlatformUserData _platformPlayerData;
        protected ServerLinkedApp _app;

        public SSONavigator(Navigator parent, IPlatformBindedUserProvider userProvider, UserServices userServices) : base(parent)
        {
            _userProvider = userProvider;
            _userServices = userServices;
            _ssoService = _userServices.ssoService;
            // Null when the running app is not a ServerLinkedApp, and saveUserKey needs it to be
            // set.
            _app = App.instance() as ServerLinkedApp;
        }

        public void authenticate()
        {
            // Login starts only if it has not been tried yet, a service exists and auto-login is
            // allowed; any other case counts as a failure.
            if (!_askedThisTime && _ssoService != null && _ssoService.isAutoLoginAllowed())
            {
                // Listeners are added before login because the base SSOService.login dispatches
                // authSuccess synchronously inside the call.
                _ssoService.addEventListener("authSuccess", onLogInSuccess);
                _ssoService.addEventListener("authFailed", onLogInFailed);
                _ssoService.login();
                _askedThisTime = true;
            }
            else
            {
                // Called directly with a null event, so overrides of onLogInFailed must accept
                // null.
                onLogInFailed(null);
            }
        }

        public PlatformBindedUser platformUser { get { return _userProvider.getPlatformUser(); } }

        public IPlatformBindedUserProvider userProvider { get { return _userProvider; } }

        public UserServices userServices { get { return _userServices; } }

        public SSOService ssoService { get { return _ssoService; } }

        /// <summary>
        /// Unsubscribing both events here keeps a later login from calling these handlers a second
        /// time.
        /// </summary>
        public virtual void onLogInSuccess(VGEvent e)
        {
            if (_ssoService != null)
            {
                _ssoService.removeEventListener("authSuccess", onLogInSuccess);
                _ssoService.removeEventListener("authFailed", onLogInFailed);
            }
        }

        public virtual void onLogInFailed(VGEvent e)
        {
            if (_ssoService != null)
            {
                _ssoService.removeEventListener("authSuccess", onLogInSuccess);
                _ssoService.removeEventListener("authFailed", onLogInFailed);
            }
        }

        public virtual void onUserFound(PlatformUserData playerData) { _platformPlayerData = playerData; }

        protected virtual void setRealmUrlAndId(PlatformUserData platformPlayerData)
        {
            // An older response ends after the key and has no realm; the saved URL and realm id
            // stay unchanged.
            if (platformPlayerData.realm == null)
                return;

            string realmUrl = platformPlayerData.realm.url;
            int realmId = platformPlayerData.realm.realmId;

            // A URL of three characters or fewer is ignored, and then the realm id is skipped too.
            // When the URL is kept, a realm id of -1 leaves the current id unchanged.
            if (realmUrl.Length > 3)
            {
                UpdatableUrlAction.getSavedUrls().put(ActionUrlKey.REALM, realmUrl);
                UpdatableUrlAction.getSavedUrls().save();

                if (realmId != -1)
                    UpdatableUrlAction.actualRealmId = realmId;
            }
        }

        public virtual void onUserNotFound() {}

        /// <summary>
        /// Sets the key on the app and then stores it through the SSO service, so both _app and
        /// _ssoService must be non-null.
        /// </summary>
        protected void saveUserKey(PlatformUserData data)
        {
            _app.key = data.userKey;
            _ssoService.saveUserKey(_app.key);
        }
    }
}
