/*
 * Gives the cards to drop and is told the mulligan's result code.
 */
using System.Collections.Generic;
using game.card;

namespace game.battle.mulligan
{
    public interface IMulliganController
    {
        List<RENVARELCard> getCardsToDrop();
        void onCompleteMulligan(int mulliganResult);
    }
}
