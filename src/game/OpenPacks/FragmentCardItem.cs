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
            YoutuberInfo youtuberInfo = model.Info;
            YoutubeChannelStats youtubeChannelStats = model.YoutubeChannelStats;

            _fragmentView.SetInfo(youtuberInfo, youtubeChannelStats);

            SetNumFragments(model.Amount);
        }
        public void SetNumFragments(int value)
        {
            int _targetAmount = (int)RENVARELEngineCOP.instance.mergeFragmentsInfo.numFragments;

            _progressText.text = value + "/" + _targetAmount;
            _progressImage.fillAmount = ((float)value / _targetAmount);
        }

        public override bool isDropAllowed()
        {
            return Model.Amount >= (int)RENVARELEngineCOP.instance.mergeFragmentsInfo.numFragments;
        }
    }
}
