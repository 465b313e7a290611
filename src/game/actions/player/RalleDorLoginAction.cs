/*
 * Sends an email-and-password login request and acts on the server's reply. login builds a flat
 * parameter list of alternating names and values, sends it with perform, and keeps the scene
 * controller so failures can be reported back to it. onComplete reads a response type first: a
 * found platform user is handed to the first-start navigator, and a registration yields a key that
 * is stored by SSO when available and then used to log in. onFail passes bad-credential failures
 * to the stored controller.
 */
using core.common.app;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.sso;
using core.online.auth.key;
using core.online.serverLinkedApp;
using game.login;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using UnityEngine;
using com.quarevex;
using game.UI;
using game.scenes;

namespace game.actions.player {
	
public class RalleDorLoginAction: MMOAction
{
	private LoginSceneController _controller;

	public RalleDorLoginAction () {
		
	}

	public void login(string email, string password, LoginSceneController controller)
	{
		var app = App.instance() as ExtendedApp;
		var userServices = app.platform.primaryUserServices;

		// Each push of a name is followed by the push of its value, so the order of pushes forms
		// the pairs.
		var params_ = new RequestParameterList();

		params_.push( "a" );
		params_.push( RENVARELActions.RALLEDOR_LOGIN );
		
		params_.push( "dm_em" );
		params_.push( email );

		params_.push( "dm_pw" );
		params_.push( password );

		params_.push( "clv" );
		params_.pushInt(App.config.appVersionInt);

		params_.push( "tz" );
		params_.pushInt( VGTimer.getTimeZone() );

		params_.push( "psid" );
		// When there are no user services, -1 is sent as the service id.
		params_.pushInt( userServices == null ? -1 : userServices.getServiceID() );

		// The SSO pair is added only when an SSO service exists, and it sends the email as the
		// platform id together with the SSO username.
		if(userServices != null && userServices.ssoService!=null)
		{
			params_.push("psplid");
			params_.push(email); 
			params_.push("pspln");
			params_.push(userServices.ssoService.getUsername());
		}

		perform( params_ );
		
		// The controller is kept for onFail, which calls it when the credentials are rejected.
		_controller = controller;

	}
	
	protected override void onComplete( Pack pack, RequestParameterList parameters )
	{
		// The first int chooses how the rest of the pack is read, and its values are defined in
		// ResponsePackType.
		var type = pack.getInt();

		switch ( type ) {
			case ResponsePackType.PLATFORM_USER_FOUND:
				var userData = new PlatformUserData();
				userData.deserialize( pack );
				Game.Instance.loginNavigator.firstStartNavigator.onUserFound(userData);
				break;
			case ResponsePackType.USER_REGISTERED:
				// The key is built from the bytes left in the pack after the type int.
				var key = ComplexKey.generateFromBytes( pack );

				var app = App.instance() as ExtendedApp;
				var userServices = app.platform.primaryUserServices;

				// The key is stored only when SSO is available, and the login by key goes ahead
				// either way.
				if ( userServices != null && userServices.ssoService != null ) {
					userServices.ssoService.saveUserKey( key );
				}
						
				Game.Instance.loginByKey( key );
				break;
						
			// Any other response type is ignored without error.
			default:
				break;
		}
		
	}

	protected override int onFail( int status, RequestParameterList parameters, Pack pack )
	{
		// Only status 102 goes to the controller; returning processOK marks it as handled, and every other
		// status falls back to the base behaviour.
		switch ( status )
		{
			case RENVARELResponseCode.BAD_CREDENTIALS:
				_controller.OnLoginRequestFail(status);
				return processOK;
		}

		return base.onFail( status, parameters, pack );
	}

}
}
