/*
 * Shows live frame rate and managed memory: Update rewrites the text each frame while the object
 * is active, and the close button, hooked only while enabled, deactivates the object through Hide.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DevInstruments.Profiler
{
    /// <summary>
    /// Developer panel showing the frame rate and the managed memory in use, refreshed every frame
    /// while it is shown.
    /// </summary>
    public sealed class DevProfilerPanel : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _statsText;

        [SerializeField]
        private Button _closeButton;

        private void OnEnable()
        {
            // Hide deactivates this object, which runs OnDisable and unhooks the listener, so each
            // enable adds it exactly once.
            _closeButton.onClick.AddListener(Hide);
        }

        private void OnDisable()
        {
            _closeButton.onClick.RemoveListener(Hide);
        }

        private void Update()
        {
            float frameTime = Time.unscaledDeltaTime;
            // A zero delta shows 0 instead of dividing by zero; a 0.02 s frame shows 50.
            int fps = frameTime > 0f ? Mathf.RoundToInt(1f / frameTime) : 0;
            // Integer division truncates, so 3.9 MB shows as 3.
            long memoryMb = GC.GetTotalMemory(false) / (1024 * 1024);
            _statsText.text = string.Format("FPS {0}\nMemory {1} MB", fps, memoryMb);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
