/*
 * Moves a marker onto a card's centre and fades it in or out over 0.5 s, killing any running fade
 * so the newest state wins.
 */
using game.battle.ui.cards;
using game.UI.core;

using DG.Tweening;

using UnityEngine;

namespace game.battle.ui.dropCards
{
    public class CardDropSignView : UIController
    {
        [SerializeField] private CanvasGroup _canvasGroup; 

        public void ChangeMarkState(CardViewBase card, bool isMarked)
        {
            transform.SetParent(card.transform, false);
            transform.localPosition = Vector3.zero;

            var alpha = isMarked ? 1 : 0;
            _canvasGroup.DOKill();
            _canvasGroup.DOFade(alpha, 0.5f);
        }
    }
}
