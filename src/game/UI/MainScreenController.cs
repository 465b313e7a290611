/*
 * Runs the lobby's main screen, where buttons start ranked, practice or tutorial battles or open
 * the shop. Start caches the Game instance and its battle request handler, and passes the player
 * to the top panel for its initial display. Each battle button first goes through isBattleAllowed,
 * which blocks the request and shows an info dialog when the current deck is not full. Ranked play
 * opens the opponent search dialog and plays its sound, while practice and tutorial go straight to
 * the battle request handler.
 */
using DG.Tweening;
using com.galmetia.utils;
using game.battle.mode;
using game.scenes;
using game.UI.dialogs;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.galmetia.app;
using com.galmetia.app.common;
using game.utils;
using game.player;

namespace game.UI
{
    public sealed class MainScreenController : ScreenControllerBase<lobby.LobbySceneController> {
        [SerializeField]
        Button _rankedArea;
        [SerializeField]
        Button _practice;
        [SerializeField]
        Button _tutorial;
        [SerializeField]
        Button _shopButton;
        [SerializeField]
        UI.MainScreenTopPanel _topPanel;

        [SerializeField]
        ChestItemsPanel _chestItemsPanel;

        BattleRequestHandler _battleRequestHandler;
        Game _game;

        void Start()
        {
            // Casts with as, so the app instance must be a Game for the next line and every click
            // handler to work.
            _game = App.instance() as Game;
            _battleRequestHandler = _game.battleRequestHandler;
            _topPanel.SetPlayerData(_game.player);
        }

        /// <summary>
        /// Reactivating the object runs OnEnable again, which rewires all four buttons.
        /// </summary>
        public void onReturnedActivity()
        {
            gameObject.SetActive(true);
        }

        public void DestroyScreen()
        {
            Destroy(gameObject);
        }
        

        private void OnEnable() {
            UIUtil.AddListener( _rankedArea, OnRankedAreaButtonClick );
            UIUtil.AddListener( _practice, OnPracticeButtonClick );
            UIUtil.AddListener( _tutorial, OnTutorialButtonClick );
            UIUtil.AddListener( _shopButton, OnShopButtonClick );
        }

        private void OnDisable() {
            UIUtil.RemoveListener( _rankedArea, OnRankedAreaButtonClick );
            UIUtil.RemoveListener( _practice, OnPracticeButtonClick );
            UIUtil.RemoveListener( _tutorial, OnTutorialButtonClick );
            UIUtil.RemoveListener( _shopButton, OnShopButtonClick );
        }

        void OnShopButtonClick() {
            RENVARELAnalyticsTracker.Instance.ShopTracker("card_packs");
            // Uses the scene controller from the base class, not the ScreensController that other
            // panels look up.
            SceneController.ChangeScreen( Screens.Shop );
        }

        void OnTutorialButtonClick() {
            if(isBattleAllowed())
                _battleRequestHandler.findMatchInTutorial();
        }

        /// <summary>
        /// Ranked play does not call the battle handler here; it opens the search dialog instead.
        /// </summary>
        void OnRankedAreaButtonClick() {
            if(isBattleAllowed())
                startSearchOpponentUI();
        }

        void OnPracticeButtonClick() {
            if(isBattleAllowed())
            _battleRequestHandler.findMatchInSingle();
        }

        void startSearchOpponentUI() {

            Game.Instance.UIManager.OpenDialog<OpponentSearchDialogController>();

            _game.onEvent(SoundEventType.OPPONENT_SEARCH);
        }

        bool isDeckFull() {
            return _game.player.currentDeck.isFull();
        }

        /// <summary>
        /// Returns false only after opening the warning dialog, so each caller can simply skip its
        /// request.
        /// </summary>
        bool isBattleAllowed()
        {
            if (!isDeckFull())
            {
                var dlg = _game.UIManager.OpenDialog<game.UI.dialogs.InfoDialogController>();
                // The title and message come from localization keys and follow the current
                // language.
                dlg.setText(I2.Loc.LocalizationManager.GetTranslation("Misc/PROBLEM"), I2.Loc.LocalizationManager.GetTranslation("Lobby/NOT_FULL_DECK_ERROR"));
                return false;
            }
            return true;
        }

        private void ShowRateUsDialog()
        {
            Game.Instance.UIManager.OpenDialog<RateUsDialogController>();
        }
    }
}
