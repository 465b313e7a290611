/*
 * Registers a new email account and links the current guest to it. The guest's key goes under
 * "uk", after the same platform, time zone and version fields the other auth actions send. The
 * reply's key is the one the server assigns and takes the guest key's place: it is saved to the
 * SSO service when there is one and then used by Game.loginByKey. Failures are handled by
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
	public class RegisterNLinkGuestAction : RENVARELAuthAction
	{
		public RegisterNLinkGuestAction() : base() { }

		public void register(string email, string password, string userKey, LoginSceneController controller)
		{
			// Set first so a failure reply can reach the controller's spinner.
			_controller = controller;

			UserServices activeUserServices = Game.Instance.platform.primaryUserServices;

			RequestParameterList parameters = new RequestParameterList();
			parameters.push("a");
			parameters.push(RENVARELActions.RALLEDOR_REGISTER_N_LINK);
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

			if (activeUserServices != null && activeUserServices.ssoService != null)
			{
				parameters.push("psplid");
				parameters.push(email);
				parameters.push("pspln");
				parameters.push(activeUserServices.ssoService.getUsername());
			}

			// The guest key goes last, after the optional SSO fields.
			parameters.push("uk");
			parameters.push(userKey);

			perform(parameters);
		}

		protected override void onComplete(Pack pack, RequestParameterList parameters)
		{
            string serverUserKey = ComplexKey.generateFromBytes(pack);
			ExtendedApp platformApp = App.instance() as ExtendedApp;
			UserServices activeUserServices = platformApp.platform.primaryUserServices;

			if (activeUserServices != null && activeUserServices.ssoService != null)
			{
				activeUserServices.ssoService.saveUserKey(serverUserKey);
			}

			Game.Instance.loginByKey(serverUserKey);
		}
    }
}
