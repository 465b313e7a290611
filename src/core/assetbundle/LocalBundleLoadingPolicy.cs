/*
 * Loads asset bundles synchronously from the "AssetBundles" folder under StreamingAssets and
 * reports each result through a callback that takes the bundle and a success flag. The hash
 * variant simply forwards to the plain load. Unload frees a non-null bundle together with the
 * objects loaded from it.
 */
using System;
using System.IO;
using UnityEngine;

namespace core.assetbundle
{
    public class LocalBundleLoadingPolicy : IBundleLoadingPolicy
    {
        #region Constructors

        #endregion


        #region Properties

        #endregion


        #region Methods

        public void Load(string bundleName, Action<AssetBundle, bool> callback = null)
        {
            string localPathToBundle =
                Path.Combine(Application.streamingAssetsPath, "AssetBundles/" + bundleName);

            // LoadFromFile gives null when the file cannot be read; that case reports (null,
            // false) and returns before the success report.
            AssetBundle bundle = AssetBundle.LoadFromFile(localPathToBundle);
            if (bundle == null)
            {
                Debug.Log("Can't load asset bundle from path: " + localPathToBundle);
                game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, null, false);
                return;
            }

            game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, bundle, true);
        }

        public void LoadByHash(string bundleName, Hash128 bundleHash, Action<AssetBundle, bool> callback = null)
        {
            Load(bundleName, callback);
        }

        public void Unload(AssetBundle bundle) 
        {
            if (bundle != null)
                bundle.Unload(true);
        }

        #endregion


        #region Event handlers

        #endregion
    }
}
