/*
 * Registers a new guest account and then logs in with the key the server returns. The request
 * carries the platform user-services id, the time zone and the client version, plus the realm name
 * when one is selected. The reply holds a user id and a key built from the pack. The key is saved
 * to the SSO service when there is one and passed to Game.loginByKey.
 */
using core.common.app;
using core.common.app.platform.userServices;
using core.online.auth.key;
using core.online.serverLinkedApp;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;

namespace game.actions.login
{
	public class LoginAsGuestAction : MMOAction
	{
		public LoginAsGuestAction() : base() { }

		public void registerGuest()
		{
			ExtendedApp platformApp = App.instance() as ExtendedApp;
			UserServices activeUserServices = platformApp.platform.primaryUserServices;

			RequestParameterList parameters = new RequestParameterList();
			parameters.push("a");
			parameters.push(RENVARELActions.RALLEDOR_GUEST_LOGIN);
			parameters.push("psid");
			// Without a primary user-services object, the id sent is UserServicesID.UNDEFINED.
			parameters.pushInt(activeUserServices == null ? UserServicesID.UNDEFINED : activeUserServices.getServiceID());
			parameters.push("tz");
			parameters.pushInt(VGTimer.getTimeZone());
			parameters.push("clv");
			parameters.pushInt(App.config.appVersionInt);

			ServerLinkedApp app = App.instance() as ServerLinkedApp;
			// An empty realm name leaves "n" out of the request entirely.
			if (app.selectedRealmName != string.Empty)
			{
				parameters.pushPair("n", app.selectedRealmName);
			}

			perform(parameters);
		}

		protected override void onComplete(Pack pack, RequestParameterList parameters)
		{
			// The id is read first because the key follows it in the pack; it is not used after
			// this.
			int registeredUserID = pack.getInt();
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
