/*
 * Keeps the find and bind user actions in static fields so every caller shares one instance of
 * each. init, which MPlatform.init calls, initialises the action names and then creates both
 * actions; until it runs, both fields are null.
 */
namespace core.common.app.platform.userServices.actions
{
    using sso.actions;

    public class UserServicesActionFactory
	{
		//----------------------------------
		//  Variables
		//----------------------------------
		public static FindPlatformUserAction findUserAction;
		public static BindPlatformUserAction bindAction = null;
		//----------------------------------
		//  Constructor
		//----------------------------------
		public UserServicesActionFactory()
		{
		}
		//----------------------------------
		//  methods
		//----------------------------------
		public static void init()
		{
			UserServicesActions.init();
			findUserAction = new FindPlatformUserAction();
			bindAction = new BindPlatformUserAction();
		}
		public static void clear()
		{
		}
	}
}
