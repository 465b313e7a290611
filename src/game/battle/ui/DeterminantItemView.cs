/*
 * Shows one stat as a bar that tweens to its value out of five. It can play a burst effect that
 * calls back when it ends, and start a highlight for the round's main stat.
 */
using System;
using DG.Tweening;
using game.UI.core;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    public class DeterminantItemView : UIController
    {
        private readonly int _maxValue = 5;
        private readonly float _animTime = 1f;
        /// <summary>
        /// Starts at -1 so the first changeValue always tweens, even to 0.
        /// </summary>
        private int _value = -1;
        private Action _playEffectCallback;

        [SerializeField] private Image _fill;
        [SerializeField] private ParticleSystem _battleEffect;
        [SerializeField] private ParticleSystem _mainDeterminantEffect; 

        /// <summary>
        /// For example, a value of 3 fills 0.6 of the bar.
        /// </summary>
        private float getFillAmount()
        {
            return ((float)_value) / _maxValue;
        }

        internal void changeValue(int value)
        {
            if(_value != value)
            {
                _value = value;
                _fill.DOFillAmount(getFillAmount(), _animTime);
            }
        }

        /// <summary>
        /// A new call replaces any callback still waiting on an earlier burst.
        /// </summary>
        public void PlayBattleEffect(Action callback)
        {
            _mainDeterminantEffect.Stop(true);
            _playEffectCallback = callback;
            _battleEffect.Play(true);
        }

        public void SetMainDeterminantState(bool isSelected)
        {
            if(isSelected)
            {
                _mainDeterminantEffect.Play(true);
            }
        }

        /// <summary>
        /// Polls each frame. Once the burst stops playing, the stored callback runs once and is
        /// cleared.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if(_playEffectCallback != null && !_battleEffect.isPlaying)
            {
                _playEffectCallback();
                _playEffectCallback = null;
            }
        }
    }
}
