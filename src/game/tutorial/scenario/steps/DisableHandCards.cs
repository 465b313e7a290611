/*
 * Battle step that filters which hand cards can be dragged, reading the hand through the parent
 * BattleScript's Navigator, and finishes within Perform.
 */
using System.Collections.Generic;
using game.tutorial.scenario.scripts.battle;
using game.battle.ui;

namespace game.tutorial.scenario.steps
{
    
    public class DisableHandCards : Step
    {
        BattleScript _parent;

        public DisableHandCards(BattleScript parent)
        {
            _parent = parent;
        }
        
        public override void Perform()
        {
            base.Perform();
            
            List<CardMiniUI> cards = _parent.Navigator.BattleDeck.PlayerHandView.Cards;
            
            foreach (CardMiniUI card in cards)
            {
                // Cards whose skill is Skills.NONE cannot be dragged.
                card.IsDragable = (card.Card.Info.skill != game.skill.Skills.NONE);
            }
            
            // Only cards present in the hand when this runs are changed; the script advances on
            // the next Tick.
            Done();
        }
    }
}
