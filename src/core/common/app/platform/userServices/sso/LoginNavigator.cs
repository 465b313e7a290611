/*
 * Decides how the app logs in. login goes straight to a regular login with an empty key in
 * development builds, when there is no SSO service, or when registration is forced; otherwise it
 * asks the SSO service to load the stored user key. onKeyLoaded then sends an empty key, which
 * marks a first start, to the first-start navigator and any other key to a regular login.
 */
using com.galmetia.navigation;
using UnityEngine;
using com.galmetia.app.common;
using com.galmetia.app.client;
using core.common.app.platform.userServices.sso;
using core.common.app.platform;
using core.common.user;

namespace core.common.app.platform.userServices.sso
{
    using core.online.serverLinkedApp;

    public class LoginNavigator : Navigator
    {
        private bool _isFirstStart;
        private SSONotFirstStartNavigator _notFirstStartNavigator;
        private SSOFirstStartNavigator _firstStartNavigator;
        private ServerLinkedApp _app;
        private SSOService _ssoService;
        private bool _forceRegisterUser;

        public LoginNavigator(Navigator navigator, IPlatformBindedUserProvider userProvider, bool forceRegisterUser) : base(navigator)
        {
            // The app must be a ServerLinkedApp; the as cast otherwise leaves _app null, and
            // reading its platform on the next line fails.
            _app = App.instance() as ServerLinkedApp;

            _ssoService = _app.platform.primaryUserServices.ssoService;
            UserServices userServices = _app.platform.primaryUserServices;

            _notFirstStartNavigator = new SSONotFirstStartNavigator(this, userProvider, userServices);
            _firstStartNavigator = new SSOFirstStartNavigator(this, userProvider, userServices);

            _forceRegisterUser = forceRegisterUser;
        }

        //----------------------------------
        //  public
        //----------------------------------
        public void checkAccountBinding()
        {
            _notFirstStartNavigator.checkAccountBinding();
        }

        public void login()
        {
			if (Config.isDevelopment || _ssoService == null || _forceRegisterUser == true)
			{
                _app.performRegularLogin(string.Empty);
				return;
			}
            _ssoService.loadUserKey();
        }

        protected void onKeyLoaded()
        {
            string key = _app.getUserKey();
            // A zero-length key marks a first start: "" goes to authenticate, while a key such as
            // "42-abc" goes to performRegularLogin.
            _isFirstStart = key.Length == 0;
            if (_isFirstStart)
            {
                _firstStartNavigator.authenticate();
            }
            else
            {
                _app.performRegularLogin(key);
            }
        }

        //----------------------------------
        //  Getters, setters
        //----------------------------------

        public SSOFirstStartNavigator firstStartNavigator
        {
            get { return _firstStartNavigator; }
        }
    }
}
