/*
 * Watches for player inactivity while activated. Each tick refreshes the timestamp while any key
 * is held. After 120000 timer units without input, it deactivates itself and opens the reconnect
 * dialog.
 */
using com.quarevex;
using UnityEngine;
using game.battle;
using game.battle.events.serverEvents.battleEnd;
using game.ui.dialogs;

namespace game.services.reconnection {
    public class Reconnection {
        private const int CHECK_DISCONNECT_TIME = 120000;

        private int _lastUpdateTime;
        private bool _activated;
        
        public Reconnection() {}

        public void tick() {
            if (_activated) {
                if (Input.anyKey) {
                    _lastUpdateTime = VGSystem.getTimer();
                }

                // Deactivate runs first so the dialog opens only once; Activate must be called
                // again to resume the check.
                if ((VGSystem.getTimer() - _lastUpdateTime > CHECK_DISCONNECT_TIME)) {
                    Deactivate();
                    Game.Instance.UIManager.OpenDialog<ReconnectDialogController>();
                }
            }
        }

        public void Activate() {
            // Resetting the timestamp keeps an old value from opening the dialog right after
            // activation.
            _lastUpdateTime = VGSystem.getTimer();
            _activated = true;
        }

        public void Deactivate() {
            _lastUpdateTime = VGSystem.getTimer();
            _activated = false;
        }
    }
}
