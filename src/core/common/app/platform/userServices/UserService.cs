/*
 * Base for a service owned by a UserServices set. It keeps that owner and can dispatch events, and
 * onLogin and onLogout are empty hooks for subclasses.
 */
using com.quarevex.events;
using core.common.app.platform.userServices;

namespace core.common.app.platform.userServices
{
	public class UserService : VGEventDispatcher
	{
		protected UserServices _userServices;

		public UserService(UserServices userServices)
		{
			_userServices = userServices;
		}

		public UserServices userServices { get { return _userServices; } }

		public virtual void onLogin() { }
		public virtual void onLogout() { }
	}
}
