/*
 * Creates dialogs from a factory, parents them under the UI canvas and keeps them in a list in
 * opening order, so going back closes the newest one first. DialogOpened subscribers receive each
 * dialog after it has been parented and listed. NavigateBack and DisposeDialogs go through each
 * dialog's own Close, while CloseDialog removes a dialog from the list and destroys its
 * GameObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using game.UI.dialogs;
using game.UI.UIComponents;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game.UI
{
    public sealed class UIManager : MonoBehaviour
    {
        public event Action<dialogs.UIDialogController> DialogOpened;

        private readonly List<dialogs.UIDialogController> _openDialogs;
        private readonly DialogsFactory _dialogsFactory;

        public UICanvas UICanvas
        {
            get { return _uiCanvas; }
        }

        [SerializeField]
        private UICanvas _uiCanvas;

        /// <summary>
        /// Unity calls this when it creates the component, so the list and the factory exist before
        /// any other method runs.
        /// </summary>
        private UIManager()
        {
            _openDialogs = new List<dialogs.UIDialogController>();
            _dialogsFactory = new DialogsFactory();
        }

        void OnDestroy()
        {
            _openDialogs.Clear();
        }

        public void NavigateBack()
        {
            if (_openDialogs.Count > 0)
            {
                // Does nothing when no dialog is open.
                _openDialogs.Last().Close();
            }
        }

        public TDialogController OpenDialog<TDialogController>()
            where TDialogController : dialogs.UIDialogController
        {
            Debug.Log("[UI] Open Dialog: " + typeof(TDialogController).Name);
            var dialogController = _dialogsFactory.GetDialogInstance<TDialogController>();
            // Passing false keeps the dialog's local layout values instead of preserving its world
            // position.
            dialogController.transform.SetParent(_uiCanvas.Transform, false);
            _openDialogs.Add(dialogController);

            if (DialogOpened != null)
            {
                DialogOpened(dialogController);
            }

            return dialogController;
        }

        public void CloseDialog(dialogs.UIDialogController dialogController)
        {
            _openDialogs.Remove(dialogController);
            Object.Destroy(dialogController.gameObject);
        }

        public void DisposeDialogs()
        {
            // A snapshot of the list is iterated, so the list can change during the loop, as it
            // does when CloseDialog removes an entry.
            foreach (var dialog in _openDialogs.ToArray())
            {
                dialog.Close();
            }
        }
    }
}
