/*
 * Drives the lobby's left navigation panel, keeping one item highlighted for the current screen
 * and switching screens when an item is clicked. Clicks arrive through each item's ButtonClicked
 * action, subscribed only while the panel is enabled, and are forwarded to the ScreensController
 * found in Awake. Highlighting always starts from ClearAllButtons, which makes every item
 * clickable and unhighlighted, before at most one item is marked active. LobbySceneController
 * calls SetButtonByScreen whenever it changes screen, so the highlight follows screen changes that
 * did not come from this panel.
 */
using DG.Tweening;
using game.UI.dialogs;
using game.scenes;
using UnityEngine;
using com.galmetia.utils;
using game.utils;

namespace game.UI
{
    public sealed class MainLeftPanel : ScreenControllerBase<lobby.LobbySceneController>
    {
        /// <summary>
        /// These constants are indexes into _buttons, so the serialized array order must match
        /// them.
        /// </summary>
        private const int LOBBY_BUTTON = 0;
        private const int OPEN_PACKS_BUTTON = 1;
        private const int DECK_BUILDER_BUTTON = 2;
        private const int COLLECTION_BUTTON = 2;

        [SerializeField]
        MainLeftPanelItemView[] _buttons;

        ScreensController _screensController;

        public void DisableAllButtons()
        {
            ClearAllButtons();
        }

        /// <summary>
        /// Screens without a case here leave every item unhighlighted, because the clear runs
        /// first.
        /// </summary>
        public void SetButtonByScreen( Screens screenType ) {
          ClearAllButtons();
          switch ( screenType ) {
              case Screens.Lobby: {
                      _buttons[ LOBBY_BUTTON ].SetActive();
                      break;
                  }

              case Screens.OpenPacks: {
            _buttons[ OPEN_PACKS_BUTTON ].SetActive();
                      break;
          }
              case Screens.DeckBuilder: {
                      _buttons[ DECK_BUILDER_BUTTON ].SetActive();
                      break;
                  }
          }
      }

        protected override void Awake()
        {
            base.Awake();

            // Looked up once; clicks need a ScreensController present in the scene by the time
            // Awake runs.
            _screensController = FindObjectOfType<ScreensController>();
        }

        void Start()
        {
            // Guards an empty array; otherwise the first item is highlighted before any screen has
            // been chosen.
            if (_buttons.Length > 0)
            {
                _buttons[0].SetActive();
            }
        }

        private void OnEnable()
        {
            foreach (var button in _buttons)
                button.ButtonClicked += OnButtonClick;
        }

        private void OnDisable()
        {
            foreach (var button in _buttons)
                button.ButtonClicked -= OnButtonClick;
        }

        /// <summary>
        /// The clicked item raises this event before calling its own SetActive, so clearing
        /// everything here still leaves the clicked item highlighted afterwards.
        /// </summary>
        void OnButtonClick(MainLeftPanelButton type)
        {
            ClearAllButtons();
            switch (type)
            {
                case MainLeftPanelButton.Lobby:
                    _screensController.ChangeScreen<lobby.LobbySceneController>(Screens.Lobby);
                    break;
                case MainLeftPanelButton.MyDeck:
                    // For MyDeck the analytics event is sent before the screen change is
                    // requested.
                    RENVARELAnalyticsTracker.Instance.DeckEditorTracker("open");
                    _screensController.ChangeScreen<lobby.LobbySceneController>(Screens.DeckBuilder);
                    break;
                case MainLeftPanelButton.OpenPacks:
                    _screensController.ChangeScreen<lobby.LobbySceneController>(Screens.OpenPacks);
                    break;
            }
        }

        void ClearAllButtons()
        {
            foreach (var item in _buttons)
            {
                item.SetUnactive();
            }
        }
    }
}
