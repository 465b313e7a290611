// Stand-in for UnityEngine.UI's controls: Selectable, Button, Toggle and ToggleGroup, Slider and
// Dropdown. Their events are real UnityEvents; a click comes as a pointer click.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>
        /// Whether a click reaches the control: active, enabled and interactable.
        /// </summary>
        internal bool CanBeUsed
        {
            // Only active, enabled and interactable are checked, while Unity's Selectable also
            // refuses interaction when an enclosing CanvasGroup is not interactable.
            get { return isActiveAndEnabled && interactable; }
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so a click of any pointer button presses, while Unity's Button
            // reacts only to the left button.
            if (CanBeUsed)
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool _isOn;
        private ToggleGroup _group;

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group = value;
                if (value != null && _isOn)
                    value.NotifyToggleOn(this);
            }
        }

        /// <summary>
        /// Setting a new value raises onValueChanged. In a group, turning on turns the others off,
        /// and the one that is on stays on unless the group allows none.
        /// </summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (!value && _group != null && !_group.allowSwitchOff && !_group.AnyOtherOn(this))
                    value = true;
                if (_isOn == value)
                    return;
                _isOn = value;
                if (value && _group != null)
                    _group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // As in Button, any pointer button toggles here, while Unity's Toggle reacts only to
            // the left one.
            if (CanBeUsed)
                isOn = !isOn;
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;

        /// <summary>
        /// The live toggles whose group is this one.
        /// </summary>
        private List<Toggle> Toggles()
        {
            var toggles = new List<Toggle>();
            foreach (var gameObject in GameObject.all)
                foreach (var toggle in gameObject.GetComponents<Toggle>())
                    if (toggle.group == this)
                        toggles.Add(toggle);
            return toggles;
        }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (var other in Toggles())
                if (other != toggle)
                    other.isOn = false;
        }

        internal bool AnyOtherOn(Toggle toggle)
        {
            return Toggles().Exists(t => t != toggle && t.isOn);
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();
        private float _minValue;
        private float _maxValue = 1f;
        private float _value;

        public float minValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                this.value = _value;
            }
        }

        public float maxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                this.value = _value;
            }
        }

        /// <summary>
        /// Kept within minValue..maxValue; a new value raises onValueChanged.
        /// </summary>
        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Mathf.Clamp(value, _minValue, _maxValue);
                if (clamped == _value)
                    return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        private int _value;

        /// <summary>
        /// The chosen option's index, kept within the options; a new value raises onValueChanged.
        /// </summary>
        public int value
        {
            get { return _value; }
            set
            {
                if (options.Count == 0)
                    return;
                int clamped = Mathf.Clamp(value, 0, options.Count - 1);
                if (clamped == _value)
                    return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            _value = 0;
        }

        public void AddOptions(List<string> texts)
        {
            foreach (var text in texts)
                options.Add(new OptionData(text));
        }
    }
}
