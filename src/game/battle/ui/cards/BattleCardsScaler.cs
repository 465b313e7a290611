/*
 * On Awake, measures a probe card against the gap between the hand's bottom edge and the
 * determinant panel's bottom edge scaled by CAMERA_COEFF. If the card is taller, it shrinks x and
 * y by the same ratio. The result sits in a static field that GetScreenScaleCoeff returns. It
 * stays Vector3.one until a card is found too tall, and it keeps its value for later instances.
 */
using UnityEngine;

namespace game.battle.ui.cards
{
    public class BattleCardsScaler : MonoBehaviour {
        [SerializeField] private Transform _determinantPanel;
        [SerializeField] private Transform _playerHand;
        [SerializeField] private GameObject _cardPrefab;
        [SerializeField] private Transform _cardHolder;
        [SerializeField] private Transform _canvas;
        const float CAMERA_COEFF = 1.17f;
        public static Vector3 _scale = Vector3.one;
        

        public void Awake() {

            Transform card = Instantiate(_cardPrefab, _cardHolder).transform;

            float handY = getPosY(_playerHand);
            float panelY = getPosY(_determinantPanel) * CAMERA_COEFF;

            float panelHeight = panelY - handY;
            // For example, a 300-unit gap and a 400-unit card give 0.75, turning scale (1, 1, 1)
            // into (0.75, 0.75, 1).
            float cardHeight = card.GetComponent<RectTransform>().rect.height * card.lossyScale.y;
            
            if(cardHeight > panelHeight)
            {
                float scaleCoeffByY = panelHeight / cardHeight;
                Vector3 localScale = card.localScale;
                localScale.x *= scaleCoeffByY;
                localScale.y *= scaleCoeffByY;
                _scale = localScale;
            }
            
            // Destroy is deferred to the end of the frame, so detaching first removes the probe
            // from the holder at once.
            card.SetParent(null);
            Destroy(card.gameObject);
            

        }

        private float getPosY(Transform t)
        {
            Vector3[] corners = new Vector3[4];
            t.GetComponent<RectTransform>().GetWorldCorners(corners);
            // GetWorldCorners fills the bottom-left corner first, so this is the bottom edge in
            // world space.
            return corners[0].y;
        }

        public static Vector3 GetScreenScaleCoeff()
        {
            return _scale;
        }
    }
}
