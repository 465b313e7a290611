using System.Collections.Generic;

namespace com.galmetia.utils.maps
{
	/// <summary>
	/// int to object map; a missing key reads as null.
	/// </summary>
	public class IntObjectMap
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

		public bool clearObjectsOnDelete;

		public void addValue(int key, object value)
		{
			_values[key] = value;
		}

		public object getByKey(int key)
		{
			object value;
			_values.TryGetValue(key, out value);
			return value;
		}
	}
}
