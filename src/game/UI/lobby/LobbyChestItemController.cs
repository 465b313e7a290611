/*
 * Shows one chest slot in the lobby, which is in one of four states: empty, locked, unlocking with
 * a countdown, or opened. The state is chosen from the chest in the observed LobbyChestItemModel.
 * ApplyModel stores the model and redraws, and OnObjectChanged redraws when the model notifies.
 * While a chest is unlocking, a single coroutine, tracked by timeTickCoroutine, refreshes the
 * countdown once per second and redraws once the chest reports unlocked, which ends its loop.
 * OnDisable stops that coroutine and clears its handle, and OnEnable redraws so that an unlocking
 * chest gets a fresh one. Clicks are raised as Clicked carrying this controller.
 */
using game.chest;
using game.UI.core;
using game.utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using core.common.observer;
using game.UI.tooltip;

namespace game.UI.lobby
{
    public sealed class LobbyChestItemController : core.UIController, global::core.common.observer.IObserver<LobbyChestItemModel>
    {
        /// <summary>
        /// Used by ShowTooltip for how long the tooltip stays up.
        /// </summary>
        private const float TOOLTIP_SHOWING_DURATION_SEC = 2f;

        public event Action<LobbyChestItemController> Clicked;

        public LobbyChestItemModel Model { get; private set; }

        [SerializeField]
        private Button _clickButton;

        [Header("Open State")]
        [SerializeField]
        private GameObject _openChestState;

        [Header("Time Locked State")]
        [SerializeField]
        private GameObject _waitingUnlockChestState;

        [SerializeField]
        private TextMeshProUGUI _remainingTimeText;

        [Header("Locked State")]
        [SerializeField]
        private GameObject _lockedChestState;

        [Header("Empty Chest State")]
        [SerializeField]
        private GameObject _emptyChestState;

        [SerializeField]
        private TooltipController _tooltip;

        /// <summary>
        /// Null whenever no countdown loop is running; OnUnlockingConfirmed only starts a loop when
        /// it is null.
        /// </summary>
        private Coroutine timeTickCoroutine;

        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtil.AddListener(_clickButton, OnChestClicked);
            // Restarts the countdown that OnDisable stopped.
            if (Model != null)
                UpdateUI();
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            UIUtil.RemoveListener(_clickButton, OnChestClicked);
            // Disabling the object stops the tick coroutine; the handle is cleared so it can start again.
            if (timeTickCoroutine != null)
                StopCoroutine(timeTickCoroutine);
            timeTickCoroutine = null;
        }

        public void OnObjectChanged()
        {
            UpdateUI();
        }

        public void ShowEmptySlot()
        {
            // Writes to the shared model, so IsEmpty becomes true for anything else reading this
            // model.
            Model.ChestInfo = null;
            UpdateUI();
        }

        /// <summary>
        /// Shows the waiting state and the countdown once without starting the tick loop; the model
        /// must hold a chest, because the text reads ChestInfo.
        /// </summary>
        public void SetOpening()
        {
            SetActiveState(ChestProgressState.WaitingUnlock);
            UpdateRemainingTimeText();
        }

        public void OnUnlockingConfirmed()
        {
            // When a loop is already running, this call does nothing, not even resetting the
            // state.
            if (timeTickCoroutine == null)
            {
                SetActiveState(ChestProgressState.WaitingUnlock);
                timeTickCoroutine = StartCoroutine(TickUnlockTime());
            }
        }

        public void ApplyModel(LobbyChestItemModel model)
        {
            Model = model;
            UpdateUI();
        }

        private void UpdateUI()
        {
            // The null check comes first so the later checks can call into ChestInfo; unlocked is
            // tested before unlocking.
            if (Model.ChestInfo == null)
            {
                SetActiveState(ChestProgressState.Empty);
            }
            else if (Model.ChestInfo.isUnlocked())
            {
                SetActiveState(ChestProgressState.Opened);
            }
            else if (Model.ChestInfo.isUnlocking())
            {
                OnUnlockingConfirmed();
            }
            else
            {
                SetActiveState(ChestProgressState.Locked);
            }
        }

        private IEnumerator TickUnlockTime()
        {
            // The loop runs only while the waiting-state object is active, so any UpdateUI that
            // switches the state ends it after the current one-second wait.
            while (_waitingUnlockChestState.activeSelf)
            {
                if (!Model.IsEmpty)
                {
                    UpdateRemainingTimeText();

                    if (Model.ChestInfo.isUnlocked())
                    {
                        // Switches to the opened state, which deactivates the waiting object and
                        // ends the loop on its next check.
                        UpdateUI();
                    }
                }

                // WaitForSeconds uses scaled game time, so the countdown text refreshes about once
                // per second.
                yield return new WaitForSeconds(1f);
            }

            // Reset so OnUnlockingConfirmed can start a fresh coroutine on the next unlock.
            timeTickCoroutine = null;
        }

        private void SetActiveState(ChestProgressState state)
        {
            // Exactly one of the four state objects is left active for any state passed in.
            _openChestState.SetActive(state == ChestProgressState.Opened);
            _waitingUnlockChestState.SetActive(state == ChestProgressState.WaitingUnlock);
            _lockedChestState.SetActive(state == ChestProgressState.Locked);
            _emptyChestState.SetActive(state == ChestProgressState.Empty);
        }

        private void OnChestClicked()
        {
            ActionUtils.SafeRaise(Clicked, this);
        }

        private void UpdateRemainingTimeText()
        {
            _remainingTimeText.text = GetUnlockingTimeString(Model.ChestInfo.getTimeToUnlock());
        }

        public void ShowTooltip()
        {
            _tooltip.Show(TOOLTIP_SHOWING_DURATION_SEC);
        }

        public void HideTooltip()
        {
            _tooltip.Hide();
        }

        /// <summary>
        /// Hours and minutes appear only when needed, so 1h5m9s gives "01:05:09", 5m9s gives
        /// "05:09" and 9s gives "09". Minutes are kept when the hours are nonzero, so 1h0m3s gives
        /// "01:00:03". TimeSpan.Hours excludes whole days, so 25 hours shows as "01:00:00".
        /// </summary>
        private string GetUnlockingTimeString(TimeSpan waitingTime)
        {
            string timeValues = string.Empty;
            if (waitingTime.Hours > 0)
            {
                timeValues += string.Format("{0:D2}:", waitingTime.Hours);
            }

            if (waitingTime.Minutes > 0 || waitingTime.Hours > 0)
            {
                timeValues += string.Format("{0:D2}:", waitingTime.Minutes);
            }

            timeValues += string.Format("{0:D2}", waitingTime.Seconds);
            return timeValues;
        }
    }
}
