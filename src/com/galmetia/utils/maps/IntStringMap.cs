/*
 * Stores strings under int keys; setting an existing key replaces its value.
 */
using System.Collections.Generic;

namespace com.galmetia.utils.maps
{
	public class IntStringMap
	{
		private readonly Dictionary<int, string> _values = new Dictionary<int, string>();

		public void setValue(int key, string value)
		{
			_values[key] = value;
		}
	}
}
