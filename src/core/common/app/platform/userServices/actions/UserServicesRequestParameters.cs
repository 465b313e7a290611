/*
 * Request keys for the user-services actions; the find and bind actions push PLATFORM_USER_ID and
 * USER_SERVICES_ID, and only bind adds the name and token keys.
 */
namespace core.common.app.platform.userServices.actions
{
    public class UserServicesRequestParameters
	{
		public const string FRIENDS = "sfv";
		public const string PLATFORM_USER_ID = "psplid";
		public const string USER_SERVICES_ID = "psid";
		public const string PLATFORM_USER_NAME = "pspln";
        public const string USER_TOKEN = "ut";
    }
}
