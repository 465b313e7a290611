/*
 * Gives a player and the cards to drop, then is told of completion or failure.
 */
using System.Collections.Generic;
using game.card;
using game.player;

namespace game.skill.effects.discardCard
{
    public interface IDiscardCardSkillController
    {
        RENVARELPlayer getPlayer();
        List<RENVARELCard> getCardsToDrop();
        void onCompleteDiscardCard();
        void onFail();
    }
}
