using System.Collections.Generic;

namespace com.galmetia.utils.maps
{
	/// <summary>
	/// int to int map; a missing key reads as 0.
	/// </summary>
	public class IntMap
	{
		private readonly Dictionary<int, int> _values = new Dictionary<int, int>();

		public void setValue(int key, int value)
		{
			_values[key] = value;
		}

		public bool hasKey(int key)
		{
			return _values.ContainsKey(key);
		}

		public int getByKey(int key)
		{
			int value;
			_values.TryGetValue(key, out value);
			return value;
		}
	}
}
