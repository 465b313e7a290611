/*
 * Read-only rating changes read from a pack in the same byte, short, int order as RatingData.
 * RatingManager adds Stars and Rank as deltas but copies LegendRating as an absolute value.
 */
using com.galmetia.utils.serialization;

namespace game.ratings {
    public class RatingDataDifference {
        private sbyte _stars;
        private short _rank;
        private int _legendRating;

        public RatingDataDifference() { }

        public void deserialize(Pack pack) {
            _stars = pack.getByte();
            _rank = pack.getShort();
            _legendRating = pack.getInt();
        }

        public sbyte Stars {
            get { return _stars; }
        }

        public short Rank {
            get { return _rank; }
        }

        public int LegendRating {
            get { return _legendRating; }
        }
    }
}
