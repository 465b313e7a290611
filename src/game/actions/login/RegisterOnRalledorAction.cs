/*
 * Registers a new account from an email and password, with no guest key, and then logs straight
 * in. The request sends the credentials, client version, time zone and platform user-services id,
 * plus the email and SSO username when an SSO service exists. The reply's key is saved through
 * that service when present and passed to Game.loginByKey. Error codes become dialogs through
 * RENVARELAuthAction.
 */
using core.common.app;
using core.common.app.platform.userServices;
using core.online.auth.key;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using game.login;

namespace game.actions.login
{
	public class RegisterOnRalledorAction : RENVARELAuthAction
	{
		public RegisterOnRalledorAction() : base() { }

		public void register(string email, string password, LoginSceneController controller)
		{
			// onFail in the base class uses this controller, so it is assigned before perform.
			_controller = controller;

			UserServices activeUserServices = Game.Instance.platform.primaryUserServices;

			RequestParameterList parameters = new RequestParameterList();
			parameters.push("a");
			parameters.push(RENVARELActions.RALLEDOR_REGISTER);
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

			if(activeUserServices != null && activeUserServices.ssoService != null)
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
			string userKey = ComplexKey.generateFromBytes(pack);
			ExtendedApp platformApp = App.instance() as ExtendedApp;
			UserServices activeUserServices = platformApp.platform.primaryUserServices;

			if(activeUserServices != null && activeUserServices.ssoService != null) 
			{
				activeUserServices.ssoService.saveUserKey(userKey);
			}

			Game.Instance.loginByKey(userKey);
		}
	}
}
