/*
 * Keeps one CardFragment per youtuber id in a dictionary and enumerates its values. deserialize
 * fills it from a Pack, replacing any fragment with the same id. deserializeDiff merges incoming
 * amounts into existing fragments and returns the incoming records.
 */
using System.Collections;
using System.Collections.Generic;
using com.galmetia.utils.serialization;

namespace game.chest
{
	public class FragmentSet : IEnumerable<CardFragment>
	{
		private readonly Dictionary<int, CardFragment> fragments = new Dictionary<int, CardFragment>();

		public int Count {
			get {
				return fragments.Count;
			}
		}

		public void deserialize(Pack pack)
		{
			int size = pack.getShort();
			for(int i = 0; i < size; i++) 
			{
				CardFragment fragment = new CardFragment();
				fragment.deserialize(pack);

				fragments[fragment.YoutuberId] = fragment;
			}
		}
		
		/**
		 * Deserialize the package and add the fragments.
		 * @return the unique changes of the fragments.
		 */
		public HashSet<CardFragment> deserializeDiff(Pack pack)
		{
			HashSet<CardFragment> result = new HashSet<CardFragment>();

			int newFragments = pack.getShort();
			for(int i = 0; i < newFragments; i++) 
			{
				CardFragment newFragment = new CardFragment();
				newFragment.deserialize(pack);

				// The result holds the freshly read fragment objects, not the merged totals.
				// CardFragment does not override Equals, so two records for the same id are both
				// kept.
				result.Add(newFragment);

				CardFragment currentFragment;
				if (fragments.TryGetValue(newFragment.YoutuberId, out currentFragment))
				{
					// For example, a stored amount of 5 plus an incoming 3 leaves the stored
					// fragment at 8, while the returned set still shows 3.
					fragments[newFragment.YoutuberId].add(newFragment.Amount);
				}
				else
				{
					// For a new id, the incoming object itself is stored, so it is also the entry
					// in result, and later adds to it show there too.
					fragments[newFragment.YoutuberId] = newFragment;
				}
			}

			return result;
		}

		public override string ToString()
		{
			string result = "Fragments [";
			foreach(CardFragment fragment in this)
			{
				result += fragment + ", ";
			}
			return result;
		}

		public void decrease(int youtuberId, int subtrahend)
		{
			// Throws KeyNotFoundException when no fragment exists for the id.
			fragments[youtuberId].decrease(subtrahend);
		}

		IEnumerator<CardFragment> IEnumerable<CardFragment>.GetEnumerator()
		{
			return fragments.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return fragments.Values.GetEnumerator();
		}
	}
}
