/*
 * Sends one played card for a given round, by serial number or by type as pushCard decides. The
 * caller supplies the round, and the reply's events go to the receiver.
 */
using com.galmetia.utils.serialization;
using com.galmetia.net.requests;
using game.card;
using game.battle.mode;

namespace game.actions.battle
{
    public class PlayCardAction : BattleRoundAction
    {
        public PlayCardAction()
        {
        }

        public void performPlayCard(IBattleResponseReceiver receiver, Card card, int round)
        {
            this._player = receiver.player;
            this._receiver = receiver;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.PLAY_CARD);
            parameters.pushPairInt(BattleRequestParameters.ROUND, round);
            this.pushCard(parameters, card);

            this.perform(parameters);
        }
    }
}
