/*
 * Animated circular fill split into equal divisions. Initialize takes the image's current
 * fillAmount as the usable part of the circle and divides it by maxDivisions; SetTargetDivision
 * then fills to that share times the index, tweened with DOTween or set at once. While enabled,
 * the image fades to half alpha and back in a yoyo loop, and disabling kills its tweens. Before
 * Initialize with a positive count, both methods only log a warning.
 */
using DG.Tweening;
using game.UI.core;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui.animViews
{
    public class FillCircleView : UIController
    {
        [SerializeField] private Image _imgCircle;
        [SerializeField] private float _animTime;

        private int _maxDivisions;
        private float _anglePerDivision;
        private float _notUsedZoneAmount;
        
        /// <summary>
        /// A zero or negative maxDivisions leaves the view uninitialised.
        /// </summary>
        public bool IsInitialize => _maxDivisions > 0;

        public void Initialize(int maxDivisions, int currentDivisionIndex)
        {
            _maxDivisions = maxDivisions;
            // With a fillAmount of 0.75 and 5 divisions, each division is 0.15, and target 2 fills
            // to 0.3. Calling Initialize again after a fill change reads the changed amount.
            _notUsedZoneAmount = 1 - _imgCircle.fillAmount;
            if(CheckInitialization())
                _anglePerDivision = (1 - _notUsedZoneAmount) / maxDivisions;
            
            // Runs even when the check failed, which logs a second warning.
            SetTargetDivision(currentDivisionIndex, false);
        }
        
        public void SetTargetDivision(int target, bool withAnim = true)
        {
            if (CheckInitialization())
            {
                var targetValue = _anglePerDivision * target;
                if (withAnim)
                {
                    _imgCircle.DOFillAmount(targetValue , _animTime).SetEase(Ease.OutExpo);
                }
                else
                {
                    _imgCircle.fillAmount = targetValue;
                }
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // 1000 yoyo loops, each lasting _animTime seconds.
            _imgCircle.DOFade(0.5f, _animTime).SetLoops(1000, LoopType.Yoyo);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Passing true completes this image's active tweens before killing them.
            _imgCircle.DOKill(true);
        }

        private bool CheckInitialization()
        {
            if (!IsInitialize)
            {
                Debug.LogWarning("Need initialize _maxDivisions with no zero value");
                return false;
            }

            return true;
        }
    }
}
