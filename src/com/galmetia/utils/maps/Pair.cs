/*
 * Holds two mutable ints that the constructor sets together.
 */
namespace com.galmetia.utils.maps
{
	public class Pair
	{
		public int first;
		public int second;

		public Pair(int first, int second)
		{
			this.first = first;
			this.second = second;
		}
	}
}
