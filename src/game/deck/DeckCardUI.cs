/*
 * A UI controller that, after the base Start, sets its local scale from
 * BattleCardsScaler.GetScreenScaleCoeff.
 */
using game.battle.ui.cards;
using game.UI.core;

namespace game.deck
{
    public sealed class DeckCardUI : UIController
    {
        override protected void Start()
        {
            base.Start();
            transform.localScale = BattleCardsScaler.GetScreenScaleCoeff();
        }
    }
}
