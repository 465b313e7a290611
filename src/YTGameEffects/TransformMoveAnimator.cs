/*
 * Moves and rotates a Transform to match a reference Transform's world position and Euler angles
 * after a delay. StartAnimation schedules the stop at delay plus duration. StopAnimation kills the
 * target's tweens and snaps only the position to the reference.
 */
using DG.Tweening;
using UnityEngine;

namespace YTGameEffects
{
    public class TransformMoveAnimator : EffectAnimatorBase
    {
        [SerializeField] private Transform _target;
        [SerializeField] private Transform _endValue;
        [SerializeField] private float _delay;
        [SerializeField] private float _animationTime = 0.4f;
        [SerializeField] private Ease _ease = Ease.OutExpo;

        protected override void StartAnimation()
        {
            _target.DORotate(_endValue.eulerAngles, _animationTime)
                .SetEase(_ease)
                .SetDelay(_delay);

            _target.DOMove(_endValue.position, _animationTime)
                .SetEase(_ease)
                .SetDelay(_delay);

            ExecuteAfterTime(_delay + _animationTime, StopAnimation);
        }
        
        public override void StopAnimation()
        {
            base.StopAnimation();
            _target.DOKill();
            _target.position = _endValue.position;
        }
    }
}
