/*
 * Shows a value as a row of parts, each lit while the value exceeds its index, with a number,
 * sub-parts and a FillCircleView kept in step. SetTargetValue either recolors at once or animates.
 * Parts that change flash a gain or loss color, then fade to their final color. The number's
 * background flashes too, and a drop plays a damage particle with a fading "-n" label. Initialize
 * must run first: it sets the starting value and captures the background color the flash returns
 * to.
 */
using System.Collections.Generic;
using DG.Tweening;
using game.battle.ui.viewSettings;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using game.UI.core;

namespace game.battle.ui.animViews {
    public class ProgressBarFillingByParts : UIController, IAnimProgressBar {
        [SerializeField]
        private List<Graphic> _lstParts;

        [SerializeField]
        private List<Graphic> _lstSubParts;

        [SerializeField]
        private PlayerHpBarSettings _settings;


        [SerializeField]
        private TextMeshProUGUI _txtValue;

        [SerializeField]
        private FillCircleView _circleView;

        [SerializeField]
        private Graphic _backgroundForTxt;

        [SerializeField]
        private ParticleSystem _damageParticle;

        [SerializeField]
        private TextMeshProUGUI _damageTxt;

        /// <summary>
        /// -1 means not initialized, and any value of 0 or above passes the equality check on first
        /// use.
        /// </summary>
        private int _currentValue = -1;

        private Color _clrBackgroundTxt;
        

        public bool IsInitialize {
            get { return _currentValue >= 0; }
        }
        
        public void Initialize(int currentValue, int maxValue) {
            _damageTxt.enabled = false;
            _circleView.Initialize(_lstParts.Count, currentValue);
            SetTargetValue(currentValue, false);
            // Captured after the instant update, which never touches the background, so this is
            // the background's color before any flash.
            _clrBackgroundTxt = _backgroundForTxt.color;
           
        }

        public void SetTargetValue(int target, bool withAnim = true) {
            if (target == _currentValue) {
                return;
            }

            if (!withAnim) {
                _currentValue = target;
                UpdateColorsWithoutAnimation();
                UpdateTextWithoutAnimation();
            }
            else {
                // Both animations compare against the old _currentValue, so it is updated only
                // after they are started.
                StartFillingAnim(target);
                StartAnimChangingText(target);
                _currentValue = target;
            }
            _circleView.SetTargetDivision(_currentValue, withAnim);
            // Sub-parts are always recolored at once, even when the main parts animate.
            UpdateSubPartsColors();
        }

        private void UpdateSubPartsColors() {
            for (var i = 0; i < _lstSubParts.Count; i++) {
                _lstSubParts[i].color = GetCircleSubPartColor(i, _currentValue);
            }
        }

        /// <summary>
        /// Обновление текста без анимации
        /// </summary>
        private void UpdateTextWithoutAnimation() {
            _txtValue.text = _currentValue.ToString();
        }
        

        private void StartFillingAnim(int target) {
            for (var i = 0; i < _lstParts.Count; i++) {
                Color clrFrom;
                
                // Parts between the old and new value change: 3 to 5 flashes indices 3 and 4 in
                // the increase color, and 5 to 3 flashes the same indices in the reduction color.
                // Unchanged parts are skipped.
                if (i > _currentValue - 1 && i < target) {
                    clrFrom = _settings.ClrOfIncrease;
                }
                else if (i < _currentValue && i >= target) {
                    clrFrom = _settings.ClrOfReduction;
                }
                else {
                    continue;
                }

                _lstParts[i].DOColor(clrFrom, _settings.FlashAnimTime)
                    .SetEase(Ease.OutBack);
                Color toColor = GetCirclePartColor(i, target);
                // The fade to the final color starts after the flash time, so the two tweens on a
                // part run one after the other.
                _lstParts[i].DOColor(toColor,_settings.AnimColorFadeTime)
                    .SetDelay(_settings.FlashAnimTime)
                    .SetEase(Ease.OutExpo);}
        }

        private void StartAnimChangingText(int target) {
            _txtValue.text = target.ToString();

            // Stops an earlier flash so two quick changes don't leave tweens fighting over the
            // background color.
            _backgroundForTxt.DOKill();
            Color clrColorBack = _currentValue > target ? _settings.ClrOfTxtDecreasing : _settings.ClrOfTxtIncreasing;
            // The flash out and the return each take half of AnimColorFadeTime.
            var halfTime = _settings.AnimColorFadeTime / 2f;
            _backgroundForTxt.DOColor(clrColorBack, halfTime);
            _backgroundForTxt.DOColor(_clrBackgroundTxt, halfTime).SetDelay(halfTime);
            if (target < _currentValue) {
                PlayDamageEffect(_currentValue - target);
            }
        }

        #region Dammage fx

        private void PlayDamageEffect(int damage) {
            // An earlier hit's fades are stopped, so they cannot hide this one's number early.
            _damageTxt.DOKill();
            _damageTxt.enabled = true;
            _damageParticle.Play();
            _damageTxt.text = $"-{damage}";
            var tmpColor = _damageTxt.color;
            tmpColor.a = 0;
            _damageTxt.color = tmpColor;
            // With fade time T, the label fades in over T, holds for T and fades out over T, then
            // it is hidden: 3T in all.
            _damageTxt.DOFade(1, _settings.AnimColorFadeTime).OnComplete(() => {
                _damageTxt.DOFade(0, _settings.AnimColorFadeTime).SetDelay(_settings.AnimColorFadeTime)
                    .OnComplete(() => {
                        _damageTxt.enabled = false;
                    });
            });
        }

        #endregion
        /// <summary>
        /// Обновление цвета кубиков сразу без анимации
        /// </summary>
        private void UpdateColorsWithoutAnimation() {
            for (var i = 0; i < _lstParts.Count; i++) {
                _lstParts[i].color = GetCirclePartColor(i, _currentValue);
            }
        }

        private Color GetCirclePartColor(int index, int targetValue) {
            // A value of 3 lights indices 0, 1 and 2.
            return targetValue > index ? _settings.ActiveColor : _settings.NotActiveColor;
        }
        
        private Color GetCircleSubPartColor(int index, int targetValue) {
            return targetValue > index ? _settings.ClrOfActiveSubPart : _settings.ClrOfNotActiveSubPart;
        }
    }
}
