// Stand-in for TextMesh Pro's TMP_InputField: a text field whose events are real UnityEvents.
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public class SubmitEvent : UnityEvent<string>
        {
        }

        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>
        /// Raised with the text when the user has finished editing.
        /// </summary>
        public SubmitEvent onEndEdit = new SubmitEvent();

        private string _text = "";

        /// <summary>
        /// A new text raises onValueChanged.
        /// </summary>
        public string text
        {
            get { return _text; }
            set
            {
                string newText = value ?? "";
                if (newText == _text)
                    return;
                _text = newText;
                onValueChanged.Invoke(newText);
            }
        }
    }
}
