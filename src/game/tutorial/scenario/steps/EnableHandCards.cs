/*
 * Battle step that undoes DisableHandCards by making every card in the player's hand view
 * draggable, then marks itself done so the script advances on its next Tick.
 */
using System.Collections.Generic;
using game.tutorial.scenario.scripts.battle;
using game.battle.ui;

namespace game.tutorial.scenario.steps
{
    public class EnableHandCards : Step
    {
        BattleScript _parent;

        public EnableHandCards(BattleScript parent)
        {
            _parent = parent;
        }
        
        public override void Perform()
        {
            base.Perform();
            
            List<CardMiniUI> cards = _parent.Navigator.BattleDeck.PlayerHandView.Cards;
            
            foreach (CardMiniUI card in cards)
            {
                // No skill check here, unlike DisableHandCards.
                card.IsDragable = true;
            }
            
            Done();
        }
    }
}
