/*
 * Asks the server to add one card to a deck, sending the deck id and then the card by serial
 * number or type. Reply and failure handling come from the base player action.
 */
using com.galmetia.net.requests;
using game.actions.player;
using game.card;
using game.deck;
using game.player;

namespace game.actions.deck
{
    public class AddCardToDeckAction : RENVARELPlayerAction
    {
        public AddCardToDeckAction()
        {
        }

        public void performRequest(RENVARELPlayer player, RENVARELCard card, int deckId)
        {
            this._player = player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark);
            parameters.push(RENVARELActions.ADD_CARD_TO_DECK);

            parameters.push(RENVARELRequestParameters.DECK_ID);
            parameters.pushInt(deckId);

            // The card parameter goes after the deck id.
            this.pushCard(parameters, card);

            this.perform(parameters);
        }
    }
}
