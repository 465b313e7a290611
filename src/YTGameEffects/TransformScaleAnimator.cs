/*
 * Scales a Transform to _endValue after a delay. On stop it kills the Transform's tweens and sets
 * localScale directly, so an early stop still lands on the final scale. The Vector2 end value
 * turns into a Vector3 whose z is 0.
 */
using DG.Tweening;
using UnityEngine;

namespace YTGameEffects
{
    public class TransformScaleAnimator : EffectAnimatorBase
    {
        [SerializeField] private Transform _target;
        [SerializeField] private float _delay;
        [SerializeField] private Vector2 _endValue = Vector2.zero;
        [SerializeField] private float _animationTime = 0.4f;
        [SerializeField] private Ease _ease = Ease.OutExpo;

        protected override void StartAnimation()
        {
            _target.DOScale(_endValue, _animationTime)
                .SetEase(_ease)
                .SetDelay(_delay);
            ExecuteAfterTime(_animationTime + _delay, StopAnimation);
        }
        
        public override void StopAnimation()
        {
            base.StopAnimation();
            _target.DOKill();
            _target.localScale = _endValue;
        }
    }
}
