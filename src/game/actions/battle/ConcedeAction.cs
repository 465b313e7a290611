/*
 * Sends a concede request at the receiver's current round; the base perform adds the room id, and
 * the reply's events reach the receiver like any battle round.
 */
using com.galmetia.net.requests;
using game.battle.mode;

namespace game.actions.battle
{
    public class ConcedeAction : BattleRoundAction
    {
        public ConcedeAction()
        {
        }

        public void performConcede(IBattleResponseReceiver receiver)
        {
            this._player = receiver.player;
            this._receiver = receiver;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.CONCEDE);
            parameters.pushPairInt(BattleRequestParameters.ROUND, this._receiver.room.Battle.Round);

            this.perform(parameters);
        }
    }
}
