/*
 * Maps dialog controller types to prefab names and builds dialog instances on demand. The
 * constructor fills a fixed type-to-name table. GetDialogInstance looks up the requested
 * controller type, loads that prefab from the "dialogs" bundle through the game's asset bundle
 * manager, clones it, and returns the controller component found on the clone. A type missing from
 * the table logs an error and yields null, so each new dialog must be added to the table before
 * any caller requests it.
 */
using System;
using System.Collections.Generic;
using game.UI.dialogs;
using UnityEngine;
using game.battle.ui;
using game.ui.lobby;
using game.ui.dialogs;
using game.ui.policy;

namespace game.UI
{
    public sealed class DialogsFactory
    {
        private const string ROOT_PATH_TO_PREFABS = "Assets/Prefabs/UI/Dialogs/{0}.prefab";
        /// <summary>
        /// Keyed by the exact controller type. A lookup never matches a base or derived type, so a
        /// subclass of a bound controller is not found.
        /// </summary>
        private readonly Dictionary<Type, String> _bindedDialogPrefabs;

        public DialogsFactory()
        {
            _bindedDialogPrefabs = new Dictionary<Type, String>
            {
                {typeof (game.UI.dialogs.InfoDialogController), "InfoDialog"},
                {typeof (game.UI.dialogs.OptionsDialogController), "OptionsDialog"},
                {typeof (ErrorDialogController), "ErrorDialog"},
                {typeof (OpponentSearchDialogController), "OpponentSearchDialog"},
                {typeof (game.UI.dialogs.OpenCardPackDialogController), "OpenCardPackDialog"},
                {typeof (InBattleSettingsDialog), "InBattleSettingsDialog"},
                {typeof (game.UI.dialogs.MergeFragmentsDialogController), "MergeFragmentsDialog"},
                {typeof (game.UI.dialogs.OpenNowChestDialogController), "OpenNowChestDialog"},
                {typeof (game.UI.dialogs.UnlockChestDialogController), "UnlockChestDialog"},
                {typeof (game.UI.dialogs.OpenChestDialogController), "OpenChestDialog"},
                {typeof (game.UI.dialogs.AcceptDialogController), "AcceptDialog"},
                {typeof (game.UI.dialogs.EndBattleDialogController), "EndBattleDialog"},
                {typeof (CreditDialogController), "CreditsDialog"},
                { typeof(PolicyDialogBeforeRegisterController), "PolicyDialogBeforeRegister"},
                {typeof (ReconnectDialogController), "ReconnectDialog"},
                {typeof (game.UI.dialogs.PreBattleDialogController), "PreBattleDialog" },
                {typeof (game.UI.dialogs.AfterTutorialDialogController), "AfterTutorialDialog" },
                {typeof (game.UI.dialogs.RateUsDialogController), "RateUsDialog" },
            };
        }

        public TController GetDialogInstance<TController>() where TController : dialogs.UIDialogController
        {
            string prefabPath;
            // The stored value is the bare prefab name, and it is passed straight to the asset
            // manager as the asset key.
            if (_bindedDialogPrefabs.TryGetValue(typeof(TController), out prefabPath))
            {
                GameObject prefab = Game.Instance.AssetBundleManager.GetAsset<GameObject>(prefabPath,
                    "dialogs");

                // The clone is created before GetComponent runs, so if the prefab root has no
                // TController component the clone still exists but null is returned.
                return GameObject.Instantiate(prefab).GetComponent<TController>();
            }
            Debug.LogErrorFormat("Prefab of type {0} not binded in DialogsFactory. You must bind it before use.",
                typeof (TController).Name);
            return null;
        }

        private string GetTotalPrefabPath(string prefabPath)
        {
            return String.Format(ROOT_PATH_TO_PREFABS, prefabPath);
        }
    }
}
