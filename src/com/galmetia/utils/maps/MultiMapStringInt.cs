using System.Collections.Generic;
using com.quarevex;

namespace com.galmetia.utils.maps
{
	/// <summary>
	/// string to list-of-int map.
	/// </summary>
	public class MultiMapStringInt
	{
		private readonly Dictionary<string, VGVector<int>> _values = new Dictionary<string, VGVector<int>>();

		public IEnumerable<string> keys
		{
			get { return _values.Keys; }
		}

		public bool hasKey(string key)
		{
			return _values.ContainsKey(key);
		}

		public void setValues(string key, VGVector<int> values)
		{
			_values[key] = values;
		}

		public VGVector<int> getByKey(string key)
		{
			VGVector<int> values;
			_values.TryGetValue(key, out values);
			return values;
		}

		/// <summary>
		/// Adds each of the other map's values that this map lacks under the same key.
		/// </summary>
		public void mergeAdd(MultiMapStringInt other)
		{
			foreach (var pair in other._values)
			{
				if (!hasKey(pair.Key))
					_values[pair.Key] = new VGVector<int>();
				var own = _values[pair.Key];
				foreach (var value in pair.Value)
				{
					if (own.indexOf(value) == -1)
						own.push(value);
				}
			}
		}

		/// <summary>
		/// Removes the other map's values from the same keys of this map.
		/// </summary>
		public void mergeRemove(MultiMapStringInt other)
		{
			foreach (var pair in other._values)
			{
				var own = getByKey(pair.Key);
				if (own == null)
					continue;
				foreach (var value in pair.Value)
					own.Remove(value);
			}
		}
	}
}
