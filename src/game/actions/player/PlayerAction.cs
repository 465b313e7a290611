/*
 * Base class for requests made for a logged-in player. Its perform appends the player's key and
 * the client version to the parameters the subclass built, so _player must be set before calling
 * it. Its onFail handles the logged-out status by telling the game and reporting it as handled,
 * and passes every other status to MAction.
 */
using core.common.player;
using com.galmetia.app.common;
using com.galmetia.net;
using com.galmetia.net.requests;

namespace game.actions.player
{
    public class PlayerAction : MAction   
    {
        public const string ActionMark = "a";

        protected Player _player;

        public PlayerAction() : base() { }

        protected override void perform(RequestParameterList parameters)
        {
            parameters.push("uk");
            parameters.push(_player.key);
            parameters.push("clv");
            parameters.pushInt(App.config.appVersionInt);

            base.perform(parameters);
        }

        protected override int onFail(int status, RequestParameterList parameters, com.galmetia.utils.serialization.Pack pack)
        {
            if (status == RENVARELResponseCode.PLAYER_LOGGED_OUT) 
            {
                Game.Instance.OnPlayerLoggedOut();
                return processOK;
            }
            return base.onFail(status, parameters, pack);
        }
    }
}
