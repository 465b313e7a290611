/*
 * Lobby panel showing the player's coin balance. It stays subscribed to the player's coin update
 * callback from Awake until OnDestroy, so the text keeps updating while the panel is disabled. It
 * also re-reads the balance each time it is enabled.
 */
using game.player;
using game.UI.core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.lobby
{
    public sealed class BalancePanelController : core.UIController
    {
        [SerializeField]
        private TextMeshProUGUI _currentBalanceText;
        [SerializeField]
        private Button _buyCoinsButton;

        protected override void Awake()
        {
            base.Awake();
            Game.Instance.player.coinsUpdatedCallBack += updateCoinsAmount;
        }
        
        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtil.AddListener(_buyCoinsButton, OnBuyCoinsClicked);
            // Shows the current amount at once instead of waiting for the next coin update.
            updateCoinsAmount(Game.Instance.player.Coins);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UIUtil.RemoveListener(_buyCoinsButton, OnBuyCoinsClicked);
            
        }

		private void OnBuyCoinsClicked()
		{
			Debug.LogWarning("Not Implemented.");
		}

		public void updateCoinsAmount(int amount)
		{
            _currentBalanceText.text = amount.ToString();
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Game.Instance.player.coinsUpdatedCallBack -= updateCoinsAmount;
        }
    }
}
