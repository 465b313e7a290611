/*
 * Draws a card's stat badge. Sprites and colour come from the card's determinant type, the ring
 * fills by the base value, and the label shows the value plus the card's bonus.
 */
using game.card;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui.cards.components
{
    public class DeterminantCardComponent : CardComponentBase
    {
        private const int kMaxDeterminantValue = 5;

        [SerializeField] private Image _imgCircle;
        [SerializeField] private Image _imgCircleBackground;
        [SerializeField] private Image _imgDeterminantIndicator;
        [SerializeField] private TextMeshProUGUI _txtDeterminantValue;

        public override void UpdateUI(RENVARELCard card)
        {
            var cardInfo = card.Info;
            var determinantInfo = factory.DeterminateFactory.GetDeterminantInfoForCard(cardInfo.determinantType);
            _imgCircle.sprite = determinantInfo.FilledCircleSprite;
            _imgCircleBackground.sprite = determinantInfo.BackgroundCilcleSprite;
            _imgDeterminantIndicator.color = determinantInfo.DeterminantColor;
            // The float cast avoids integer division: a value of 2 fills 0.4 of the ring, where 2
            // / 5 in ints would give 0.
            _imgCircle.fillAmount = (float) cardInfo.determinantValue / kMaxDeterminantValue;
            _txtDeterminantValue.text = DeterminantType.getDeterminantText(cardInfo.determinantValue + card.determinantBonus);
        }
    }
}
