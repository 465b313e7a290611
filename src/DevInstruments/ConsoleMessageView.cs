/*
 * Draws one dev-console row from a ConsoleMessageModel. On each model change it copies the message
 * text, tints an image by log type and sets the selection toggle. Clicking its button raises
 * ShowClicked with the row itself, which the console uses to open the detail popup. Show and Hide
 * also switch the GameObject on and off, and that adds or removes the button listener through
 * OnEnable and OnDisable.
 */
using System;
using System.Collections.Generic;
using PrinoVel.ObserverView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using game.utils;

namespace DevInstruments
{
    public sealed class ConsoleMessageView : ObserverViewBase<ConsoleMessageModel>
    {
        public event Action<ConsoleMessageView> ShowClicked;

        [SerializeField]
        private TextMeshProUGUI _messageText;
        
        [SerializeField]
        private Image _messageTypeImage;

        [SerializeField]
        private Toggle _selectedToggle;

        [SerializeField]
        private Button _showMessageButton;

        /// <summary>
        /// Has an entry for each of Unity's five log types, so the indexer in OnModelChanged finds
        /// a colour for any message. Errors and exceptions share red.
        /// </summary>
        private readonly Dictionary<LogType, Color> _logTypeColors = new Dictionary<LogType, Color>
        {
            {LogType.Log, Color.white},
            {LogType.Error, Color.red},
            {LogType.Exception, Color.red},
            {LogType.Assert, Color.white},
            {LogType.Warning, Color.yellow},
        };
        
        public Toggle SelectedToggle => _selectedToggle;
        
        public RectTransform RectTransform { get; private set; }

        private void Awake()
        {
            // Cached so the console can move a reused row to the bottom with SetAsLastSibling.
            RectTransform = gameObject.GetComponent<RectTransform>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _showMessageButton.onClick.AddListener(OnShowMessageClicked);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            _showMessageButton.onClick.RemoveListener(OnShowMessageClicked);
        }

        protected override void OnModelChanged()
        {
            _messageText.text = Model.MessageData.Message;
            _messageTypeImage.color = _logTypeColors[Model.MessageData.LogType];
            _selectedToggle.isOn = Model.IsSelected;
        }

        private void OnShowMessageClicked()
        {
            ActionUtils.SafeRaise(ShowClicked, this);
        }

        public override void Show()
        {
            base.Show();
            gameObject.SetActive(true);
        }

        public override void Hide()
        {
            base.Hide();
            gameObject.SetActive(false);
        }
    }
}
