/*
 * Draws one deck-list row from a DeckItemModel. The determinant type picks which background and
 * stat background to switch on, the value is shown with a leading plus, and the ability icon is
 * hidden. Each row is built once per card, so SetModel only turns pieces on and never resets the
 * other colours.
 */
using game.battle;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.deckBuilder.itemView
{
    public class DeckItemView : MonoBehaviour
    {
        [SerializeField] private Image _backgroundRed;
        [SerializeField] private Image _backgroundBlue;
        [SerializeField] private Image _backgroundGreen;
        [SerializeField] private Image _statBackgroundRed;
        [SerializeField] private Image _statBackgroundBlue;
        [SerializeField] private Image _statBackgroundGreen;
        [SerializeField] private GameObject _filledState;
        [SerializeField] private TextMeshProUGUI _paramText;
        [SerializeField] private TextMeshProUGUI _youtuberName;
        [SerializeField] private GameObject _abilityIcon;
        
        public void SetModel(DeckItemModel model)
        {
            SetBackgroundByDeterminantType((DeterminantTypes) model.DeterminantType);
            _youtuberName.text = model.YoutuberName;
            // Always prefixes a plus; for example, a value of 5 shows "+5".
            _paramText.text = string.Format("+{0}", model.DeterminantValue.ToString());
            _abilityIcon.SetActive(false);
        }

        private void SetBackgroundByDeterminantType(DeterminantTypes determinantType)
        {
            // Any other determinant type leaves the backgrounds as the prefab set them.
            switch (determinantType)
            {
                case DeterminantTypes.VIDEOS:
                    _backgroundRed.gameObject.SetActive(true);
                    _statBackgroundRed.gameObject.SetActive(true);
                    break;
                case DeterminantTypes.SUBSCRIBERS:
                    _backgroundBlue.gameObject.SetActive(true);
                    _statBackgroundBlue.gameObject.SetActive(true);
                    break;
                case DeterminantTypes.GROWTH:
                    _backgroundGreen.gameObject.SetActive(true);
                    _statBackgroundGreen.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
