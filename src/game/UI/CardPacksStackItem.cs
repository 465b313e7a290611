/*
 * Shows the stacked-pack image and counter only for more than one pack; for 3 packs the counter
 * reads "X3".
 */
using game.UI.core;
using TMPro;
using UnityEngine;

namespace game.UI
{
    public sealed class CardPacksStackItem : core.UIController
    {
        [SerializeField]
        private GameObject _cardPackImage;
        [SerializeField]
        private GameObject _counterPanel;
        [SerializeField]
        private TextMeshProUGUI _counterText;

        private const string COUNTER_FORMAT = "X{0}";

        public void SetPacksCount(int packsCount)
        {
            _cardPackImage.SetActive(packsCount > 1);
            _counterPanel.SetActive(packsCount > 1);
            // For 0 or 1 packs the panel is hidden, but the text is still written.
            _counterText.text = string.Format(COUNTER_FORMAT, packsCount);
        }
    }
}
