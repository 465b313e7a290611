/*
 * Runs the battle tutorial scenario when the battle request handler is in tutorial mode. Start
 * creates a tooltip under the popup layer and starts the scenario. Update forwards any key or
 * click as a stage-clicked event before ticking the scenario, and OnDestroy finishes it.
 */
using game.tutorial.scenario.battle;
using game.tutorial.tooltip;
using UnityEngine;
using game.battle;

namespace game.tutorial.controllers {
    public class BattleTutorialController : MonoBehaviour {
        
        [SerializeField] private RectTransform _popupLayer;
        [SerializeField] private GameObject _tooltipPrefab;
        [SerializeField] private BattleNavigator _navigator;

        private BattleScenario _scenario;

        void Start() {
            var game = Game.Instance;
            if (game.battleRequestHandler.isTutorialMode) {
                var tooltipGO = Instantiate(_tooltipPrefab, _popupLayer);
                var tooltip = new BattleTooltip(tooltipGO, _popupLayer);
                
                //start stage
                _scenario = new BattleScenario(tooltip, _navigator);
                _scenario.Start();
            }
        }

        // Update is called once per frame
        void Update() {
            // Outside tutorial mode _scenario stays null, and the controller does nothing each
            // frame.
            if (_scenario != null) {
                if (Input.anyKeyDown) {
                    // The click is processed before Tick, so the scenario sees it in the same
                    // frame.
                    _scenario.processEvent("ui_stageClicked", null);
                }

                _scenario.Tick();
            }
        }

        private void OnDestroy() {
            _scenario?.Finish();
        }
    }
}
