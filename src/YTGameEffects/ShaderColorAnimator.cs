/*
 * Tweens one color property of a material from _startColor to _endValue after a delay, then stops
 * the effect and calls DOKill on the material. The stop is scheduled twice. StartAnimation
 * schedules it at _delay + _animTime, and StartAnimations schedules it again _animTime after it
 * runs, so both come due at the same moment.
 */
using DG.Tweening;
using UnityEngine;
using YTGame_Effects.Scripts.Effects.Utils;

namespace YTGameEffects
{
    public class ShaderColorAnimator : EffectAnimatorBase
    {
        [SerializeField] private Material _material;
        [SerializeField] private string _property;
        [SerializeField] private Color _startColor;
        [SerializeField] private Color _endValue;
        [SerializeField] private float _animTime;
        [SerializeField] private float _delay;
        [SerializeField] private Ease _easeType;
        
        protected override void StartAnimation()
        {
            _material.DOKill(_material);
            ExecuteAfterTime(_delay, StartAnimations);
            ExecuteAfterTime(_delay + _animTime, StopAnimation);
        }
        
        public override void StopAnimation()
        {
            base.StopAnimation();
            _material.DOKill(_material);
        }
        
        private void StartAnimations()
        {
            // The tween's getter reads the current color as its start, so the start color must be
            // written before the tween is built.
            _material.SetColor(_property, _startColor);
            ExecuteAfterTime(_animTime, StopAnimation);
            _material.AnimChangeColorValue(_endValue, _property, _animTime, 0, _easeType);
        }
    }
}
