/*
 * String names for single-sign-on outcomes: login success or failure, logout completion, and a
 * loaded user key.
 */
namespace core.common.app.platform.userServices.sso
{
    public class SSOEvent
	{
		//----------------------------------
		//  Constants
		//----------------------------------
		public const string LOG_IN_SUCCESS = "authSuccess";
		public const string LOG_IN_FAILED = "authFailed";
		public const string LOGOUT_COMPLETE = "logoutComplete";
        public const string KEY_LOADED = "key_loaded";
    }
}
