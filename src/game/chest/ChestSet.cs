/*
 * Holds up to MAX_CHESTS player chests in an array indexed by each chest's own slot. It is filled
 * from a Pack in which a short count precedes the chest records.
 */
using com.galmetia.utils.serialization;
using game.player;

namespace game.chest
{
	public class ChestSet
	{
		public const int MAX_CHESTS = 4;

		private readonly PlayerChest[] chests = new PlayerChest[MAX_CHESTS];

		private void deserializeChest(Pack pack)
		{
			add(new PlayerChest(pack));
		}

		public void deserialize(Pack pack)
		{
			int size = pack.getShort();
			for(int i = 0; i < size; i++)
			{
				deserializeChest(pack);
			}
		}

		public void add(PlayerChest chest)
		{
			// Slot is used directly as the index, so a chest replaces whatever sits in that slot,
			// and a slot outside 0..3 throws IndexOutOfRangeException.
			chests[chest.Slot] = chest;
		}

		public PlayerChest getBySlot(sbyte slot)
		{
			return chests[slot];
		}

		public void remove(PlayerChest chest)
		{
			chests[chest.Slot] = null;
		}

		public override string ToString()
		{
			string result = "Chests [";
			for(int i = 0; i < chests.Length - 1; i++)
			{
				result += chests[i] + ", ";
			}
			return result + chests[chests.Length - 1] + "]";
		}

		/// <summary>
		/// Returns the first chest in slot order whose unlock is in progress, or null if there is
		/// none.
		/// </summary>
		public PlayerChest getUnlocking()
		{
			foreach(PlayerChest chest in chests)
			{
				if(chest != null && chest.isUnlocking())
				{
					return chest;
				}
			}
			return null;
		}
	}
}
