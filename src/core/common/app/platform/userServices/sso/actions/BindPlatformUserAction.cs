/*
 * Binds a game user to the account that is signed in on an SSO service. bindAccount stores the
 * user, the services and the SSO user id, then sends a bind request. On success, the SSO service
 * records the binding for that user and id. onFail only returns processOK.
 */
using com.galmetia.app.common;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using core.common.app.platform;
using core.common.app.platform.userServices.actions;

namespace core.common.app.platform.userServices.sso.actions
{
    public class BindPlatformUserAction : MAction
    {
        //----------------------------------
        //  Variables
        //----------------------------------
        private PlatformBindedUser _bindingUser;
        private string _ssoUserID;
        private SSOService _ssoService;
        private UserServices _userServices;

        //----------------------------------
        //  Constructor
        //----------------------------------
        public BindPlatformUserAction()
        {
        }
        public void bindAccount(PlatformBindedUser bindingUser, UserServices userServices)
        {
            _bindingUser = bindingUser;
            _userServices = userServices;

            _ssoService = userServices.ssoService;
            // The SSO user id is read once and reused both in the request and in onComplete, so
            // the recorded binding uses the id that was sent.
            _ssoUserID = _ssoService.getUserID();

            performBind();
        }
        
        private void performBind()
        {
            RequestParameterList parameters = new RequestParameterList();
            addParameters(parameters);
            perform(parameters);
        }

        protected void addParameters(RequestParameterList parameters)
        {
            parameters.push("a");
            parameters.push(UserServicesActions.BIND_USER);

            parameters.push("uk");
            parameters.push(_bindingUser.key);

            parameters.push(UserServicesRequestParameters.PLATFORM_USER_ID);
            parameters.push(_ssoUserID);

            parameters.push(UserServicesRequestParameters.PLATFORM_USER_NAME);
            parameters.push(_ssoService.getUsername());

            parameters.push(UserServicesRequestParameters.USER_SERVICES_ID);
            parameters.pushInt(_userServices.getServiceID());
            parameters.push("di");
            parameters.push(VGSystem.getDeviceID());

            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);

            // The token key and value are appended last, and only when accessToken differs from
            // string.Empty.
            if (_ssoService.accessToken != string.Empty)
            {
                parameters.push(UserServicesRequestParameters.USER_TOKEN);
                parameters.push(_ssoService.accessToken);
            }
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // Relies on the fields set by the latest bindAccount; calling bindAccount again before
            // this runs replaces them.
            _ssoService.bindUserToSSOAccount(_bindingUser, _ssoUserID);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            return processOK;
        }
    }
}
