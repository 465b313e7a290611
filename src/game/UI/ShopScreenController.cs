/*
 * Runs the lobby's shop screen, which has a card-pack tab and a coin-pack tab switched by two
 * toggles. Awake initializes purchasing and sorts the card and coin pack definitions by Amount. It
 * gives each pack a model, in ascending order, on the serialized item at the same index, then
 * calls UpdateIapsView to swap in store prices. UpdateIapsView writes each store product's
 * localized price onto the item with a matching pack id. For card packs only, it also recomputes
 * the discount against the per-pack price of the first, smallest card pack. OnEnable and OnDisable
 * pair the toggle listeners, and enabling also disables the left panel's buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using game.UI.lobby;
using game.data;
using core.common.app.platform;
using System.Collections.Generic;
using game.UI.shop;

namespace game.UI
{
    public sealed class ShopScreenController : ScreenControllerBase<game.UI.lobby.LobbySceneController>
    {
        [SerializeField]
        private BalancePanelController _balancePanel;

        [SerializeField]
        private Toggle _cardPacksToggle;

        [SerializeField]
        private Toggle _coinPacksToggle;

        [SerializeField]
        private RectTransform _cardPacksPanel;

        [SerializeField]
        private RectTransform _coinPacksPanel;

        [SerializeField]
        private List<ShopCardPackItem> _cardPackItems;

        [SerializeField]
        private List<ShopCoinPackItem> _coinPackItems;

        private MainLeftPanel _leftPanel;

        /// <summary>
        /// Setting a toggle fires its listener only when the value changes, so the direct
        /// SwitchShopTab call also covers toggles that already held these values.
        /// </summary>
        public void SwitchTab(bool isCardPacks)
        {
            SetToggleValues(isCardPacks);
            SwitchShopTab(isCardPacks);
        }

        private void SetToggleValues(bool isCardPacks)
        {
            _cardPacksToggle.isOn = isCardPacks;
            _coinPacksToggle.isOn = !isCardPacks;
        }

        protected override void Awake()
        {
            base.Awake();
            UnityPurchaser unityPurchaser = Game.Instance.gameObject.GetComponent<UnityPurchaser>();
            unityPurchaser.InitializePurchasing();

            _leftPanel = FindObjectOfType<MainLeftPanel>();

            Dictionary<int, CardsPacksInfo> cardsPacksInfo = RENVARELEngineCOP.instance.cardsPacksInfos;

            // Keyed by Amount so the packs come out in ascending order; two packs with the same
            // Amount make Add throw ArgumentException.
            SortedList<int, CardsPacksInfo> cardsPacksSorted = new SortedList<int, CardsPacksInfo>();
            foreach (CardsPacksInfo cardPack in cardsPacksInfo.Values)
            {
                cardsPacksSorted.Add(cardPack.Amount, cardPack);
            }

            // The n-th smallest pack goes to the n-th serialized item, so _cardPackItems must hold
            // at least as many items as there are packs, or the indexer throws
            // ArgumentOutOfRangeException.
            int counter = 0;
            foreach (CardsPacksInfo cardPack in cardsPacksSorted.Values)
            {
                ShopCardPackItemModel cardPackItemModel = new ShopCardPackItemModel(cardPack.storeID(), cardPack.NominalPrice, cardPack.Amount, cardPack.discountValue());
                _cardPackItems[counter].ApplyModel(cardPackItemModel);
                ++counter;
            }

            Dictionary<int, CoinsPacksInfo> coinsPacksInfo = RENVARELEngineCOP.instance.coinsPacksInfos;
            SortedList<int, CoinsPacksInfo> coinsPacksSorted = new SortedList<int, CoinsPacksInfo>();
            foreach (CoinsPacksInfo coinPack in coinsPacksInfo.Values)
            {
                coinsPacksSorted.Add(coinPack.Amount, coinPack);
            }

            // Same ordering and index rule as the card packs, applied to _coinPackItems.
            counter = 0;
            foreach (CoinsPacksInfo coinPack in coinsPacksSorted.Values)
            {
                ShopCoinPackItemModel coinPackItemModel = new ShopCoinPackItemModel(coinPack.storeID(), coinPack.NominalPrice, coinPack.Amount, coinPack.discountValue());
                _coinPackItems[counter].ApplyModel(coinPackItemModel);
                ++counter;
            }

            // When StoreController is null, UpdateIapsView changes nothing and the "$ {0}" prices
            // written by ApplyModel stay.
            UpdateIapsView(unityPurchaser.StoreController);
        }

        private void OnEnable()
        {
            _cardPacksToggle.onValueChanged.AddListener(OnCardPackClicked);
            _coinPacksToggle.onValueChanged.AddListener(OnCoinPacksClicked);
            // Runs on every enable of the shop, not only the first.
            _leftPanel.DisableAllButtons();
        }

        private void OnDisable()
        {
            _cardPacksToggle.onValueChanged.RemoveListener(OnCardPackClicked);
            _coinPacksToggle.onValueChanged.RemoveListener(OnCoinPacksClicked);
        }

        /// <summary>
        /// The coin toggle turning on means the card tab turns off, hence the negation; turning it
        /// off shows the card panel.
        /// </summary>
        private void OnCoinPacksClicked(bool value)
        {
            SwitchShopTab(!value);
        }

        private void OnCardPackClicked(bool value)
        {
            SwitchShopTab(value);
        }

        /// <summary>
        /// Exactly one of the two panels is active after any call.
        /// </summary>
        private void SwitchShopTab(bool isCardPacks)
        {
            _cardPacksPanel.gameObject.SetActive(isCardPacks);
            _coinPacksPanel.gameObject.SetActive(!isCardPacks);
        }



        public void UpdateIapsView(UnityEngine.Purchasing.IStoreController storeController)
        {
            if(storeController != null)
            {
                // The first card item, the smallest by Amount after Awake's sort, sets the
                // reference unit price; if the store lists no product with its id, the 1.99
                // default stays.
                string cardPackIdToHighlight = _cardPackItems[0].Model.PackId;
                decimal cardPackBaseAmount = (decimal)_cardPackItems[0].Model.PacksCount;
                decimal cardPackBasePrice = 1.99m;
                foreach (var objItem in storeController.products.all)
                {
                    if (objItem.definition.id.Equals(cardPackIdToHighlight))
                    {
                        cardPackBasePrice = objItem.metadata.localizedPrice;
                    }
                }
                // A PacksCount of zero on the first item makes this decimal division throw
                // DivideByZeroException.
                decimal cardPackUnitPrice = cardPackBasePrice / cardPackBaseAmount;

                foreach (var objItem in storeController.products.all)
                {
                    // Card items are searched first; only a product id matching no card item is
                    // tried against the coin items, and a product matching neither is ignored.
                    bool itemFound = false;
                    foreach (ShopCardPackItem item in _cardPackItems)
                    {
                        if (item.Model.PackId.Equals(objItem.definition.id))
                        {
                            item.SetLocalizedPrice(objItem.metadata.localizedPriceString);
                            // Example: a reference pack of 1 at 1.99 gives a unit price of 1.99; a
                            // 5-pack at 7.99 costs 1.598 each, and |1.598 − 1.99| / 1.99 × 100 ≈
                            // 19.7 rounds to 20. decimal.Round rounds halves to even, and Abs
                            // makes a pack dearer per unit also show a positive figure.
                            decimal discount = decimal.Round((decimal.Abs(objItem.metadata.localizedPrice / item.Model.PacksCount - cardPackUnitPrice) / cardPackUnitPrice * 100.0m));
                            item.UpdatelocalizedDiscount((int)discount);
                            itemFound = true;
                            break;
                        }
                    }

                    if (!itemFound)
                    {
                        foreach (ShopCoinPackItem item in _coinPackItems)
                        {
                            if (item.Model.PackId.Equals(objItem.definition.id))
                            {
                                // Coin items only get the store price; no discount is recalculated
                                // for them.
                                item.SetLocalizedPrice(objItem.metadata.localizedPriceString);
                                itemFound = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
