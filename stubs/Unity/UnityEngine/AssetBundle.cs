// Stand-in for UnityEngine.AssetBundle: the game's art is not here, so a bundle hands out a blank
// placeholder named after each asset asked for.
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal static AssetBundle Placeholder(string bundleName)
        {
            return new AssetBundle { name = bundleName };
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return Placeholder(System.IO.Path.GetFileName(path));
        }

        public T LoadAsset<T>(string assetName) where T : Object
        {
            return (T)LoadAsset(assetName, typeof(T));
        }

        public Object LoadAsset(string assetName, Type type)
        {
            return Headless.Authoring.Asset(type, assetName);
        }

        /// <summary>
        /// A placeholder bundle does not know its assets' names, so it lists none.
        /// </summary>
        public T[] LoadAllAssets<T>() where T : Object
        {
            return new T[0];
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles()
        {
            return new string[0];
        }
    }

    public struct Hash128
    {
        private readonly string _value;

        private Hash128(string value)
        {
            _value = value;
        }

        public static Hash128 Parse(string hashString)
        {
            return new Hash128(hashString);
        }

        public override string ToString()
        {
            return _value ?? "00000000000000000000000000000000";
        }
    }
}
