/*
 * Card definition read from a Pack after the base Info fields. It holds a youtuber id, class id,
 * season, collection index, rarity, awakening status, skill id and a determinant type/value pair.
 */
using com.galmetia.utils.serialization;

namespace game.data
{
	public class CardInfo : Info
	{
		private int _youtuberId;
		private string _classId;
		private int _season;
		private int _collectionIndex;
		private sbyte _rarity;
		private sbyte _awakeningStatus;

		private int _skill;

		private int _determinantType;
		private int _determinantValue;

		public int collectionIndex {
			get{ return _collectionIndex; }
		}

		public sbyte rarity {
			get{ return _rarity; }
		}

		public sbyte awakeningStatus {
			get{ return _awakeningStatus; }
		}

        public int skill
        {
            get { return _skill; }
        }

		public int determinantType {
			get{ return _determinantType; }
		}

		public int determinantValue {
			get{ return _determinantValue; }
		}

        public int YoutuberId
        {
            get { return _youtuberId; }
        }

        public string ClassId
        {
            get { return _classId; }
        }
		
		public override void deserialize(Pack pack)
		{
			// The reads must follow the Pack's layout exactly: the base fields come first, then
			// each value in this order. Reading one out of place shifts every later value.
			base.deserialize(pack);
			// Ids
			_youtuberId     = pack.getInt();
			_classId        = pack.getUTF();
			_season = pack.getInt();
			_collectionIndex = pack.getInt();
			_rarity = pack.getByte();
			_awakeningStatus = pack.getByte();

			// The skill id is what Card compares against Skills.NONE to decide whether to build a
			// skill.
			_skill = pack.getInt();
			_determinantType = pack.getInt();
			_determinantValue = pack.getInt();
		}
			
	}
}
