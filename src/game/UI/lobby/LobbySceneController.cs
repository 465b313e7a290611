/*
 * Acts as the lobby scene's root controller. Awake finds the ScreensController. Start gives the
 * left panel this controller, shows the Lobby screen, and only then reports to Game that the lobby
 * is initialized. ChangeScreen updates the panel highlight and the ScreensController together, so
 * routing screen changes through it keeps the two in step.
 */
using com.galmetia.utils;
using UnityEngine;
using game.scenes;
using game.utils;
using game.UI.dialogs;
using com.galmetia.app;
using com.galmetia;
using DG.Tweening;
using game.player;
using Firebase.Analytics;
using I2.Loc;
using game.chest;
using UnityEngine.SceneManagement;
using game.login;

namespace game.UI.lobby {
    public class LobbySceneController : SceneControllerBase {
        [SerializeField]
        MainLeftPanel _mainLeftPanel;
        [SerializeField]
        LeaderBoardController _leaderBoardPrefab;
        ScreensController _screensController;
        /// <summary>
        /// This property is named Game, so global:: is needed to reach the Game class itself.
        /// </summary>
        Game Game => global::Game.Instance;

        void Awake() {
            _screensController = FindObjectOfType<ScreensController>();
        }

        public void Start() {
            // The panel receives its scene controller before the first screen change.
            AttachLeftPanel();
            ChangeScreen( Screens.Lobby );
            global::Game.Instance.OnLobbyInitialized();
        }

        public void ShowLeftPanel() {
            _mainLeftPanel.Show();
        }

        public void HideLeftPanel() {
            _mainLeftPanel.Hide();
        }

        public void ChangeScreen( Screens screenType ) {
            _mainLeftPanel.SetButtonByScreen( screenType );
            _screensController.ChangeScreen<LobbySceneController>( screenType );
        }

        void AttachLeftPanel() {
            _mainLeftPanel.SceneController = this;
        }
    }
}
