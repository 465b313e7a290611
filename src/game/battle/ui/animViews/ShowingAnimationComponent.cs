using DG.Tweening;
using game.UI.core;
using UnityEngine;

namespace game.battle.ui.animViews
{
    /// <summary>
    /// Grows its object from nothing to full size each time it is shown, unless SetImmediately was
    /// called before, which shows it at full size once.
    /// </summary>
    public class ShowingAnimationComponent : UIController
    {
        [SerializeField] private float _animTime = 0.3f;

        private bool _showImmediately;

        protected override void OnEnable()
        {
            base.OnEnable();
            transform.DOKill();
            if (_showImmediately)
            {
                _showImmediately = false;
                transform.localScale = Vector3.one;
                return;
            }
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, _animTime).SetEase(Ease.OutBack);
        }

        public void SetImmediately()
        {
            _showImmediately = true;
        }
    }
}
