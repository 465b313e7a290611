/*
 * Holds a player's stars, rank and legend rating, read from a pack in that fixed order as byte,
 * short and int; the read order must match the sender's layout. The setters let RatingManager
 * apply server changes.
 */
using com.galmetia.utils.serialization;
using UnityEngine;

namespace game.ratings {
    public class RatingData {

        private sbyte _stars;
        private short _rank;
        private int _legendRating;

        public RatingData() {}

        public virtual void deserialize(Pack pack) {
            _stars = pack.getByte();
            _rank = pack.getShort();
            _legendRating = pack.getInt();
        }

        public sbyte Stars {
            get { return _stars; } 
            set { _stars = value; }
        }

        public short Rank {
            get { return _rank; } 
            set { _rank = value; }
        }

        public int LegendRating {
            get { return _legendRating; } 
            set { _legendRating = value; }
        }
    }
}
