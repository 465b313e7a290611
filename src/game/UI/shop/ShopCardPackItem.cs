/*
 * Displays one card pack in the shop and buys it on click. ApplyModel stores the model and fills
 * the "$ " price, a translated pack-count line and a discount badge. ShopScreenController may then
 * replace the price and discount text with store values through SetLocalizedPrice and
 * UpdatelocalizedDiscount. The buy button listener exists only while the object is enabled, and a
 * click passes the model's PackId to UnityPurchaser.BuyProductID.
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
    public sealed class ShopCardPackItem : core.UIController, IObserver<ShopCardPackItemModel>
    {
        [SerializeField]
        private TextMeshProUGUI _priceText;

        [SerializeField]
        private Button _buyButton;

        [SerializeField]
        private RectTransform _discountPanel;

        [SerializeField]
        private TextMeshProUGUI _discountText;

        [SerializeField]
        private TextMeshProUGUI _packsCountText;

        public ShopCardPackItemModel Model { get; private set; }

        private const string PACKS_COUNT_KEY = "Shop/PACKS_COUNT";
        private const string PRICE_TEXT_FORMAT = "$ {0}";
        /// <summary>
        /// Example: a discount of 20 is shown as "-20%".
        /// </summary>
        private const string DISCOUNT_TEXT_FORMAT = "-{0}%";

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
            // string.Format of a float uses the current culture, so the decimal separator follows
            // the device settings.
            _priceText.text = string.Format(PRICE_TEXT_FORMAT, priceValue);
        }

        public void SetLocalizedPrice(string localizedPrice)
        {
            _priceText.text = localizedPrice;
        }

        public void UpdatelocalizedDiscount(int discount)
        {
            _discountText.text = string.Format(DISCOUNT_TEXT_FORMAT, discount);
        }

        /// <summary>
        /// Model is read at click time, so ApplyModel must have run before the button is used.
        /// </summary>
        private void OnBuyClicked()
        {
            UnityPurchaser unityPurchaser = Game.Instance.gameObject.GetComponent<UnityPurchaser>();
            unityPurchaser.BuyProductID(Model.PackId);
        }

        public void ApplyModel(ShopCardPackItemModel model)
        {
            Model = model;
            UpdateUI();
        }

        /// <summary>
        /// Redraws from the model, which replaces any store price or recomputed discount set
        /// earlier with the model's own values.
        /// </summary>
        public void OnObjectChanged()
        {
            UpdateUI();
        }

        private void UpdateUI()
        {
            _priceText.text = string.Format(PRICE_TEXT_FORMAT, Model.Price);
            // The translation for the key is the format string, with {0} taking the pack count; a
            // translation without {0} shows no number.
            _packsCountText.text = string.Format(LocalizationManager.GetTranslation(PACKS_COUNT_KEY), Model.PacksCount);

            // The badge is shown only when Discount is above zero, while its text is written
            // either way.
            _discountPanel.gameObject.SetActive(Model.HaveDiscount);
            _discountText.text = string.Format(DISCOUNT_TEXT_FORMAT, Model.Discount);
        }

        public TextMeshProUGUI DiscountText
        {
            get { return _discountText; }
        }

        public TextMeshProUGUI PriceText
        {
            get { return _priceText; }
        }
    }
}
