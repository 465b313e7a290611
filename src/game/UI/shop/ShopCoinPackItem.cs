/*
 * Displays one coin pack in the shop and buys it on click, like ShopCardPackItem but without a
 * discount badge: the model's Discount and HaveDiscount are never read here. ApplyModel fills the
 * "$ " price and the coin count, and SetLocalizedPrice can replace the price with the store
 * string. The buy button listener is attached only while the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using game.UI.core;
using core.common.observer;
using TMPro;
using I2.Loc;
using game.data;
using core.common.app.platform;

namespace game.UI.shop
{
    public sealed class ShopCoinPackItem : core.UIController, IObserver<ShopCoinPackItemModel>
    {
        [SerializeField]
        private TextMeshProUGUI _priceText;

        [SerializeField]
        private Button _buyButton;

        [SerializeField]
        private TextMeshProUGUI _coinsAmountText;

        public ShopCoinPackItemModel Model { get; private set; }

        private const string PRICE_TEXT_FORMAT = "$ {0}";

        protected override void OnEnable()
        {
            base.OnEnable();
            UIUtil.AddListener(_buyButton, OnBuyClicked);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UIUtil.RemoveListener(_buyButton, OnBuyClicked);
        }

        public void SetPrice(float priceValue)
        {
            _priceText.text = string.Format(PRICE_TEXT_FORMAT, priceValue);
        }

        public void SetLocalizedPrice(string localizedPrice)
        {
            _priceText.text = localizedPrice;
        }

        /// <summary>
        /// Model is read at click time, so ApplyModel must have run first.
        /// </summary>
        private void OnBuyClicked()
        {
            UnityPurchaser unityPurchaser = Game.Instance.gameObject.GetComponent<UnityPurchaser>();
            unityPurchaser.BuyProductID(Model.PackId);
        }

        public void ApplyModel(ShopCoinPackItemModel model)
        {
            Model = model;
            UpdateUI();
        }

        /// <summary>
        /// Redraws from the model, so a store price set by SetLocalizedPrice is replaced by the "$
        /// " formatted model price.
        /// </summary>
        public void OnObjectChanged()
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            _priceText.text = string.Format(PRICE_TEXT_FORMAT, Model.Price);
            _coinsAmountText.text = Model.CoinsCount.ToString();
        }
    }
}
