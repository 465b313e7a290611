/*
 * Shows the deck-builder tooltips, one at a time, each for four seconds. Two are opened by info
 * buttons and one is opened by the screen controller when a card can't be added. ShowTooltip hides
 * the tooltip shown last before showing the new one, so only the most recent stays up. Button
 * listeners are added on enable and removed on disable, after the base class's own handling.
 */
using game.deck;
using game.UI.core;
using game.UI.tooltip;
using UnityEngine;
using UnityEngine.UI;

namespace game.deckBuilder
{
    public class DeckBuilderTooltipController : UIController
    {
        /// <summary>
        /// How long each tooltip stays visible; passed to TooltipController.Show.
        /// </summary>
        private const float SHOW_TOOLTIP_DURATION_SEC = 4.0f;

        [SerializeField] private TooltipController _cardNumbersTooltip;
        [SerializeField] private TooltipController _factorTooltip;
        [SerializeField] private TooltipController _deckLimitTooltip;
        
        [SerializeField] private Button _showNumberTooltipButton;
        [SerializeField] private Button _showFactorTooltipButton;

        /// <summary>
        /// The tooltip shown last, or null before the first one. It is not cleared when a tooltip's
        /// duration ends.
        /// </summary>
        private TooltipController _activeTooltip;

        protected override void OnEnable()
        {
            base.OnEnable();
            _showNumberTooltipButton.onClick.AddListener(showNumbersTooltip);
            _showFactorTooltipButton.onClick.AddListener(showFactorTooltip);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            _showNumberTooltipButton.onClick.RemoveListener(showNumbersTooltip);
            _showFactorTooltipButton.onClick.RemoveListener(showFactorTooltip);
        }

        /// <summary>
        /// Sets the text before showing, because this single limit tooltip serves every failure
        /// code.
        /// </summary>
        public void showAddErrorTooltip(DeckResponseCode errorCode)
        {
            _deckLimitTooltip.SetText(getTooltipLimitText(errorCode));
            ShowTooltip(_deckLimitTooltip, SHOW_TOOLTIP_DURATION_SEC);
        }

        /// <summary>
        /// Fills each localized limit text with the deck's cap for it. An unknown code logs a
        /// warning and gives an empty string.
        /// </summary>
        private string getTooltipLimitText(DeckResponseCode errorCode)
        {
            switch (errorCode)
            {
                case DeckResponseCode.CARDS_IN_DECK_LIMIT:
                    string cardsLimitFormat = I2.Loc.LocalizationManager.GetTranslation("Deck/CARDS_IN_DECK_LIMIT");
                    return string.Format(cardsLimitFormat, CardDeck.MAX_CARDS);
                case DeckResponseCode.DETERMINANT_IN_DECK_LIMIT:
                    string typeLimitFormat = I2.Loc.LocalizationManager.GetTranslation("Deck/DETERMINANT_IN_DECK_LIMIT");
                    return string.Format(typeLimitFormat, CardDeck.MAX_DETERMINANT);
                case DeckResponseCode.SKILL_IN_DECK_LIMIT:
                    string abilityLimitFormat = I2.Loc.LocalizationManager.GetTranslation("Deck/SKILL_IN_DECK_LIMIT");
                    return string.Format(abilityLimitFormat, CardDeck.MAX_SAME_SKILLS);
                case DeckResponseCode.YOUTUBERS_IN_DECK_LIMIT:
                    string youtuberLimitFormat = I2.Loc.LocalizationManager.GetTranslation("Deck/YOUTUBERS_IN_DECK_LIMIT");
                    return string.Format(youtuberLimitFormat, CardDeck.MAX_YOUTUBERS);
                default:
                    // An OK code would also end here, though the screen controller only calls this
                    // method for other results.
                    Debug.LogWarning("Not implemented DeckResponseCode: " + errorCode);
                    return string.Empty;
            }
        }

        private void showNumbersTooltip()
        {
            string cardsNumber = I2.Loc.LocalizationManager.GetTranslation("Tooltips/DECK_CARDS_NUMBER");
            ShowTooltip(_cardNumbersTooltip, SHOW_TOOLTIP_DURATION_SEC);
        }
        
        private void showFactorTooltip()
        {
            string factors = I2.Loc.LocalizationManager.GetTranslation("Tooltips/DECK_FACTOR_CARDS");
            ShowTooltip(_factorTooltip, SHOW_TOOLTIP_DURATION_SEC);
        }
        
        /// <summary>
        /// Hides the previous tooltip first, even when it is the same one being shown again.
        /// </summary>
        private void ShowTooltip(TooltipController tooltip, float duration)
        {
            if (_activeTooltip != null)
            {
                _activeTooltip.Hide();
            }
            tooltip.Show(duration);
            _activeTooltip = tooltip;
        }
    }
}
