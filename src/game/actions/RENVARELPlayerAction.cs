/*
 * Base for game player actions, adding pushCard, which battle and deck actions use to identify a
 * single card in a request.
 */
using com.galmetia.net.requests;
using game.actions.player;
using game.card;

namespace game.actions
{
    public class RENVARELPlayerAction : PlayerAction
    {
        public RENVARELPlayerAction()
        {
        }

        protected void pushCard(RequestParameterList parameters, Card card)
        {
            // A card with a serial number is identified by it under CARD_SN; a serial number of 0
            // means the card is sent by its type under "ty" instead.
            if (card.SerialNumber != 0)
            {
                parameters.push(RENVARELRequestParameters.CARD_SN); parameters.pushLong(card.SerialNumber);
            }
            else
            {
                parameters.push("ty"); parameters.pushInt(card.Type);
            }
        }
    }
}
