/*
 * Sends a discard request for the cards a discard-card skill controller picked, and reports back
 * to it. On success the controller is told first, then the reply's battle events are parsed.
 * Invalid parameters, a missing card or a timing error go to the controller's onFail and count as
 * handled.
 */
using com.galmetia.utils.serialization;
using com.galmetia.net;
using com.galmetia.net.requests;
using System.Collections.Generic;
using game.skill.effects.discardCard;
using game.card;
using game.battle.mode;

namespace game.actions.battle
{
    public class DiscardCardAction : BattleRoundAction
    {
        private IDiscardCardSkillController _controller;

        public DiscardCardAction()
        {
        }

        public void dropCards(IDiscardCardSkillController controller, IBattleResponseReceiver receiver)
        {
            this._player = controller.getPlayer();
            this._receiver = receiver;
            this._controller = controller;

            List<RENVARELCard> cards = controller.getCardsToDrop();

            RequestParameterList parameters = new RequestParameterList();

            parameters.push("a"); parameters.push(RENVARELActions.DROP_CARDS);

            // Only the first card in the list is pushed; an empty list sends the request with no
            // card parameter.
            if (cards.Count > 0)
            {
                this.pushCard(parameters, cards[0]);
            }

            this.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The controller hears of success before the events are handed to the receiver.
            this._controller.onCompleteDiscardCard();

            base.onComplete(pack, parameters);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            switch (status)
            {
                case ResponseCode.INVALID_PARAMETERS:
                case BattleResponseCode.CARD_NOT_FOUND:
                case BattleResponseCode.TIME_ERROR:
                    this._controller.onFail();
                    return processOK;
                default:
                    // Any other status goes to BattleRoundAction, which ends the battle on the
                    // receiver.
                    return base.onFail(status, parameters, pack);
            }
        }
    }
}
