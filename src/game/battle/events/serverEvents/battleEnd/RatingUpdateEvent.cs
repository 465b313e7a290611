/*
 * Battle event of type RATING_UPDATE that reads a rating difference from the server pack. When
 * performed, it hands the battle navigator a RatingManager built from the local player and that
 * difference.
 */
using com.galmetia.utils.serialization;
using game.battle;
using game.ratings;

namespace game.battle.events.serverEvents.battleEnd {
    public class RatingUpdateEvent : BattleEvent {

        private RatingDataDifference _ratingDataDifference;

        public RatingUpdateEvent() {
            _type = BattleEvents.RATING_UPDATE;
        }
        
        public override void deserialize(Pack pack) {
            _ratingDataDifference = new RatingDataDifference();
            _ratingDataDifference.deserialize(pack);
        }

	    public override void perform() {
            _battleNavigator.onDistributeRating(new RatingManager(_battleNavigator.GetLocalRENVARELPlayer(), _ratingDataDifference));
        }
    }
}
