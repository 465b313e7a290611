/*
 * Shows this fader and its tooltip objects while the info button is held and hides them on
 * release. Init must be called before any press, because it adds an EventTrigger to the button and
 * wires PointerDown and PointerUp entries to the two handlers. OnDestroy removes those listeners
 * again. The battle navigator's idle state decides whether a press shows anything.
 */
using System.Collections.Generic;
using game.battle;
using game.UI.tooltip;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.tutorial {
    public class InfoFaderController : MonoBehaviour {
        [SerializeField] private Button _info;
        [SerializeField] private BattleNavigator _navigator;
        [SerializeField] private List<TooltipController> _controllers;

        /// <summary>
        /// Set in Init and read in OnDestroy to remove the listeners.
        /// </summary>
        private EventTrigger _buttonEventTrigger;

        public void Init() {
            InitInfoButton();
        }

        private void OnDestroy() {
            foreach (var t in _buttonEventTrigger.triggers) {
                t.callback.RemoveAllListeners();
            }
        }

        private void InitInfoButton() {
            _buttonEventTrigger = _info.gameObject.AddComponent<EventTrigger>();

            var pointerDownEntry = new EventTrigger.Entry() {eventID = EventTriggerType.PointerDown};
            pointerDownEntry.callback.AddListener((e) => {
                OnInfoButtonPointerDown();
            });

            var pointerUpEntry = new EventTrigger.Entry() {eventID = EventTriggerType.PointerUp};
            pointerUpEntry.callback.AddListener((e) => {
                OnInfoButtonPointerUp();
            });

            _buttonEventTrigger.triggers.Add(pointerDownEntry);
            _buttonEventTrigger.triggers.Add(pointerUpEntry);
        }

        private void OnInfoButtonPointerDown() {
            // Only a press in the idle state shows them; a release also hides them once shown.
            if (_navigator.IsIdleState()) {
                gameObject.SetActive(true);
                foreach (var control in _controllers) {
                    // Each tooltip's running coroutines are stopped before it is made active.
                    control.StopAllCoroutines();
                    control.gameObject.SetActive(true);
                }
            }
        }

        private void OnInfoButtonPointerUp() {
            // Hides when the navigator is idle or when the fader is shown, so a press that showed
            // it is undone even if the state changed while the button was held.
            if (_navigator.IsIdleState() || gameObject.activeSelf) {
                gameObject.SetActive(false);
                foreach (var control in _controllers) {
                    control.gameObject.SetActive(false);
                }
            }
        }
    }
}
