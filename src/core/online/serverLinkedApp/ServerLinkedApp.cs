/*
 * Application class that ties login, registration and player-data loading to the server. init sets
 * up both action factories and the request queue's server URL. loginSuccess, and
 * performRegularLogin with a non-empty key, go through loginByKey, which stores the key and calls
 * performLpac to load that player's login data. Once app data is loaded, a LoginNavigator is built
 * from the main navigator, and redirectUser later hands its first-start navigator to the find-user
 * action. Platform account calls go through _platform.primaryUserServices and its ssoService.
 */
using core.common.serverList;
using core.common.app;
using com.galmetia.app.client;
using com.galmetia.app.common;
using com.galmetia.net;
using com.quarevex.events;
using core.common.app.platform;
using core.online.serverLinkedApp.actions;
using core.common.app.platform.userServices.sso;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.actions;
using com.quarevex;
using com.galmetia.net.requests;
using core.online.auth.actions;

namespace core.online.serverLinkedApp
{
    public class ServerLinkedApp : LocalizedApp, ILoginHandler
    {
        /// <summary>
        /// Same value as GalmetiaSyncReason.SERVER_HAS_RESTARTED, republished on this class.
        /// </summary>
        public const int NEED_SYNC_RESTART_REASON = GalmetiaSyncReason.SERVER_HAS_RESTARTED;

        /// <summary>
        /// Set only in onBaseDialogSegmentLoaded, so it is null until app data loads, and it stays
        /// null in development configuration.
        /// </summary>
        private LoginNavigator _loginNavigator;

        public string selectedRealmName = string.Empty;

        /// <summary>
        /// Read only when the LoginNavigator is built; this class never assigns it, so it stays
        /// false unless a subclass sets it.
        /// </summary>
        protected bool _forceRegisterUser;

        /// <summary>
        /// Player key that performLpac loads data for; set through loginByKey or the key property.
        /// </summary>
        protected string _key = string.Empty;
        /// <summary>
        /// Starts as an empty string; MMOAction sends its value as the "L" parameter on each
        /// request.
        /// </summary>
        private string _lpacDate = string.Empty;

        public string key
        {
            get { return this._key; }
            set { this._key = value; }
        }

        public string lpacDate
        {
            get { return this._lpacDate; }
        }

        public ServerLinkedApp()
        {
        }

        public override void init()
        {
            base.init();
            GalmetiaActionFactory.init();
            AuthenticationActionFactory.init();
            // The queue's server URL is copied from config once, during init.
            RequestQueue.getInstance().ServerUrl = App.config.getCurrentHTTPServer();

            // HTTPS is forced only when running in a browser.
            App.config.forceHTTPS = VGSystem.isInBrowser();
        }

        public void performLpac()
        {
            // Uses whatever _key holds at call time, so callers set the key first, as loginByKey
            // does.
            AuthenticationActionFactory.loadPlayerLoginDataAction.load(this._key);
        }

        public void loginSuccess(string complexKey)
        {
            this.loginByKey(complexKey);
        }

        public int loginFailed(int status)
        {
            // In development configuration every failure status is replaced with processOK;
            // otherwise the status goes back unchanged.
            if (Config.isDevelopment)
            {
                return MAction.processOK;
            }
            else
            {
                return status;
            }
        }

        public void goServersList(string userKey)
        {
        }

        private LoginNavigator generateLoginNavigator()
        {
            // Returning null here also makes redirectUser skip the find-user step in development.
            if (Config.isDevelopment)
            {
                return null;
            }

            // The as cast gives a null provider when the app navigator does not implement
            // IPlatformBindedUserProvider.
            IPlatformBindedUserProvider localActivePlayerProvider = this._mainNavigator.appNavigator as IPlatformBindedUserProvider;

            return new LoginNavigator(_mainNavigator.activeNavigator, localActivePlayerProvider, this._forceRegisterUser);
        }

        public void goRestart()
        {
            // Order matters: the navigator is cleared first, then login data is reloaded with the
            // key still stored in _key.
            this.logout();
            this.performLpac();
        }

