/*
 * Runs the lobby tutorial scenario for players who have not finished the tutorial, with the
 * tooltip placed on the UI canvas.
 */
using game.tutorial.scenario.lobby;
using game.tutorial.tooltip;
using UnityEngine;

namespace game.tutorial.controllers {
    public class LobbyTutorialController : MonoBehaviour {
        [SerializeField] private GameObject _tooltipPrefab;
        private LobbyScenario _scenario;
        
        public void Start() {
            var game = Game.Instance;
            if (!game.player.isTutorialFinished) {
                var canvasRT = game.UIManager.UICanvas.gameObject.GetComponent<RectTransform>();
                var tooltipGO = Instantiate(_tooltipPrefab, canvasRT);
                var tooltip = new LobbyTooltip(tooltipGO, canvasRT);
                
                //start stage
                _scenario = new LobbyScenario(tooltip);
                _scenario.Start();
            }
        }
        

        // Update is called once per frame
        void Update() {
            // Each frame, any key press or click goes to the scenario as a stage-clicked event,
            // and then the scenario ticks.
            if (_scenario != null) {
                if (Input.anyKeyDown) {
                    _scenario.processEvent("ui_stageClicked", null);
                }

                _scenario.Tick();
            }
        }

        private void OnDestroy() {
            // Finishes the scenario on destroy; the null check covers players who had already
            // finished the tutorial, for whom none was created.
            _scenario?.Finish();
        }
    }
}
