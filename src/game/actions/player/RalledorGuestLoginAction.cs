/*
 * Sends a guest login request and logs in with the key the server returns. registerUser sends the
 * action id, the platform service id, the time zone and the client version, plus the selected
 * realm name when one is set. onComplete acts only on a USER_REGISTERED reply, storing the key
 * through SSO when available before calling loginByKey. ResponsePackType holds the reply codes
 * that both login actions read.
 */
using core.common.app;
using core.common.app.platform.userServices;
using core.common.app.platform.userServices.sso;
using core.online.auth.key;
using core.online.serverLinkedApp;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using UnityEngine;
using com.quarevex;
using game.UI;
using game.scenes;

namespace game.actions.player {
	
public class RalledorGuestLoginAction: MMOAction
{
	public RalledorGuestLoginAction() {
	}

	public void registerUser()
	{
		var app = App.instance() as ExtendedApp;
		var userServices = app.platform.primaryUserServices;
		var params_ = new RequestParameterList();

		params_.push( "a" );
		params_.push( RENVARELActions.RALLEDOR_GUEST_LOGIN );

		params_.push( "psid" );
		// Without user services this sends UserServicesID.UNDEFINED, while the email login sends
		// -1.
		params_.pushInt( userServices == null ? UserServicesID.UNDEFINED : userServices.getServiceID() );

		params_.push( "tz" );
		params_.pushInt( VGTimer.getTimeZone() );

		params_.push( "clv" );
		params_.pushInt( App.config.appVersionInt );

		var mmoApp = App.instance() as ServerLinkedApp;
		// The realm pair is left out when the name is empty.
		if ( mmoApp.selectedRealmName != string.Empty ) {
			params_.pushPair( "n", mmoApp.selectedRealmName );
		}

		perform( params_ );
	}

	protected override void onComplete( Pack pack, RequestParameterList parameters )
	{
		// Only USER_REGISTERED is handled, so a PLATFORM_USER_FOUND reply does nothing here.
		var type = pack.getInt();

		switch ( type ) {
			case ResponsePackType.USER_REGISTERED:
				var key = ComplexKey.generateFromBytes( pack );

				var app = App.instance() as ExtendedApp;
				var userServices = app.platform.primaryUserServices;

				if ( userServices != null && userServices.ssoService != null ) {
					userServices.ssoService.saveUserKey( key );
				}
					
				Game.Instance.loginByKey(key);
				break;
					
						
			default:
				break;
		}
	}
}
    
/// <summary>
/// These are the values of the first int in a login reply, shared by both login actions.
/// </summary>
public class ResponsePackType
{

	public const int PLATFORM_USER_FOUND = 1;
	public const int USER_REGISTERED = 2;

	public ResponsePackType()
	{
	}
}

}
