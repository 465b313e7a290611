/*
 * Keeps typed values under string keys in memory and saves them to the persistent data folder with
 * BinaryFormatter. VGSerializableObject holds the key-to-unit map that is serialized as a whole.
 * VGSharedObject loads that map from its file on first access, and every save and load method goes
 * through that lazy load. Writes stay in memory until flush is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using com.quarevex.data.dataUnit;
using UnityEngine;

namespace com.quarevex.data
{
	/// <summary>
	/// Serializable root object. The file holds only this map of units, keyed by each unit's name.
	/// </summary>
	[System.Serializable]
	public class VGSerializableObject
	{
		private Dictionary<string,DataUnit> _data = new Dictionary<string,DataUnit>();
		
		public VGSerializableObject()
		{
			
		}
		
		/// <summary>
		/// Returns null for an unknown key rather than throwing.
		/// </summary>
		public DataUnit get(string name)
		{
			DataUnit result = null;
			_data.TryGetValue(name, out result);
			return result;
		}
		
		public void put(DataUnit unit)
		{
			// A unit whose name is already present replaces the old unit, whatever its type.
			_data[unit.name] = unit;
		}
		
		public void clear()
		{
			_data.Clear();
		}
		
		public bool hasKey(string key)
		{
			return _data.ContainsKey(key);
		}
	}
	
	/// <summary>
	/// Each instance is bound to one file name under Application.persistentDataPath. That name is
	/// fixed at construction.
	/// </summary>
	public class VGSharedObject
	{
		private VGSerializableObject _sharedObject;

		/// <summary>
		/// These are the values load methods return when a key is missing or holds another type. A
		/// stored -1 cannot be told apart from a missing key, so use hasKey to check.
		/// </summary>
		public const int DEFAULT_INT = -1;
		public const float DEFAULT_FLOAT = -1;
		public const string DEFAULT_STRING = "";

		private string _dataFileName = string.Empty;
	
		public VGSharedObject( string name )
		{
			_dataFileName = name;
		}
		
		/// <summary>
		/// Runs only until _sharedObject is set, so the file is read at most once per instance.
		/// Later disk changes are not picked up.
		/// </summary>
		private void checkAndLoadData()
		{
			if (_sharedObject != null)
				return;
			
			string fileName = Application.persistentDataPath+"/"+_dataFileName;
			
			if(File.Exists(fileName))
			{
				BinaryFormatter bf = new BinaryFormatter();
				using FileStream file = File.Open(fileName, FileMode.Open);
				_sharedObject = (VGSerializableObject)bf.Deserialize(file);
				file.Close();
				
				Debug.Log("VGStorage loaded:"+_dataFileName);
			}
			else
			{
				// With no file, the instance starts empty. The file is not created until flush.
				_sharedObject = new VGSerializableObject();
				Debug.Log("VGStorage initialized:"+_dataFileName);
			}

		}
		
		public void flush()
		{
			// If no method has touched the data yet, nothing is loaded and flush writes no file.
			if (_sharedObject == null)
				return;
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Create(Application.persistentDataPath+"/"+_dataFileName);
			bf.Serialize(file, _sharedObject);
			file.Close();
		}
		
		public void clear()
		{
			checkAndLoadData();
			_sharedObject.clear();
		}
		
		public bool hasKey(string key)
		{
			checkAndLoadData();
			return _sharedObject.hasKey(key);
		}
		
		/// <summary>
		/// If the key holds an int unit, that unit is updated in place. Otherwise a new unit
		/// replaces it: saving an int under a key that held a string discards the string. The other
		/// typed save methods follow the same rule.
		/// </summary>
		public void saveInt( string key, int value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitInt)
			{
				(unit as DataUnitInt).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitInt(key,value));
			}
		}
		
		public void saveFloat( string key, float value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitFloat)
			{
				(unit as DataUnitFloat).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitFloat(key,value));
			}
		}
		
		public void saveString( string key, string value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitString)
			{
				(unit as DataUnitString).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitString(key,value));
			}
		}
		
		public void saveLong( string key, long value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitLong)
			{
				(unit as DataUnitLong).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitLong(key,value));
			}
		}
		
		public void saveVectorString(string key, List<string> value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitStringVector)
			{
				(unit as DataUnitStringVector).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitStringVector(key,value));
			}
		}
		
		public void saveVectorInt( string key, List<int> value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitIntVector)
			{
				(unit as DataUnitIntVector).value = value;
			}
			else
			{
				_sharedObject.put(new DataUnitIntVector(key,value));
			}
		}

		/// <summary>
		/// Returns an empty string both for a missing key and for a key that holds another type.
		/// </summary>
		public string loadString(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitString)
			{
				return (unit as DataUnitString).value;
			}
			else
			{
				return string.Empty;
			}

		}
		
		public int loadInt(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitInt)
			{
				return (unit as DataUnitInt).value;
			}
			else
			{
				return DEFAULT_INT;
			}

			
		}
		
		public float loadFloat(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitFloat)
			{
				return (unit as DataUnitFloat).value;
			}
			else
			{
				return DEFAULT_FLOAT;
			}

		}
		
		public long loadLong(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitLong)
			{
				return (unit as DataUnitLong).value;
			}
			else
			{
				// A missing or non-long key yields DEFAULT_INT widened to long, which is -1.
				return DEFAULT_INT;
			}
		}
		
		public List<string> loadVectorString(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitStringVector)
			{
				return (unit as DataUnitStringVector).value;
			}
			else
			{
				// The list loaders return null rather than an empty list, so callers must check.
				return null;
			}
		}
		
		public List<int> loadVectorInt(string key)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			if (unit != null && unit is DataUnitIntVector)
			{
				return (unit as DataUnitIntVector).value;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Succeeds only when the stored unit can be cast to DataUnit&lt;TValue&gt;. Any other
		/// unit, or no unit, returns defaultValue.
		/// </summary>
		public TValue loadValue<TValue>(string key, TValue defaultValue)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			var customUnit = unit as DataUnit<TValue>;
			if (customUnit != null)
			{
				return customUnit.value;
			}
			return defaultValue;
		}
		
		public void saveValue<TValue>(string key, TValue value)
		{
			checkAndLoadData();
			DataUnit unit = _sharedObject.get(key);
			var customUnit = unit as DataUnit<TValue>;
			if (customUnit != null)
			{
				customUnit.value = value;
			}
			else
			{
				// Builds the generic unit with init rather than a constructor, then stores it
				// under key.
				customUnit = new DataUnit<TValue>();
                customUnit.init(key, value);
				_sharedObject.put(customUnit);
			}
		}
	}
}