        public void logout()
        {
            // appNavigator can be null before navigation is set up; clearing is then skipped.
            if (this._mainNavigator.appNavigator != null)
            {
                this._mainNavigator.appNavigator.clear();
            }
        }

        protected override void onAppDataLoaded(VGEvent e)
        {
            // Base handling runs before the login navigator is built.
            base.onAppDataLoaded(e);

            this.onBaseDialogSegmentLoaded();
        }

        public void loginByKey(string key)
        {
            this._key = key;
            this.performLpac();
        }

        protected void loadSegments()
        {
            // Completes at once by calling onSegmentsLoaded.
            this.onSegmentsLoaded();
        }

        public void onSegmentsLoaded()
        {
            // Tells the login data handler that the app is ready to play.
            AuthenticationActionFactory.loadPlayerLoginDataAction.loginDataHandler.onAppReadyToPlay();
        }

        public void performRegularLogin(string key)
        {
            // An empty key leads to registerUser, any other key to loginByKey; a null key throws
            // on Length.
            if (key.Length == 0)
            {
                this.registerUser();
            }
            else
            {
                this.loginByKey(key);
            }
        }

        public void registerUser(PlatformBindedUser platformUser = null)
        {
        }

        public void onTermsAccepted(PlatformBindedUser platformUser)
        {
            // Registration of a platform user goes through the shared register action only after
            // terms are accepted.
            AuthenticationActionFactory.registerAction.registerUser(platformUser);
        }

        public void registerByKey(string key)
        {
            AuthenticationActionFactory.registerAction.registerUserByKey(key);
        }

        public void registerByName(string name)
        {
            AuthenticationActionFactory.registerAction.registerUserByName(name);
        }

        public void login(string username, string password)
        {
            // The SSO service is passed as null when there are no primary user services; this app
            // is passed to the login action as the handler.
            SSOService ssoService = this._platform.primaryUserServices == null ? null : this._platform.primaryUserServices.ssoService;

            AuthenticationActionFactory.loginAction.loginByUsername(username, password, this, ssoService);
        }

        public void onPlayerDataLoaded()
        {
            // Segments are handled first, which signals the app ready to play, then client
            // settings are sent.
            this.loadSegments();

            this.sendClientSettingsIfNeeded();
        }

        private void sendClientSettingsIfNeeded()
        {
        }

        public void playOffline()
        {
        }

        public LoginNavigator loginNavigator
        {
            get { return this._loginNavigator; }
        }

        public string getUserKey()
        {
            // Returns an empty string when there is no SSO service; primaryUserServices itself is
            // read without a null check.
            if (this._platform.primaryUserServices.ssoService == null)
            {
                return string.Empty;
            }

            return this._platform.primaryUserServices.ssoService.userKey;
        }

        public void saveUserKey(string key)
        {
            this._platform.primaryUserServices.ssoService.saveUserKey(key);
        }

        public override void debugLog(string classname, string message)
        {
            // Logging does nothing until init has created the debug log action.
            if (GalmetiaActionFactory.debugLogAction != null)
            {
                GalmetiaActionFactory.debugLogAction.log(classname, message);
            }
        }

        public void onBaseDialogSegmentLoaded()
        {
            this._loginNavigator = this.generateLoginNavigator();
        }

        public void redirectUser()
        {
            // Key saving is turned off in every configuration, so in development this is the only
            // effect.
            UserServices userServices = this._platform.primaryUserServices;

            if (userServices != null)
            {
                SSOService ssoService = userServices.ssoService;

                if (ssoService != null)
                {
                    ssoService.allowSaveKey = false;
                }
            }

            if (Config.isDevelopment)
            {
                return;
            }

            // Without a login navigator there is no first-start navigator to search from, so the
            // find-user step is skipped.
            if (this._loginNavigator != null)
            {
                UserServicesActionFactory.findUserAction.find(this._loginNavigator.firstStartNavigator);
            }
        }
    }
}
