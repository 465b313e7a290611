/*
 * Sends the request that takes the current player out of opponent search. The player comes from
 * the running Game, and PlayerAction.perform appends the user key and client version.
 */
using com.galmetia.app.common;
using com.galmetia.net;
using com.galmetia.net.requests;
using game.actions.player;

namespace game.actions.findMatch
{
    public class CancelFindOpponentAction : PlayerAction
    {
        public CancelFindOpponentAction() {}

        public void performCancel()
        {
            _player = (App.instance() as Game).player;
            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.CANCEL_FIND_OPPONENT);
            perform(parameters);
        }
    }
}
