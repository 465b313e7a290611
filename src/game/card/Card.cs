/*
 * Abstract card base that reads its type and serial number from a Pack. From the type it looks up
 * its CardInfo in the engine data and, when that info names a skill, builds the skill through
 * SkillFactory.
 */
using com.galmetia.loader;
using com.galmetia.utils;
using com.galmetia.utils.serialization;
using game.data;
using game.skill;

namespace game.card
{
	public abstract class Card
	{
		private int _type;
		private long _serialNumber;
		private CardInfo _info;
		private game.skill.Skill _skill;

		public int Type {
			get { return _type; }
		}

		public long SerialNumber {
			get { return _serialNumber; }
            set { _serialNumber = value; }
		}

		public CardInfo Info {
			get { return _info; }
		}

		public game.skill.Skill Skill {
			get { return _skill; }
			set { _skill = value; }
		}

		public virtual void deserialize(Pack pack)
		{
			// define the type with the current serialized value in the package.
			int typeValue = pack.getInt();
			// The type has to be read and applied first, because it is the first value in the Pack
			// and the serial number follows it.
			updateWithType(typeValue);
			_serialNumber = pack.getLong();
		}

		protected void updateWithType(int value)
        {
            _type = value;
            _info = RENVARELEngineCOP.instance.getCardInfo(_type);

            // When the skill is NONE, _skill keeps its previous value, which is null on a fresh
            // card unless set through the Skill setter.
            if(_info.skill != Skills.NONE)
            {
                _skill = SkillFactory.getSkillByType(_info.skill);
            }
		}
	}
}
