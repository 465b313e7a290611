/*
 * Loads Unity asset bundles through an injected loading policy and keeps the loaded ones in a
 * dictionary, so assets can be looked up by bundle name later. Bundle paths are built as
 * quality/platform/name. The quality folder is fixed at construction from the screen size, and the
 * platform folder comes from the running platform. Loads report through callbacks, and a failed
 * load stores nothing. Lookups log and return null when a bundle or asset is missing. Unloading
 * goes through the policy for a single bundle, or straight to Unity for all of them.
 */
using System.Collections;
using System.Collections.Generic;
using game.utils;
using UnityEngine;
using UnityEngine.Networking;

namespace core.assetbundle
{
    public class AssetBundleManager
    {
        private readonly IBundleLoadingPolicy _bundleLoadingPolicy;
        private readonly Dictionary<string, AssetBundle> _assetBundles;
        /// <summary>
        /// Both macOS targets use the Windows folder; a platform missing here makes PlatformName
        /// throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<RuntimePlatform, string> _bindedPlatformFolders;


        private readonly string _bundleQuality;

        public AssetBundleManager(IBundleLoadingPolicy loadingPolicy)
        {
            _assetBundles = new Dictionary<string, AssetBundle>();

            _bindedPlatformFolders =
            new Dictionary<RuntimePlatform, string>
            {
                { RuntimePlatform.WindowsPlayer, "Windows" },
                { RuntimePlatform.WindowsEditor, "Windows" },
                { RuntimePlatform.Android, "Android" },
                { RuntimePlatform.IPhonePlayer, "iOS" },
                { RuntimePlatform.OSXEditor, "Windows" },
                { RuntimePlatform.OSXPlayer, "Windows" },
            };

            _bundleLoadingPolicy = loadingPolicy;
            _bundleQuality = DefineAssetsQuality();
        }

        private string PlatformName
        {
            get { return _bindedPlatformFolders[Application.platform]; }
        }

        public void LoadAssetBundleManifest(System.Action<AssetBundleManifest> onComplete)
        {
            // On an Android device in hd quality this is hd/Android/Android.
            var manifestBundleName = string.Format("{0}/{1}/{2}", _bundleQuality, PlatformName, PlatformName);

            _bundleLoadingPolicy.Load(manifestBundleName,
                (bundle, result) =>
                {
                    // A failed load completes with no manifest.
                    if (!result)
                    {
                        ActionUtils.SafeRaise(onComplete, null);
                        return;
                    }

                    // Stored under the platform folder name. Since Dictionary.Add throws on an
                    // existing key, loading the manifest again needs that entry unloaded first.
                    _assetBundles.Add(PlatformName, bundle);
                    var manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                    ActionUtils.SafeRaise(onComplete, manifest);
                }
            );
        }

        public void LoadAssetBundle(string bundleName, Hash128 bundleHash, System.Action<AssetBundle, bool> callback = null)
        {
            var bundlePath = string.Format("{0}/{1}/{2}", _bundleQuality, PlatformName, bundleName);

            _bundleLoadingPolicy.LoadByHash(bundlePath, bundleHash, (bundle, success) =>
            {
                if (success)
                {
                    // Keyed by the bundle's own name rather than the requested path, so lookups
                    // and Unload must use that name.
                    _assetBundles.Add(bundle.name, bundle);
                    Debug.Log("Loaded bundle with Hash at path: " + bundlePath);
                }

                // The callback runs on failure as well, with whatever bundle the policy returned.
                ActionUtils.SafeRaise(callback, bundle, success);
            }
            );
        }
        
        public void LoadAssetBundleFromCache(string bundleName, Hash128 bundleHash, System.Action<AssetBundle> onCompleteCallback)
        {
            // Starts the cache coroutine; the result arrives only through onCompleteCallback.
            CoroutineRunner.Run(this.LoadBundleFromCache(bundleName, bundleHash, onCompleteCallback), null);
        }

