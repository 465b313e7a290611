/*
 * Logs a bot in with a stored account key and keeps the resulting player on the environment.
 * onStart takes a free key, failing the environment when none is left, and calls the login action
 * with this object as the response handler.
 */
using System;
using core.online.auth.actions;
using com.galmetia.utils.serialization;
using com.galmetia.net.requests;
using game.player;
using botTester.steps.stepBase;
using core.online.auth.key;
using com.quarevex.util;
using System.Collections.Generic;

namespace botTester.steps
{
	public class LoginStep : BotStep, IPlayerLoginDataHandler
	{
        private RENVARELPlayer _player;

		public LoginStep () : base ()
		{
		}

		public override void onStart ()
		{
			string key = TMain.instance().getKeysManager().getFreeKey();
			if(key == null)
			{
				_environment.onFail();
			}
			else 
			{
				_environment.actionFactory.loginAction(this, key);
			}
		}

		#region IPlayerLoginDataHandler implementation

		void IPlayerLoginDataHandler.handleResponse (Pack pack, RequestParameterList parameters)
		{
            _player = new RENVARELPlayer();
			// Any exception while reading the response or the key fails the environment, and the
			// player is stored only once both succeed.
			try
			{
				_player.deserialize(pack);
				checkUserKey(parameters);
				_environment.player = _player;
				_complete = true;
			}
			catch(Exception)
			{
                _environment.onFail();
			}
		}

		void IPlayerLoginDataHandler.onAppReadyToPlay ()
		{
			//do nothing
		}

		#endregion

		private void checkUserKey(RequestParameterList parameters)
		{
            // The uk value is split on hyphens. With exactly two parts, as in a-b, the key is
            // regenerated from the player's id, dUserId and b; any other shape is stored
            // unchanged.
            string key = parameters.getValue("uk");
            List<string> splitted = StringUtil.split(key, "-");
            
            if (splitted.Count == 2)
            {
                key = ComplexKey.generate(_player.id, _player.dUserId, splitted[1]);
            }

            _player.key = key;
		}
	}
}
