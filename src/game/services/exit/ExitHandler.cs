/*
 * Opens a localized confirmation dialog when Escape is pressed and quits the application if the
 * player accepts. tick must be called every frame to catch the key press.
 */
using I2.Loc;
using UnityEngine;
using game.UI.dialogs;

namespace game.services.exit {
    public class ExitHandler {

        /// <summary>
        /// Blocks a second dialog while one is open; the dialog's Closed event clears it.
        /// </summary>
        private bool _isExitDialogActive;

        public ExitHandler() {
        }

        public void tick() {
            if (Input.GetKeyDown(KeyCode.Escape) && !_isExitDialogActive) {
                var dialogController = Game.Instance.UIManager.OpenDialog<AcceptDialogController>();
                dialogController.Init(
                    LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_TITLE"),
                    LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_BODY"), OnExitGameAcceptCallback);
                dialogController.Closed += (UIDialogController uidc) => {
                    _isExitDialogActive = false;
                };
                _isExitDialogActive = true;
            }
        }

        /// <summary>
        /// A false answer does nothing here.
        /// </summary>
        private void OnExitGameAcceptCallback(bool isLeaveTheGame) {
            if (isLeaveTheGame) {
                Application.Quit();
            }
        }
    }
}
