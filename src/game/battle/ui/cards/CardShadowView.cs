/*
 * Keeps a shadow each frame at its target card's position plus an offset, with the card's local
 * scale times _scaleCoeff. SetTarget(null) hides it.
 */
using game.UI.core;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui.cards
{
    public class CardShadowView : UIController
    {
        private CardViewBase _target = null;


        [SerializeField]
        private Vector3 _offset;

        [SerializeField]
        private float _scaleCoeff;

        


        protected override void Update()
        {
            base.Update();

            if (_target != null)
            {
                transform.position = GetTargetPos();
                transform.localScale = _target.transform.localScale * _scaleCoeff;
            }
        }

        private Vector3 GetTargetPos()
        {
            return _target == null ? Vector3.zero : _target.transform.position + _offset;
        }

        public void SetTarget(CardViewBase card)
        {
            _target = card;
            gameObject.SetActive(card != null);
            // Placed at once so the shadow doesn't appear at its old spot before the next Update.
            transform.position = GetTargetPos();
        }
    }
}
