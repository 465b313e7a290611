/*
 * Asks the server which game user, if any, belongs to the SSO account of a navigator's service.
 * find stores the navigator with its service and user services, then sends a request with the SSO
 * user id, service id, device id and client version. A successful reply is parsed into
 * PlatformUserData and passed to onUserFound; a failure calls onUserNotFound and returns
 * processOK. The request goes to the URL chosen by ActionUrlKey.DISTRIBUTION.
 */
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using com.quarevex.util;
using core.common.app.platform;
using core.common.app.platform.userServices.sso;
using com.galmetia.net.updatableUrl;
using core.common.app.platform.userServices.actions;

namespace core.common.app.platform.userServices.sso.actions
{
	public class FindPlatformUserAction : UpdatableUrlAction
    {
        protected SSONavigator _navigator;
        protected PlatformBindedUser _platformUser;
        protected SSOService _service;
        protected UserServices _userServices;

        public FindPlatformUserAction() : base(null)
        {
        }

        /// <summary>
        /// _navigator is set only by find, so this callback needs find to have been called for the
        /// pending request.
        /// </summary>
        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            PlatformUserData user = new PlatformUserData();
            user.deserialize(pack);
            _navigator.onUserFound(user);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            _navigator.onUserNotFound();
            return processOK;
        }

        //----------------------------------
        //  public
        //----------------------------------
        public void find(SSONavigator navigator)
        {
            _navigator = navigator;
            _service = _navigator.ssoService;
            _userServices = _navigator.userServices;
            performFind();
        }

        private void performFind()
        {
            RequestParameterList parameters = new RequestParameterList();
			addParameters(parameters);
            perform(parameters);
        }

        protected void addParameters(RequestParameterList parameters)
		{
            parameters.push("a");
            parameters.push(UserServicesActions.FIND_USER);

            // Uses the same id, service, device and version keys as the bind request, but sends no
            // user key, username or token.
            parameters.push(UserServicesRequestParameters.PLATFORM_USER_ID);
			parameters.push(_service.getUserID());

            parameters.push(UserServicesRequestParameters.USER_SERVICES_ID);
			parameters.pushInt(_userServices.getServiceID());
            parameters.push("di");
            parameters.push(VGSystem.getDeviceID());

            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);


		}

        public override int getUrlKey()
        {
            return ActionUrlKey.DISTRIBUTION;
        }
    }
}
