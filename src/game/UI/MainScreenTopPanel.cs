/*
 * Runs the lobby's top bar, which shows the player's name, rank and coins and holds the options,
 * shop, leaderboard and rank buttons. SetPlayerData fills the initial values and is called from
 * MainScreenController.Start. Coins are then kept current through the player's
 * coinsUpdatedCallBack, which is subscribed for the panel's whole lifetime, from Awake to
 * OnDestroy. Button listeners are tied to enable and disable. The shop button switches to the Shop
 * screen first, then selects the shop's currency tab on the newly current screen and logs which
 * tab was opened.
 */
using DG.Tweening;
using game.UI.dialogs;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.galmetia.utils;
using game.utils;
using game.player;
using game.scenes;
using game.UI.tooltip;

namespace game.UI
{
    public sealed class MainScreenTopPanel : ScreenControllerBase<lobby.LobbySceneController>
    {
        [SerializeField]
        private Button _options;
        [SerializeField]
        private Button _shop;

        [SerializeField]
        private TextMeshProUGUI _playerName;

        [SerializeField]
        private Button _rankButton;

        [SerializeField]
        private TextMeshProUGUI _rankPointsText;

        [SerializeField]
        private Button _leaderboardButton;

        [SerializeField]
        private LeaderBoardController _leaderBoardController;

        [SerializeField]
        private TextMeshProUGUI _coinsField;
        
        [SerializeField]
        private TooltipController _rankTooltip;

        ScreensController _screensController;

        protected override void Awake() {
            base.Awake();
            _screensController = FindObjectOfType<ScreensController>();
            // Subscribed in Awake rather than OnEnable, so the coin text keeps updating while the
            // panel is hidden; the matching removal is in OnDestroy.
            Game.Instance.player.coinsUpdatedCallBack += updateCoinsAmount;
        }

        public void SetPlayerData( RENVARELPlayer player ) {
            _playerName.text = player.username;
            // A rank of 0 switches to the legend rating, for example Rank 5 shows "Rank 5" while
            // Rank 0 with LegendRating 120 shows "Legend 120".
            if ( player.RatingData.Rank != 0)
            {
                _rankPointsText.text =  $"Rank {player.RatingData.Rank}";
            }
            else
            {
                _rankPointsText.text =  $"Legend {player.RatingData.LegendRating}";
            }
            
            // Reads the coin count once here; later changes arrive through updateCoinsAmount.
            _coinsField.text = player.Coins.ToString();
        }

        private void OnEnable()
        {
            UIUtil.AddListener(_options, OnOptionsButtonClick);
            UIUtil.AddListener(_shop, OnShopButtonClick);
            UIUtil.AddListener(_leaderboardButton, OnLeaderboardButtonClick);
            UIUtil.AddListener(_rankButton, OnRankButtonClicked);
        }

        private void OnDisable()
        {
            UIUtil.RemoveListener(_options, OnOptionsButtonClick);
            UIUtil.RemoveListener(_shop, OnShopButtonClick);
            UIUtil.RemoveListener(_leaderboardButton, OnLeaderboardButtonClick);
            UIUtil.RemoveListener(_rankButton, OnRankButtonClicked);
        }

        private void OnRankButtonClicked()
        {
            // The tooltip is shown for 2 seconds per click.
            _rankTooltip.Show(2f);
        }

        private void OnOptionsButtonClick() {
            Game.Instance.UIManager.OpenDialog<OptionsDialogController>();
            RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("open");
        }

        private void OnBackButtonClick() {
            _screensController.ChangeScreen<lobby.LobbySceneController>( Screens.Lobby );
        }

        private void OnShopButtonClick() {
            // The screen must change first so that CurrentScreen is the shop when the tab switch
            // below looks it up.
            _screensController.ChangeScreen<lobby.LobbySceneController>( Screens.Shop );
            // Passing false selects the non-card-pack tab and logs the "currency" shop event.
            SwitchTabOnShopScreen(false);
        }

        private void SwitchTabOnShopScreen(bool isCardPacks){
            // With no current screen, nothing is logged and no tab is switched.
            if(_screensController.CurrentScreen == null ){
              return;
            }
            
            if(isCardPacks)
            {
                RENVARELAnalyticsTracker.Instance.ShopTracker("card_packs");
            }else {
                RENVARELAnalyticsTracker.Instance.ShopTracker("currency");
            }
            
            // GetComponent returns null when the current screen has no ShopScreenController, and
            // then the tab switch is skipped even though analytics was already sent.
            var shopController = _screensController.CurrentScreen.GetComponent<ShopScreenController>();
            if(shopController != null){
              shopController.SwitchTab(isCardPacks);
            }
        }

        private void OnLeaderboardButtonClick()
        {
            _screensController.ChangeScreen<lobby.LobbySceneController>(Screens.Leaderboard); 
        }

        /// <summary>
        /// Called through the player's coin callback; the amount is shown exactly as received, with
        /// no formatting.
        /// </summary>
        public void updateCoinsAmount(int amount)
        {
            _coinsField.text = amount.ToString();
        }
        private void OnDestroy() {
            Game.Instance.player.coinsUpdatedCallBack -= updateCoinsAmount;
        }
    }
}
