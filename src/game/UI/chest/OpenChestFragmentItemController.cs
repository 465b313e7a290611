/*
 * Displays one card fragment won from a chest. The model copies the fragment's youtuber info,
 * channel stats and amount into read-only fields when built; ApplyModel stores it, registers the
 * controller as its observer and renders at once, OnObjectChanged re-renders on each notification,
 * and OnDestroy unregisters so a destroyed controller is no longer notified.
 */
using TMPro;
using game.UI.core;
using game.chest;
using core.common.observer;
using UnityEngine;

namespace game.UI.chest
{
    public sealed class OpenChestFragmentItemModel : Observable
    {
        public readonly data.YoutubeChannelStats ChannelStats;
        public readonly data.YoutuberInfo YoutuberInfo;
        public readonly int FragmentsCount;

        public OpenChestFragmentItemModel(CardFragment fragment)
        {
            YoutuberInfo = fragment.Info;
            ChannelStats = fragment.YoutubeChannelStats;
            FragmentsCount = fragment.Amount;
        }
    }

    public sealed class OpenChestFragmentItemController : global::game.UI.core.UIController, IObserver
    {
        private const string FRAGMENTS_COUNT_FORMAT = "x{0}";

        [SerializeField] private dialogs.FragmentView _fragmentView;
        [SerializeField] private RectTransform _fragmentsCountPanel;
        [SerializeField] private TextMeshProUGUI _fragmentsCountText;

        public OpenChestFragmentItemModel Model { get; private set; }

        public void ApplyModel(OpenChestFragmentItemModel model)
        {
            Model = model;
            Model.AddObserver(this);
            UpdateUI();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (Model != null)
                Model.RemoveObserver(this);
        }

        private void UpdateUI()
        {
            _fragmentView.SetInfo(Model.YoutuberInfo, Model.ChannelStats);
            // The count badge shows only above one: an amount of 3 shows "x3", while an amount of
            // 1 hides the panel though its text is still written as "x1".
            _fragmentsCountPanel.gameObject.SetActive(Model.FragmentsCount > 1);
            _fragmentsCountText.text = string.Format(FRAGMENTS_COUNT_FORMAT, Model.FragmentsCount);
        }


        public void OnObjectChanged()
        {
            UpdateUI();
        }
    }

}
