/*
 * Three server actions for authentication. Each builds a RequestParameterList, with the action
 * code under "a", and calls perform, and replies come back through onComplete or onFail.
 * LoginAction logs in by username and password or by a stored key, turns the reply into a
 * composite key with ComplexKey, saves it through the given SSO service if one was passed, and
 * hands it to the login handler. RegisterAction registers a player and then logs in with the new
 * key. LoadPlayerLoginDataAction loads player data for a composite key and passes the raw reply to
 * its handler.
 */
using com.galmetia.app.common;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using core.common.app.platform;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.sso;
using core.common.user;
using core.online.auth.key;
using core.common.serverList;
using core.online.serverLinkedApp;
using core.common.app;
using game.data;
using game.actions;

namespace core.online.auth.actions
{
    public class LoadPlayerLoginDataAction : MMOAction
    {
        /// <summary>
        /// Must be set before load is called, because onComplete calls it directly.
        /// </summary>
        private IPlayerLoginDataHandler _loginDataHandler;

        public LoadPlayerLoginDataAction(){}

        public IPlayerLoginDataHandler loginDataHandler { get { return _loginDataHandler; } set { _loginDataHandler = value; } }

        public void load(string complexKey)
        {
            var parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(AuthenticationActions.LOAD_PLAYER);
            parameters.push("uk");
            parameters.push(complexKey);
            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);
            parameters.push("tz");
            parameters.pushInt(VGTimer.getTimeZone());

            // Sends UNDEFINED (-1) when the platform has no primary user services.
            parameters.push("psid");
            var app = (App.instance() as ExtendedApp);
            if(app.platform.primaryUserServices != null)
                parameters.pushInt(app.platform.primaryUserServices.getServiceID());
            else
                parameters.pushInt(UserServicesID.UNDEFINED);

            parameters.push("bn");
            parameters.push(App.config.buildNumber);

            parameters.push("ycsv");
            parameters.pushInt(RENVARELEngineCOP.instance.getChannelStatsCurrentVersion());

            perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The whole reply and the original parameters go to the handler unparsed.
            _loginDataHandler.handleResponse(pack, parameters);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            switch (status)
            {
                case ResponseCode.BANNED:
					App.instance().showError(ErrorCode.BANNED);
                    return processOK;
                case ResponseCode.PLAYER_DELETED:
                    // Reads back the key that load pushed under "uk" and registers again with that
                    // same key.
                    string userKey = parameters.getValue("uk");
                    AuthenticationActionFactory.registerAction.registerUserByKey(userKey);
                    return processOK;
                case RENVARELResponseCode.PLAYER_LOGGED_OUT:
                    Game.Instance.OnPlayerLoggedOut();
                    return processOK;
                default:
                    // Any code not listed falls back to the base failure handling.
                    return base.onFail(status, parameters, pack);
            }
        }
    }

    public class LoginAction : MAction
    {
        private SSOService _ssoService;
        /// <summary>
        /// The SSO service and handler are kept per call, so a second call before the reply
        /// replaces those of the first.
        /// </summary>
        private ILoginHandler _loginHandler;

        public LoginAction()	{}

        public void loginByUsername(string username, string password, ILoginHandler loginHandler, SSOService ssoService = null)
        {
            _ssoService = ssoService;
            _loginHandler = loginHandler;

            var parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(AuthenticationActions.LOGIN);
            parameters.push("u");
            parameters.push(username);
            parameters.push("up");
            // The password is sent as given under "up".
            parameters.push(password);
            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);
            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            // A realm name is sent only when one is selected, meaning it is non-empty.
            if(app.selectedRealmName != string.Empty)
                parameters.pushPair("n", app.selectedRealmName);
            
            perform(parameters);
        }

        public void loginByUserKey(string userKey, ILoginHandler loginHandler, SSOService ssoService = null, bool forceSelectUser = false)
        {
            _ssoService = ssoService;
            _loginHandler = loginHandler;
            
            var parameters = new RequestParameterList();
            parameters.pushPair("a", AuthenticationActions.LOGIN);
            parameters.pushPair("uk", userKey);
            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);
            // The force-select flag is added with value "1" only when asked for.
            if (forceSelectUser)
            {
                parameters.pushPair(AuthenticationRequestParameters.FORCE_SELECT_USER, "1");
            }
            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            if (app.selectedRealmName != string.Empty)
            {
                parameters.pushPair("n", app.selectedRealmName);
            }
            perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The reply holds the user key, the realm id and a second id, which ComplexKey joins
            // into one key.
            string complexKey = ComplexKey.generateFromBytes(pack);

            if (_ssoService != null)
            {
                // The key is saved before the handler runs, and only when an SSO service was
                // passed.
                _ssoService.saveUserKey(complexKey);
            }

            _loginHandler.loginSuccess(complexKey);
        }
        
        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            // The handler decides the result of a failed login.
            return _loginHandler.loginFailed(status);
        }
    }
    
    public class RegisterAction : MMOAction
    {
        protected PlatformBindedUser _platformUser;
        protected UserServices _services;

        private string _name = string.Empty;
        private string _userKey = string.Empty;

        public RegisterAction()
        {
            var app = App.instance() as ExtendedApp;
            // Captured once here. The factory builds this action in init, so primary services set
            // up later are not seen by this instance.
            _services = app.platform.primaryUserServices;
        }

        public void registerUser(PlatformBindedUser platformUser)
        {
            _platformUser = platformUser;
            performRegistration();
        }

        public void registerUserByKey(string key)
        {
            // _name keeps any value from an earlier registerUserByName call, so addParameters
            // still adds "u" when that value was non-empty.
            _userKey = key;

            var parameters = new RequestParameterList();
            addParameters(parameters);

			parameters.pushPair("uk", _userKey);

            perform(parameters);
        }

        public void registerUserByName(string name)
        {
            _name = name;
            performRegistration();
        }

        private void performRegistration()
        {
            var parameters = new RequestParameterList();
            addParameters(parameters);

            perform(parameters);
        }

        protected void addParameters(RequestParameterList parameters)
        {
            parameters.push("a");
            parameters.push(AuthenticationActions.REGISTER_USER);
            parameters.push("psid");
            // The service id falls back to UNDEFINED (-1) when there are no primary services.
            parameters.pushInt(_services == null ? UserServicesID.UNDEFINED : _services.getServiceID());
            parameters.push("tz");
            parameters.pushInt(VGTimer.getTimeZone());
		
			parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);
			
            // Sends the SSO profile id and name, which are empty strings when the service has no
            // profile.
            if (_services != null && _services.ssoService != null)
            {
                parameters.push("psplid");
                parameters.push(_services.ssoService.getUserID());
                parameters.push("pspln");
                parameters.push(_services.ssoService.getUsername());
            }

            // An empty name sends no "u" parameter; the ServersListNavigator path passes an empty
            // name.
            if (_name.Length > 0)
            {
                parameters.push("u");
                parameters.push(_name);
            }

            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            if (app.selectedRealmName != string.Empty)
            {
                parameters.pushPair("n", app.selectedRealmName);
            }
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            string complexKey = ComplexKey.generateFromBytes(pack);

            // Saved through the SSO service when one exists; otherwise a new UserKeyManager stores
            // it in the shared empty-id slot.
            if (_services != null && _services.ssoService != null)
            {
                _services.ssoService.saveUserKey(complexKey);
            }
            else
            {
                UserKeyManager keyManager = new UserKeyManager();
                keyManager.save(complexKey, string.Empty);
            }

            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            // Registration is followed right away by a login with the new key.
            app.loginByKey(complexKey);
        }
    }
}
