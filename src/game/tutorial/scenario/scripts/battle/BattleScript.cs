/*
 * Battle tutorial as a fixed step sequence. Each tooltip stage is shown by an ActionStep, kept on
 * screen by a listener until a ui_stageClicked event arrives, and then hidden. Between stages the
 * script waits for HP bar animation events, limits and then restores card dragging around the
 * player's card placement, and ends the scenario with a FinishStep. Show and hide steps complete
 * on the Tick after they run, so each stage takes one Tick to appear and another before its
 * listener becomes current.
 */
using System;
using game.tutorial.scenario.steps;
using game.tutorial.scenario.listeners;
using game.tutorial.tooltip;

namespace game.tutorial.scenario.scripts.battle
{
    using game.battle;
    
    public class BattleScript : Script
    {
        BattleTooltip _tooltip;
        BattleNavigator _navigator;
        
        public BattleScript(BattleTooltip tooltip, BattleNavigator navigator) 
        {
            _tooltip = tooltip;
            _navigator = navigator;    
        }

        /// <summary>
        /// Exposes the navigator so DisableHandCards and EnableHandCards can reach the player's
        /// hand view.
        /// </summary>
        public BattleNavigator Navigator
        {
            get
            {
                return _navigator;
            }
        }

        protected override void InitSteps()
        {
            base.InitSteps();

            // Shared by every hide step; each ActionStep wraps the same delegate but keeps its own
            // done flag.
            Action finishStepFunc = delegate()
            {
                _tooltip.Hide();
            };

            // Performed directly by Start, so the first tooltip appears without waiting for a
            // Tick.
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageStart();
                }
            ));
            
            // Keeps the opening tooltip up until more than 2000 units of VGSystem.getTimer have
            // passed since this step was performed; the next Tick then runs the hide.
            AddStep(new TimedStep(2000));
            AddStep(new ActionStep(finishStepFunc));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageGreeting();
                }
            ));
            // Becomes current on the Tick after the greeting appears, so a click delivered before
            // then reaches the ActionStep, whose ProcessEvent does nothing. The matching click
            // calls NextStep, so the hide runs at once.
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageLeadYou();
                }
            ));
            // The same show, click, hide pattern repeats for each stage below.
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageToDo();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));


            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageBasics();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageFactors();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StagePlayingFactor();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageSelectACard();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            // No tooltip here: after the card-selection hint is hidden, the script waits for the
            // HP bar animation event before explaining the HP drop.
            AddStep(new ScriptEventListener(this, "on_hp_bar_animated"));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageHPDown();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageNextFactor();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageRateFactor();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageCardAbility();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            // Limits dragging to cards whose skill is not Skills.NONE until the next
            // on_self_card_placed event.
            AddStep(new DisableHandCards(this));
            AddStep(new ScriptEventListener(this, "on_self_card_placed"));
            // Restores dragging once the placement event arrives, then waits for another
            // on_hp_bar_animated before StageHPAgain.
            AddStep(new EnableHandCards(this));
            AddStep(new ScriptEventListener(this, "on_hp_bar_animated"));
            
            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageHPAgain();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageHPGained();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageSpecialAbilities();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageInfo();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageGoOn();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));
            
            // Calls Scenario.Finish, which unregisters the scenario and drops its script, so later
            // ticks and events no longer reach this script.
            AddStep(new FinishStep(this));
        }
    }
}