        public void LoadAssetBundleFromUrl(string url, System.Action<AssetBundle, bool> callback = null)
        {
            _bundleLoadingPolicy.Load(url, (bundle, success) =>
            {
                if (success)
                {
                    _assetBundles.Add(bundle.name, bundle);
                    Debug.Log("Loaded bundle at path: " + url);
                }

                ActionUtils.SafeRaise(callback, bundle, success);
            }
            );
        }

        public TAsset GetAsset<TAsset>(string assetName, string bundleName) where TAsset : Object
        {
            AssetBundle bundle;
            if (!_assetBundles.TryGetValue(bundleName, out bundle))
            {
                Debug.Log(string.Format("Can't find [{0}] bundle in cached asset bundles.", bundleName));
                return null;
            }

            // The bundle is looked up first, so a missing bundle and a missing asset give
            // different log messages; both return null.
            TAsset asset = bundle.LoadAsset<TAsset>(assetName);
            if (asset == null)
            {
                Debug.Log(string.Format("Can't find [{0}] asset in asset bundle [{1}].", assetName, bundleName));
                return null;
            }

            return asset;
        }


        public TAsset[] GetAssets<TAsset>(string bundleName) where TAsset : Object
        {
            AssetBundle bundle;
            if (!_assetBundles.TryGetValue(bundleName, out bundle))
            {
                Debug.Log(string.Format("Can't find [{0}] bundle in cached asset bundles.", bundleName));
                return null;
            }

            TAsset[] assets = bundle.LoadAllAssets<TAsset>();
            // An empty result is turned into null, so callers need to test only for null.
            if (assets == null || assets.Length == 0)
            {
                Debug.Log(string.Format("Can't find any [{0}] assets in asset bundle [{1}].", typeof (TAsset).Name, bundleName));
                return null;
            }

            return assets;
        }

        public void Unload(string bundleName)
        {
            if (!_assetBundles.ContainsKey(bundleName))
            {
                Debug.Log(string.Format("Can't unload {0}: not present in dictionary", bundleName));
                return;
            }

            // A single bundle is released through the policy and then removed from the dictionary.
            _bundleLoadingPolicy.Unload(_assetBundles[bundleName]);
            Debug.Log("Unloading bundle: " + bundleName);
            _assetBundles.Remove(bundleName);
        }

        public void UnloadAll()
        {
            foreach (var loadedBundle in _assetBundles)
            {
                // Unload(true) also destroys objects already loaded from the bundle, and it
                // bypasses the loading policy.
                loadedBundle.Value.Unload(true);
            }
            Debug.Log("Unloading all asset bundles...");
            _assetBundles.Clear();
        }

        private string BundlesCachePath
        {
            get { return Application.persistentDataPath + "/Cache/Bundles"; }
        }

        private IEnumerator LoadBundleFromCache(string bundleName, Hash128 bundleHash, System.Action<AssetBundle> onCompleteCallback = null)
        {
            Debug.Log($"LoadBundleFromCache Url: {bundleName} Hash: {bundleHash}");

            // Passing the hash lets Unity's bundle cache serve a stored copy with that hash
            // instead of loading the file again.
            using var request = UnityWebRequestAssetBundle.GetAssetBundle(BundlesCachePath + "/" + bundleName,bundleHash);
            yield return request.SendWebRequest();

            // Only a loaded bundle is stored under bundleName; a failed request hands on null.
            var bundle = DownloadHandlerAssetBundle.GetContent(request);
            if (bundle != null)
                _assetBundles.Add(bundleName, bundle);

            ActionUtils.SafeRaise(onCompleteCallback, bundle);
        }

        private string DefineAssetsQuality()
        {
            // Uses the shorter screen side: 1080x1920 gives hd, 480x800 gives sd, and exactly 720
            // already counts as hd.
            var smallestSize = Mathf.Min(Screen.height, Screen.width);
            if (smallestSize < 720)
            {
                return "sd";
            }
            return "hd";
        }
    }
}
