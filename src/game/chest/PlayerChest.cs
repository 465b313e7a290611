using com.galmetia.utils.serialization;
using game.battle;
using game.data;
using System;

namespace game.chest
{
	/// <summary>
	/// Chest in a slot; the server sends milliseconds left, turned into a local end time on read.
	/// </summary>
	public class PlayerChest
	{
		private sbyte slot;
		private int type;
		/**
		 * Local time. Null if the chest hasn't been unlocked.
		 */
		private DateTime? endUnlock;

		public sbyte Slot {
			get {
				return slot;
			}
		}

		public int Type {
			get {
				return type;
			}
		}
		
		public PlayerChest(Pack pack)
		{
			deserialize(pack);
		}

		private void deserialize(Pack pack) {
			slot = pack.getByte();
			type = pack.getInt();
			// Order must match the server: slot byte, type, then time left.
			endUnlock = readEndUnlock(pack.getInt());
		}

		private DateTime? readEndUnlock(int toUnlock) {
			// int.MaxValue is used to store a special value indicating this chest is locked.
			return toUnlock == int.MaxValue ? default(DateTime?) : DateTime.Now + TimeSpan.FromMilliseconds(toUnlock);
		}

		/// <summary>
		/// Takes milliseconds left, and int.MaxValue sets the chest back to locked.
		/// </summary>
		public void startUnlock(int timeToUnlock)
		{
			endUnlock = readEndUnlock(timeToUnlock);
		}

		/**
		 * @return the remaining time to complete the open.
		 */
		public TimeSpan getTimeToUnlock()
		{
			// A locked chest reports its full unlock time from ChestInfo, e.g. 8 hours for
			// unlockHours 8.
			if(isLocked())
			{
				// Chest not started.
				return TimeSpan.FromHours(getInfo().unlockHours);
			}
			else if (isUnlocked())
			{
				return TimeSpan.Zero;
			}
			else
			{
				return (DateTime) endUnlock - DateTime.Now;
			}
		}

		public override string ToString()
		{
			return "Chest (type:" + type + " slot:" + slot + " to open: " + getTimeToUnlock() + " endUnlock: " + endUnlock + ")";
		}

		public bool isLocked()
		{
			return endUnlock == null;
		}

		public bool isUnlocked()
		{
			if (isLocked())
			{
				// Not started.
				return false;
			}
			else
			{
				// Unlocked only once the end time has passed; exactly at the end it still counts
				// as unlocking.
				return System.TimeSpan.Compare((DateTime) endUnlock - DateTime.Now, TimeSpan.Zero) < 0;
			}
		}

		public bool isUnlocking()
		{
			return !isLocked() && !isUnlocked();
		}

		/**
		 * @return the unlock price now.
		 */
		public int getUnlockPrice()
		{
			// Price follows the time left, so it drops as the timer runs; a locked chest is priced
			// at its full hours.
			TimeSpan timeToUnlock = getTimeToUnlock();
            float hours = (float)timeToUnlock.TotalHours;

			return RENVARELEngineCOP.instance.getUnlockPriceByHours(hours);
		}

		public ChestInfo getInfo()
		{
			return RENVARELEngineCOP.instance.getChestInfo(type);
		}
	}
}
