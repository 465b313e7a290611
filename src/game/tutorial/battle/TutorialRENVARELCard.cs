using game.data;
using game.card;

namespace game.tutorial.battle {
    public class TutorialRENVARELCard : RENVARELCard {
        /// <summary>
        /// Uses the default channel stats for the card's YoutuberId from RENVARELEngineCOP.
        /// </summary>
        public TutorialRENVARELCard(int type) : base(type, 0) {
            _youtubeChannelStats = RENVARELEngineCOP.instance.getDefaultYTChannelStats(Info.YoutuberId);
        }
    }
}
