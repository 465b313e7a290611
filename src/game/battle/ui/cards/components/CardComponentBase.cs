/*
 * Base for card parts that redraw themselves from a card model.
 */
using game.card;
using game.UI.core;

namespace game.battle.ui.cards.components
{
    public abstract class CardComponentBase : UIController
    {
        public abstract void UpdateUI(RENVARELCard card);
    }
}
