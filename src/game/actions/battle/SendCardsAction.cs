/*
 * Base for battle actions that send several cards in one CARDS parameter built as a
 * comma-separated string.
 */
using System.Collections.Generic;
using com.galmetia.net.requests;
using game.deck;
using game.card;

namespace game.actions.battle
{
    public abstract class SendCardsAction : BattleRoundAction
    {
        protected SendCardsAction()
        {
        }

        protected void pushCards(RequestParameterList parameters, List<CardDeckEntry> cards)
        {
            parameters.pushMergableKey(BattleRequestParameters.CARDS);

            // Each card adds its type and then its serial number, so types 3 and 5 with serial
            // numbers 10 and 0 give "3,10,5,0"; an empty list pushes an empty string.
            string param = string.Empty;

            for (int i = 0; i < cards.Count; ++i)
            {
                param += cards[i].cardType + ",";
                param += cards[i].serialNumber + (i != cards.Count - 1 ? "," : string.Empty);
            }

            parameters.pushParameter(new RequestParameter(param));
        }

        protected void pushCards(RequestParameterList parameters, List<RENVARELCard> cards)
        {
            // Same format for game cards, using Type and SerialNumber.
            parameters.pushMergableKey(BattleRequestParameters.CARDS);

            string param = string.Empty;

            for (int i = 0; i < cards.Count; ++i)
            {
                param += cards[i].Type + ",";
                param += cards[i].SerialNumber + (i != cards.Count - 1 ? "," : string.Empty);
            }

            parameters.pushParameter(new RequestParameter(param));
        }
    }
}
