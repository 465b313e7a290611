/*
 * Collects every Unity log message into an unbounded history and shows them as rows in a scroll
 * view while its panel is open. Rows are pooled: at most _maxMessagesCount views are created, and
 * after that the oldest row is reused for each new message. A TouchConsoleInputHandler, polled in
 * Update, toggles the panel. Opening repaints the newest messages from the history, and error or
 * exception logs open the panel automatically when _openOnError is set. Clicking a row passes its
 * model to the detail popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DevInstruments.DevConsole
{
    public sealed class Console : MonoBehaviour
    {
        private IConsoleInputHandler _inputHandler;
        /// <summary>
        /// Full history since start or since the last clear; the rows only ever show its tail.
        /// </summary>
        private readonly List<LogMessageData> _loggedMessages = new List<LogMessageData>();

        [SerializeField]
        private GameObject _consoleRoot;

        [SerializeField]
        private RectTransform _messagesParentTransform;

        [SerializeField]
        private ConsoleMessageView _messagePrefab;

        [SerializeField]
        private ScrollRect _consoleScrollRect;

        [SerializeField]
        private ToggleGroup _messagesToggleGroup;

        [SerializeField]
        private Button _clearConsoleButton;

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private TextMeshProUGUI _versionText;

        [SerializeField]
        private Button _btnShowProfiler;

        [SerializeField]
        private Profiler.DevProfilerPanel _devProfilerPanel;

        [SerializeField]
        private ConsoleMessageViewPopup _consoleMessagePopup;
        
        [SerializeField]
        private int _maxMessagesCount = 30;

        [SerializeField] 
        private bool _openOnError;
        
        [Header("Log Console")]
        private readonly List<ConsoleMessageView> _messageItems = new List<ConsoleMessageView>();

        private bool IsShow => _consoleRoot.activeInHierarchy;

        private void Awake()
        {
            SetInputHandler();
        }

        private void OnEnable()
        {
            Application.logMessageReceived += OnLogMessageReceived;
            _closeButton.onClick.AddListener(OnCloseClicked);
            _clearConsoleButton.onClick.AddListener(OnClearConsoleClicked);
            _btnShowProfiler.onClick.AddListener(ShowProfilerPanel);
        }

        private void OnDisable()
        {
            Application.logMessageReceived -= OnLogMessageReceived;
            _closeButton.onClick.RemoveListener(OnCloseClicked);
            _clearConsoleButton.onClick.RemoveListener(OnClearConsoleClicked);
            _btnShowProfiler.onClick.RemoveListener(ShowProfilerPanel);
        }

        private void Update()
        {
            _inputHandler?.Update();
        }

        private void OnDestroy()
        {
            // Pairs with the subscription made in Awake.
            _inputHandler.OpenConsole -= OnOpenConsole;
        }

        private void Show()
        {
            _consoleRoot.SetActive(true);
            // Rows are refilled from the history on each open, because Hide only hides them.
            PrintLastLoggedMessages();
            _versionText.text = "no version";
        }

        private void Hide()
        {
            _consoleRoot.SetActive(false);
            foreach (var message in _messageItems)
            {
                message.Hide();
            }
        }

        private void OnLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            var messageData = new LogMessageData(condition, stackTrace, type);
            _loggedMessages.Add(messageData);
            // Every message is stored whether or not the panel is open. It is drawn now only if
            // the panel is open; otherwise Show draws it later.
            if (IsShow)
            {
                PrintMessage(messageData);
            }

            var shouldOpenOnLog = (type == LogType.Error || type == LogType.Exception);
            
            // Show repaints from the history, which already holds this message, so the message is
            // not drawn twice.
            if (!IsShow && _openOnError && shouldOpenOnLog)
            {
                Show();
            }
        }

        private void ShowProfilerPanel()
        {
            _devProfilerPanel.Show();
        }


        private void PrintMessage(LogMessageData data)
        {
            var messageView = GetMessageView();
            messageView.Model.MessageData = data;
            messageView.Model.SetChanges();
            // A reused row would otherwise keep its old place near the top. Moving it last keeps
            // rows in log order.
            messageView.RectTransform.SetAsLastSibling();
            messageView.Show();
            
            StartCoroutine(SetScrollRectInTheEndNextFrame());
        }

        private ConsoleMessageView CreateMessageInstance()
        {
            var messageView = Instantiate(_messagePrefab, _messagesParentTransform);
            // Sharing one toggle group lets only one row's toggle be on at a time.
            messageView.SelectedToggle.group = _messagesToggleGroup;
            messageView.gameObject.SetActive(true);
            // Each row gets its own model, which PrintMessage refills when the row is reused.
            messageView.ApplyModel(new ConsoleMessageModel());
            messageView.ShowClicked += OnConsoleMessageShowClicked;
            return messageView;
        }

        private ConsoleMessageView GetMessageView()
        {
            ConsoleMessageView messageView;
            if (_messageItems.Count < _maxMessagesCount)
            {
                messageView = CreateMessageInstance();
                _messageItems.Add(messageView);
            }
            else
            {
                // At the cap, for example 30 rows, the 31st message takes the first (oldest) row
                // and moves it to the end of the list.
                messageView = _messageItems.First();
                _messageItems.Remove(messageView);
                _messageItems.Add(messageView);
            }

            return messageView;
        }
        
        private void PrintLastLoggedMessages()
        {
            var logsCount = _loggedMessages.Count;
            int numLogsToPrint;
            int firstLogIndex;
            // Example: 45 logged messages with a cap of 30 print entries 15 to 44, while 12
            // messages print entries 0 to 11.
            if (logsCount > _maxMessagesCount)
            {
                numLogsToPrint = _maxMessagesCount;
                firstLogIndex = logsCount - _maxMessagesCount;
            }
            else
            {
                numLogsToPrint = logsCount;
                firstLogIndex = 0;
            }

            for (int i = 0; i < numLogsToPrint; i++)
            {
                PrintMessage(_loggedMessages[firstLogIndex + i]);
            }
        }

        private void OnConsoleMessageShowClicked(ConsoleMessageView messageView)
        {
            _consoleMessagePopup.ApplyModel(messageView.Model);
            _consoleMessagePopup.Show();
        }

        private void OnClearConsoleClicked()
        {
            // The views stay in the pool, hidden, and later messages reuse them.
            _loggedMessages.Clear();
            foreach (var message in _messageItems)
            {
                message.Hide();
            }
        }
        
        private void OnCloseClicked()
        {
            Hide();
        }
        
        private void SetInputHandler()
        {
            // The touch handler is the one wired here, and Update polls it.
            _inputHandler = new TouchConsoleInputHandler();
            _inputHandler.OpenConsole += OnOpenConsole;
        }

        private void OnOpenConsole()
        {
            // The same trigger both opens and closes the panel.
            if (IsShow)
            {
                Hide();
            }
            else
            {
                Show();
            }  
        }

        private IEnumerator SetScrollRectInTheEndNextFrame()
        {
            // Waits for the end of the frame so the layout already includes the new row before the
            // scroll position is set.
            yield return new WaitForEndOfFrame();
            // Vector2.right is (1, 0). A vertical normalized position of 0 is the bottom, where
            // the newest row sits.
            _consoleScrollRect.normalizedPosition = Vector2.right;
        }
    }
}
