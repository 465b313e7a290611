/*
 * Sends the cards a mulligan controller wants to drop, then swaps them in the player's mulligan
 * hand for the replacement cards in the reply. The drop list is read twice, at send time and again
 * in onComplete, so the controller must return the same cards both times. A TIME_ERROR failure is
 * passed to the controller as code 1 and counts as handled.
 */
using com.galmetia.utils.serialization;
using System.Collections.Generic;
using com.galmetia.net.requests;
using game.battle;
using game.battle.mulligan;
using game.card;
using game.battle.mode;

namespace game.actions.battle
{
    public class MulliganDropCardsAction : SendCardsAction
    {
        private IMulliganController _controller;

        public MulliganDropCardsAction()
        {
        }

        public void performMulliganDropCards(IMulliganController controller, IBattleResponseReceiver receiver)
        {
            this._receiver = receiver;
            this._controller = controller;
            this._player = receiver.player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.MULLIGAN_DROP_CARDS);
            this.pushCards(parameters, this._controller.getCardsToDrop());

            this.perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            // The reply starts with a short count of replacement cards, then each card's data; the
            // old cards are removed before the new ones are added.
            short len = pack.getShort();

            List<RENVARELCard> newCards = new List<RENVARELCard>(len);

            BattlePlayer battlePlayer = this._receiver.room.battlePlayer;

            foreach (RENVARELCard card in this._controller.getCardsToDrop())
            {
                battlePlayer.mulliganHand.removeCard(card);
            }

            for (int i = 0; i < len; ++i)
            {
                RENVARELCard newCard = new RENVARELCard();
                newCard.deserialize(pack);
                newCards.Add(newCard);
            }

            battlePlayer.mulliganHand.AddCards(newCards);

            this._controller.onCompleteMulligan(BattleResponseCode.NONE);

            // Base handling then reads the battle events that follow the cards in the same pack.
            base.onComplete(pack, parameters);
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            if (status == BattleResponseCode.TIME_ERROR)
            {
                this._controller.onCompleteMulligan(1);
                return processOK;
            }

            return base.onFail(status, parameters, pack);
        }
    }
}
