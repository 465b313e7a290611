/*
 * Counts down a battle timer and shows the remaining whole seconds in a text field. startTimer
 * records an end time from the VGSystem clock. Update recomputes the remaining time each frame and
 * stops ticking at zero. UpdateTimer rewrites the text only when the second changes. While
 * IsCritical is set, each new second also flashes the text to the ending color and back.
 */
using DG.Tweening;
using game.UI.core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui {
    public class BattleTimerView : UIController {
        private const int MILLISECONDS_IN_SECONDS = 1000;

        [SerializeField]
        private Color _colorForTimeEnding;
        [SerializeField]
        private Color _colorForTimeNormal;
        [SerializeField]
        private TextMeshProUGUI _timerField;

        private bool _isCritical;
        private int _startTime;
        private int _endTime;
        /// <summary>
        /// Starts at -1 so the first computed second, which is never negative, always differs and
        /// gets drawn.
        /// </summary>
        private int _prevSeconds = -1;
        private bool _isTicking;

        /// <summary>
        /// timeLeft is added to the VGSystem clock value, so it is in the same units, which Update
        /// divides by 1000 as milliseconds.
        /// </summary>
        public void startTimer(int timeLeft) {
            _isTicking = true;
            _startTime = com.quarevex.VGSystem.getTimer();
            _endTime = _startTime + timeLeft;
        }

        protected override void Update() {
            base.Update();
            
            if (!_isTicking) return;
            
            int currentTime = com.quarevex.VGSystem.getTimer();
            int timeLeft = _endTime - currentTime;
            // Once time runs out the display settles on 0 and Update stops recalculating.
            if(timeLeft < 0){
                timeLeft = 0;
                _isTicking = false;
            }
            // Integer division rounds down: 4999 left shows 4, and the whole last second shows 0.
            int seconds = timeLeft / MILLISECONDS_IN_SECONDS;
            UpdateTimer(seconds);
        }

        private void UpdateTimer(int seconds) {
            if (_prevSeconds == seconds) {
                return;
            }
            _prevSeconds = seconds;
            _timerField.text = seconds.ToString();
            _timerField.color = _colorForTimeNormal;
            
            if (_isCritical) {
                float halfTime = 0.3f;
                float fullTime = 0.6f;
                // The flash takes 0.3 s to reach the ending color, then 0.6 s back to normal after
                // that delay, 0.9 s in total.
                _timerField.DOColor(_colorForTimeEnding, halfTime);
                _timerField.DOColor(_colorForTimeNormal, fullTime).SetDelay(halfTime);
            }
        }

        public bool IsCritical {
            get => _isCritical;
            set => _isCritical = value;
        }
    }
}
