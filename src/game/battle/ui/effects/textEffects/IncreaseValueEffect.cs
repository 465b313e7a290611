/*
 * Counts a text linearly from 0 to an end value over a duration, starting after a delay, driven by
 * Update. Initialize sets the target and the Idle state, and Play starts counting. When the end is
 * reached, the exact end value is written and this component is destroyed, so each instance plays
 * only once. Instances come from TextEffectController.
 */
using TMPro;
using UnityEngine;

namespace game.battle.ui.effects.textEffects
{
    public class IncreaseValueEffect : MonoBehaviour
    {
        private enum StateType
        {
            NotInitialize,
            Idle,
            Playing,
            Destroying
        }

        private StateType State { get; set; }
        
        private TextMeshProUGUI _target;
        private double _valuePerSecond;
        private float _startingTime;
        private double _endValue;
        private double _currentValue;
        private string _stringFormat;

        public void Initialize(TextMeshProUGUI target)
        {
            _target = target;
            State = StateType.Idle;
        }

        public void Play(double endValue, float durationTime, float delay, string format = "{0}")
        {
            // durationTime is the divisor here, so it must be positive. For example, end value 100
            // over 2 seconds gives 50 per second, so the text shows 50 one second after the delay.
            _valuePerSecond = endValue / durationTime;
            _startingTime = Time.timeSinceLevelLoad + delay;
            _currentValue = 0;
            _endValue = endValue;
            _stringFormat = format;

            // The text stays blank until the delay passes.
            _target.text = string.Empty;

            State = StateType.Playing;
        }

        private void UpdateTextValue(double value)
        {
            _target.text = string.Format(_stringFormat, value);
        }

        private void Update()
        {
            if (State == StateType.Playing && _startingTime < Time.timeSinceLevelLoad)
            {
                _currentValue = _valuePerSecond * (Time.timeSinceLevelLoad - _startingTime);

                // The direction follows the sign of the end value, so a negative end counts down.
                // An end value of 0 finishes on the first frame after the delay.
                bool isEnd = _endValue > 0 ? _currentValue >= _endValue : _currentValue <= _endValue;
                if (isEnd)
                {
                    // Writing the end value instead of the computed one hides any overshoot from
                    // the last frame.
                    UpdateTextValue(_endValue);
                    Terminate();
                }
                else
                {
                    UpdateTextValue(_currentValue);
                }
            }
        }

        private void Terminate()
        {
            State = StateType.Destroying;
            _target = null;
            // Only this component is destroyed, not the GameObject it sits on.
            Destroy(this);
        }
    }
}
