/*
 * Asks for battle events at the receiver's current round; the base perform adds the room id, and
 * BattleRoundAction parses the reply.
 */
using com.galmetia.net.requests;
using game.battle.mode;

namespace game.actions.battle
{
    public class CheckBattleStatusAction : BattleRoundAction
    {
        public CheckBattleStatusAction()
        {
        }

        public void checkBattleStatus(IBattleResponseReceiver receiver)
        {
            this._receiver = receiver;
            this._player = receiver.player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.CHECK_BATTLE_STATUS);
            parameters.pushPairInt(BattleRequestParameters.ROUND, this._receiver.room.Battle.Round);

            this.perform(parameters);
        }
    }
}
