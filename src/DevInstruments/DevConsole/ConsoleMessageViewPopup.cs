/*
 * Detail popup for one console message. Console applies the clicked row's ConsoleMessageModel and
 * shows it. Each model change fills in the message, the log type name, and an input field holding
 * the message followed by its stack trace. Its close button hides the popup, and the listener is
 * attached only while the popup is enabled.
 */
using DevInstruments;
using DevInstruments.DevConsole;
using PrinoVel.ObserverView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DevInstruments.DevConsole
{
    public sealed class ConsoleMessageViewPopup : ObserverViewBase<ConsoleMessageModel>
    {
        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private TextMeshProUGUI _messageText;

        [SerializeField]
        private TMP_InputField _stackTraceInputField;

        [SerializeField]
        private TextMeshProUGUI _logTypeText;

        protected override void OnEnable()
        {
            base.OnEnable();
            _closeButton.onClick.AddListener(OnCloseClicked);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            _closeButton.onClick.RemoveListener(OnCloseClicked);
        }
        
        protected override void OnModelChanged()
        {
            var data = Model.MessageData;
            _messageText.text = data.Message;
            _logTypeText.text = data.LogType.ToString();
            // The message and the stack trace go into one input field, separated by a newline.
            _stackTraceInputField.text = $"{data.Message}\n{data.StackTrace}";
        }

        private void OnCloseClicked()
        {
            Hide();
        }
    }
}
