/*
 * Asks the server to search for a PvP opponent for a battle connection controller, sending the
 * attempt number under "ctr". The controller is stored so the reply can be routed back. On success
 * it receives the boolean from the reply pack, and on failure its onError runs before the shared
 * failure handling.
 */
using game.actions.player;
using game.battle.connection;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;

namespace game.actions.findMatch
{
    public class FindOpponentAction : PlayerAction
    {
        /// <summary>
        /// Set by performFindOpponent and used by both reply handlers, so a reply must follow a
        /// call to it.
        /// </summary>
        IBattleConnectionController _controller;

        public FindOpponentAction() {}

        public void performFindOpponent(IBattleConnectionController controller, int connectionTryNumber)
        {
            _player = controller.getPlayer();
            _controller = controller;
            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.FIND_OPPONENT);          
            parameters.push("ctr");
            parameters.pushInt(connectionTryNumber);
            perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            bool isCompleted = pack.getBoolean();
            _controller.onCompleteFindOpponent(isCompleted);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            _controller.onError();
            // onError runs first; then the base handler's result decides whether the failure
            // counts as handled.
            return base.onFail(status, parameters, pack);
        }
    }
}
