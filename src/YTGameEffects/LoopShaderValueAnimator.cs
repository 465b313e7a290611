/*
 * Runs a looping yoyo tween of one float shader property after a delay, then ends the effect once
 * the loops' total time has passed. StartAnimation checks that the material has the property and
 * does nothing if it does not. StopAnimation calls the base stop and then DOKill on the material.
 */
using DG.Tweening;
using UnityEngine;
using YTGame_Effects.Scripts.Effects.Utils;

namespace YTGameEffects
{
    public class LoopShaderValueAnimator : EffectAnimatorBase
    {
        [SerializeField] private Material _material;
        [SerializeField] private string _property;
        [SerializeField] private float _from;
        [SerializeField] private float _to;
        [SerializeField] private float _delay;
        [SerializeField] private float _animTime;
        [SerializeField] private Ease _easeType;
        [SerializeField] private int _loopCount;

        protected override void StartAnimation()
        {
            if (!_material.CheckCorrectProperty(_property))
            {
                return;
            }

            ExecuteAfterTime(_delay, StartLoopChangingValue);
        }
        
        public override void StopAnimation()
        {
            base.StopAnimation();
            _material.DOKill(_material);
        }

        private void StartLoopChangingValue()
        {
            // The tween's getter reads the property's current value as its start, so resetting to
            // _from makes every run begin at the same value.
            _material.SetFloat(_property, _from);
            var tween = _material.AnimChangeFloatValue(_to, _property, _animTime, delay: 0, _easeType);
            tween.SetLoops(_loopCount, LoopType.Yoyo);
            // With _animTime 0.5 and _loopCount 4, the stop is scheduled 2 seconds after looping
            // starts.
            ExecuteAfterTime(_animTime * _loopCount, StopAnimation);
        }
    }
}
