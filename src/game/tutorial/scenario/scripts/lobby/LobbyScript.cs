/*
 * Lobby tutorial of three tooltip stages. The first two each wait for a ui_stageClicked event and
 * are then hidden. The third is shown, and the scenario is finished on the next Tick without
 * waiting for a click.
 */
using System;
using game.tutorial.scenario.steps;
using game.tutorial.scenario.listeners;
using game.tutorial.tooltip;

namespace game.tutorial.scenario.scripts.lobby
{
    public class LobbyScript : Script
    {
        LobbyTooltip _tooltip;

        public LobbyScript(LobbyTooltip tooltip)
        {
            _tooltip = tooltip;
        }

        protected override void InitSteps()
        {
            base.InitSteps();

            Action finishStepFunc = delegate()
            {
                _tooltip.Hide();
            };

            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageOne();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));


            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageTwo();
                    // Ends the tutorial player mode as soon as the second tooltip appears, before
                    // the player clicks.
                    Game.Instance.battleRequestHandler.TutorialPlayerMode.finishTutorial();
                }
            ));
            AddStep(new ScriptEventListener(this, "ui_stageClicked"));
            AddStep(new ActionStep(finishStepFunc));


            AddStep(new ActionStep(delegate()
                {
                    _tooltip.StageThree();
                }
            ));
            // No step hides StageThree's tooltip before the scenario finishes.
            AddStep(new FinishStep(this));
        }
    }
}
