/*
 * Battle tutorial scenario that runs a single BattleScript built from the given tooltip and
 * navigator, and stays registered with App.eventProcessor only between Start and Finish.
 */
using game.tutorial.scenario.lobby;
using game.tutorial.scenario.scripts.battle;
using game.tutorial.scenario.scripts.lobby;
using game.tutorial.tooltip;
using game.battle;
using com.galmetia.app.common;

namespace game.tutorial.scenario.battle
{
    public class BattleScenario : Scenario
    {
        BattleTooltip _tooltip;
        BattleNavigator _navigator;

        public BattleScenario(BattleTooltip tooltip, BattleNavigator navigator)
        {
            _tooltip = tooltip;
            _navigator = navigator;
        }

        public override void Start()
        {
            // Registering before base.Start means the listener is already in place when the first
            // step is performed.
            App.eventProcessor.addEventListener(this);
            base.Start();
        }

        public override void Finish()
        {
            App.eventProcessor.removeEventListener(this);
            base.Finish();
        }

        protected override void InitScripts()
        {
            AddScript(new BattleScript(_tooltip, _navigator));
        }
    }
}
