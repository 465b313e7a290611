/*
 * Static facade over one shared VGSharedObject. The first call creates an instance bound to
 * vgstorage.dat, unless initCustomStorageFile set another name first. Every save and load call
 * goes to that instance, and nothing reaches disk until flush.
 */
using com.quarevex.data;
using System.Collections.Generic;

namespace com.tallaro.data
{
	public class VGStorage
	{
		public const string STORAGE_FILE_NAME = "vgstorage.dat";
		public const string EDITOR_STORAGE_FILE_NAME = "editor-vgstorage.dat";

		/// <summary>
		/// Creates the default instance only when none exists, so a custom file chosen earlier is
		/// kept.
		/// </summary>
		private static VGSharedObject getDefaultSharedObject()
		{
			if (_sharedObject == null)
			{
				_sharedObject = new VGSharedObject(STORAGE_FILE_NAME);
			}
			return _sharedObject;
		}

		/// <summary>
		/// Replaces the current instance without flushing it, so unsaved writes to the previous
		/// file are dropped. Call it before any other access to avoid an unneeded default instance.
		/// </summary>
		public static void initCustomStorageFile(string customName)
        {
            _sharedObject = new VGSharedObject(customName);
        }

		/// <summary>
		/// Does nothing before first use. When an instance exists, VGSharedObject.flush still skips
		/// writing if its data was never loaded.
		/// </summary>
		public static void flush()
		{
			if (_sharedObject != null)
				_sharedObject.flush();
		}
		
		public static void clear()
		{
			getDefaultSharedObject().clear();
		}
		
		public static bool hasKey(string key)
		{
			return getDefaultSharedObject().hasKey(key);
		}

		public static void saveInt(string key, int value)
		{
			getDefaultSharedObject().saveInt(key,value);
		}
		
		public static void saveFloat(string key, float value)
		{
			getDefaultSharedObject().saveFloat(key,value);
		}
		
		public static void saveString(string key, string value)
		{
			getDefaultSharedObject().saveString(key,value);
		}
		
		public static void saveLong(string key, long value)
		{
			getDefaultSharedObject().saveLong(key,value);
		}

		public static void saveVectorString(string key, List<string> value)
		{
			getDefaultSharedObject().saveVectorString(key,value);
		}
		
		public static void saveVectorInt(string key, List<int> value)
		{
			getDefaultSharedObject().saveVectorInt(key,value);
		}
		
		public static void saveCustomValue<TValue>(string key, TValue value)
		{
			getDefaultSharedObject().saveValue<TValue>(key,value);
		}
		
		public static string loadString(string key)
		{
			return getDefaultSharedObject().loadString(key);
		}
		
		public static int loadInt(string key)
		{
			return getDefaultSharedObject().loadInt(key);
		}
		
		public static float loadFloat(string key)
		{
			return getDefaultSharedObject().loadFloat(key);
		}
		
		public static long loadLong(string key)
		{
			return getDefaultSharedObject().loadLong(key);
		}

		public static List<string> loadVectorString(string key)
		{
			return getDefaultSharedObject().loadVectorString(key);
		}
		
		public static List<int> loadVectorInt(string key)
		{
			return getDefaultSharedObject().loadVectorInt(key);
		}
		
		public static TValue loadCustomValue<TValue>(string key, TValue defaultValue)
		{
			return getDefaultSharedObject().loadValue<TValue>(key,defaultValue);
		}
		
		/// <summary>
		/// A single static instance shared by every caller in the process.
		/// </summary>
		private static VGSharedObject _sharedObject = null;
	}
}
