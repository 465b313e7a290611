/*
 * Drives an Image's fill amount as target divided by max, either instantly or through a DOTween
 * fill tween with the serialized ease and duration. Initialize sets the max and snaps to the first
 * value without animation.
 */
using DG.Tweening;
using game.battle.ui.animViews;
using game.UI.core;
using UnityEngine;
using UnityEngine.UI;

namespace game.UI.common
{
    public sealed class HorizontalProgressBar : UIController, IAnimProgressBar
    {
        [SerializeField] private Image _filledImage;
        [SerializeField] private Ease _fillEase = Ease.Linear;
        [SerializeField] private float _fillAnimDuration = 1;
        private int _maxValue;

        private Tweener _fillAnimTweener;

        public bool IsInitialize { get; private set; }

        public void Initialize(int targetValue, int maxValue)
        {
            _maxValue = maxValue;
            SetTargetValue(targetValue, false);
            IsInitialize = true;
        }

        public void SetTargetValue(int target, bool withAnim = true)
        {
            // Killing the previous tween keeps two tweens from driving fillAmount at once when
            // targets arrive faster than the animation finishes.
            if (_fillAnimTweener != null)
            {
                _fillAnimTweener.Kill();
                _fillAnimTweener = null;
            }

            // Float division, so a target of 30 with a max of 120 gives 0.25; the max must already
            // have been set by Initialize.
            var value = (float) target / _maxValue;

            if (withAnim)
            {
                _fillAnimTweener = _filledImage.DOFillAmount(value, _fillAnimDuration).SetEase(_fillEase);
            }
            else
            {
                _filledImage.fillAmount = value;
            }
        }
    }

}
