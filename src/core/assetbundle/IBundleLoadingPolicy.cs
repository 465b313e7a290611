using System;
using UnityEngine;

namespace core.assetbundle
{
    /// <summary>
    /// Where asset bundles come from. The callback gets the bundle and whether it loaded.
    /// </summary>
    public interface IBundleLoadingPolicy
    {
        void Load(string bundleName, Action<AssetBundle, bool> callback = null);
        void LoadByHash(string bundleName, Hash128 bundleHash, Action<AssetBundle, bool> callback = null);
        void Unload(AssetBundle bundle);
    }
}
