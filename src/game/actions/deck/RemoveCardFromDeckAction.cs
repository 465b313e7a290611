/*
 * Asks the server to remove one card from a deck, sending the deck id and then the card by serial
 * number or type. Reply and failure handling come from the base player action.
 */
using com.galmetia.net.requests;
using game.actions.player;
using game.card;
using game.deck;
using game.player;

namespace game.actions.deck
{
    public class RemoveCardFromDeckAction : RENVARELPlayerAction
    {
        public RemoveCardFromDeckAction()
        {
        }

        public void performRequest(RENVARELPlayer player, RENVARELCard card, int deckId)
        {
            this._player = player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.REMOVE_CARD_FROM_DECK);

            parameters.push(RENVARELRequestParameters.DECK_ID);
            parameters.pushInt(deckId);

            // The card parameter goes after the deck id.
            this.pushCard(parameters, card);

            this.perform(parameters);
        }
    }
}
