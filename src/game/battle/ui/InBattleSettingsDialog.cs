/*
 * Runs the in-battle settings dialog with three buttons: concede, options and close. Concede opens
 * a confirmation dialog, and only on acceptance does it close this dialog and ask the navigator to
 * concede, so init must have supplied a navigator by then. Options records an analytics event and
 * opens the options dialog. Close simply closes the dialog.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace game.battle.ui
{
    using game.UI.dialogs;

    public class InBattleSettingsDialog: UIDialogController
    {

        [SerializeField] private Button _concedeButton;
        [SerializeField] private Button _soundOptionsButton;
        [SerializeField] private Button _closeButton;

        private BattleNavigator _navigator;

        protected override void Start()
        {
            base.Start();
            // Listeners are added in Start, after the base setup has run.
            setupButtons();
        }

        public void init(BattleNavigator navigator)
        {
            _navigator = navigator;
        }

        private void setupButtons()
        {
            UIUtil.AddListener(_concedeButton, () =>
            {
                onConcedeButtonClick();
            });

            UIUtil.AddListener(_soundOptionsButton, () =>
            {
                onOptionsButtonClick();
            });

            UIUtil.AddListener(_closeButton, () =>
            {
                onCloseButtonClick();
            });
        }

        public void onConcedeButtonClick()
        {
            // The title and body come from localization keys. The callback receives whether the
            // player accepted.
            AcceptDialogController dialog = Game.Instance.UIManager.OpenDialog<AcceptDialogController>();
            dialog.Init(
                LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_TITLE"),
                LocalizationManager.GetTranslation("Misc/ACCEPT_LEAVE_BODY"),
                OnConcedeAcceptCallback);
        }

        private void OnConcedeAcceptCallback(bool isConcedeAccepted)
        {
            if (isConcedeAccepted)
            {
                // The dialog closes before the concede is performed. If the player declines, this
                // dialog stays open.
                Close();
                _navigator.performConcede();
            }
        }

        public void onCloseButtonClick()
        {
            Close();
        }

        public void onOptionsButtonClick()
        {
            // The tracking call comes before the options dialog opens.
            RENVARELAnalyticsTracker.Instance.OpenSettingsTracker("open");
            Game.Instance.UIManager.OpenDialog<OptionsDialogController>();
        }
    }
}
