/*
 * Logs a guest into an existing email account and merges the guest into it, sending the email and
 * password together with the guest's user key under "uk". Error handling is shared with the other
 * auth actions through RENVARELAuthAction, whose onFail uses the stored login scene controller. A
 * successful reply holds only the new key, which is saved to the SSO service when present and then
 * used to log in.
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
	public class LoginNMergeGuestAction : RENVARELAuthAction
	{
		public LoginNMergeGuestAction() : base() { }

		public void login(string email, string password, string userKey, LoginSceneController controller)
		{
			// Stored before the request goes out, since onFail in RENVARELAuthAction calls
			// DeactivateSpinner on it.
			_controller = controller;

			UserServices activeUserServices = Game.Instance.platform.primaryUserServices;

			RequestParameterList parameters = new RequestParameterList();
			parameters.push("a");
			parameters.push(RENVARELActions.RALLEDOR_LOGIN_N_MERGE);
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

			// Only when an SSO service exists are the email sent as the platform player id and the
			// SSO username sent as the platform name.
			if (activeUserServices != null && activeUserServices.ssoService != null)
			{
				parameters.push("psplid");
				parameters.push(email);
				parameters.push("pspln");
				parameters.push(activeUserServices.ssoService.getUsername());
			}

			parameters.push("uk");
			parameters.push(userKey);

			perform(parameters);
		}

		protected override void onComplete(Pack pack, RequestParameterList parameters)
		{
			string userKey = ComplexKey.generateFromBytes(pack);
			ExtendedApp platformApp = App.instance() as ExtendedApp;
			UserServices activeUserServices = platformApp.platform.primaryUserServices;

			if (activeUserServices != null && activeUserServices.ssoService != null)
			{
				activeUserServices.ssoService.saveUserKey(userKey);
			}

			Game.Instance.loginByKey(userKey);
		}
	}
}
