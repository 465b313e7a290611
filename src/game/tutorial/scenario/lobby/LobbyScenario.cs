/*
 * Lobby tutorial scenario holding one LobbyScript. Like BattleScenario, it listens to
 * App.eventProcessor from Start until Finish, subscribing before the first step runs and
 * unsubscribing before base.Finish clears the script.
 */
using game.tutorial.tooltip;
using game.tutorial.scenario.scripts.lobby;
using com.galmetia.app.common;

namespace game.tutorial.scenario.lobby
{
    public class LobbyScenario : Scenario
    {
        LobbyTooltip _tooltip;

        public LobbyScenario(LobbyTooltip tooltip)
        {
            _tooltip = tooltip;
        }

        public override void Start()
        {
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
            AddScript(new LobbyScript(_tooltip));
        }
    }
}
