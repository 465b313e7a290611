/*
 * A draggable fragment card that shows progress toward the merge count from
 * RENVARELEngineCOP.instance.mergeFragmentsInfo.numFragments. It may be dropped only once
 * Model.Amount reaches that count.
 */
using game.chest;
using game.data;
using game.UI.dialogs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace game.OpenPacks
{
    public sealed class FragmentCardItem : DragItemBase
    {
        [SerializeField]
        private FragmentView _fragmentView;

        [SerializeField]
        private TextMeshProUGUI _progressText;

        [SerializeField]
        private Image _progressImage;

        public CardFragment Model { get; private set; }

        public void SetFragment(CardFragment model)
        {
            Model = model;

            _fragmentView.SetInfo(model.Info, model.YoutubeChannelStats);

            SetNumFragments(model.Amount);
        }
        public void SetNumFragments(int value)
        {
            int targetAmount = RENVARELEngineCOP.instance.mergeFragmentsInfo.numFragments;

            _progressText.text = value + "/" + targetAmount;
            // Float division sets the fill: 3 of 10 shows "3/10" and fills 0.3. Image clamps
            // fillAmount to 0–1, so surplus fragments show as full.
            _progressImage.fillAmount = ((float)value / targetAmount);
        }

        public override bool isDropAllowed()
        {
            return Model.Amount >= RENVARELEngineCOP.instance.mergeFragmentsInfo.numFragments;
        }
    }
}
