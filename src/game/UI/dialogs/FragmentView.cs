/*
 * Fills a UI card with one creator's profile: name, country, icon and channel figures. SetInfo is
 * the combined entry point. It reads the name, country and id from the info record and formats the
 * video, subscriber and growth counts into text through StatsConverter.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using game.battle.factory;
using game.data;
using game.utils;
using game.UI.core;

namespace game.UI.dialogs
{
    public class FragmentView : UIController
    {
        /// <summary>
        /// All six references are assigned in the inspector. If one is left unset, the setter that
        /// writes to it throws.
        /// </summary>
        [SerializeField] private TextMeshProUGUI _nameText = null;
        [SerializeField] private TextMeshProUGUI _countryText = null;
        [SerializeField] private Image _iconImage = null;
        [SerializeField] private TextMeshProUGUI _subscribersText = null;
        [SerializeField] private TextMeshProUGUI _videosText = null;
        [SerializeField] private TextMeshProUGUI _growthText = null;

        public void SetName(string name)
        {
            _nameText.text = name;
        }

        public void SetCountry(string country)
        {
            _countryText.text = country;
        }

        public void SetIcon(Sprite icon)
        {
            _iconImage.sprite = icon;
        }

        public void SetInfo(YoutuberInfo info, YoutubeChannelStats channelStats)
        {
            SetName(info.YoutuberName);
            _countryText.text = info.Country;
            // The icon sprite is looked up by the creator id rather than read from the info
            // record.
            SetIcon(YoutuberInfoFactory.GetIconSprite(info.YoutuberId));
            _videosText.text = StatsConverter.VideosToString(channelStats.Videos);
            _subscribersText.text = StatsConverter.SubscribersToString(channelStats.Subscribers);
            _growthText.text = StatsConverter.GrowthToString(channelStats.Growth);
        }

    }
}
