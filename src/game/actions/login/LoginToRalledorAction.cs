/*
 * Logs in with an email and password, sending the same platform, time zone and version fields as
 * the register actions. The reply starts with an int type from ResponsePackType. For
 * PLATFORM_USER_FOUND, the rest of the pack is read into PlatformUserData and handed to the
 * first-start navigator. For USER_REGISTERED, a key is read, saved to the SSO service when present
 * and used to log in. Any other type is ignored, and nothing more is read from the pack.
 */
using core.common.app;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.sso;
using core.online.auth.key;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using game.login;

namespace game.actions.login
{
	public class LoginToRalledorAction : RENVARELAuthAction
	{
		public LoginToRalledorAction() : base() { }

		public void login(string email, string password, LoginSceneController controller)
		{
			// The inherited onFail turns off this controller's spinner, so it is set before
			// perform.
			_controller = controller;

			UserServices activeUserServices = Game.Instance.platform.primaryUserServices;

			RequestParameterList parameters = new RequestParameterList();
			parameters.push("a");
			parameters.push(RENVARELActions.RALLEDOR_LOGIN);
			parameters.push("dm_em");
			parameters.push(email);
			parameters.push("dm_pw");
			parameters.push(password);
			parameters.push("clv");
			parameters.pushInt(App.config.appVersionInt);
			parameters.push("tz");
			parameters.pushInt(VGTimer.getTimeZone());
			parameters.push("psid");
			parameters.pushInt(activeUserServices == null ? UserServicesID.UNDEFINED : activeUserServices.getServiceID());

			// Both platform fields are added only when an SSO service exists, and the email
			// doubles as the platform player id.
			if (activeUserServices != null && activeUserServices.ssoService != null)
			{
				parameters.push("psplid");
				parameters.push(email);
				parameters.push("pspln");
				parameters.push(activeUserServices.ssoService.getUsername());
			}

			perform(parameters);
		}

		protected override void onComplete(Pack pack, RequestParameterList parameters)
		{
			int responseType = pack.getInt();
			switch (responseType)
			{
				case ResponsePackType.PLATFORM_USER_FOUND:
					PlatformUserData userData = new PlatformUserData();
					userData.deserialize(pack);
					Game.Instance.loginNavigator.firstStartNavigator.onUserFound(userData);
					break;
				case ResponsePackType.USER_REGISTERED:
					string userKey = ComplexKey.generateFromBytes(pack);
					ExtendedApp platformApp = App.instance() as ExtendedApp;
					UserServices activeUserServices = platformApp.platform.primaryUserServices;
					if (activeUserServices != null && activeUserServices.ssoService != null)
					{
						activeUserServices.ssoService.saveUserKey(userKey);
					}

					Game.Instance.loginByKey(userKey);
					break;
			}
		}
	}
}
