/*
 * Downloads asset bundles over HTTP with UnityWebRequestAssetBundle, starting each download as a
 * coroutine through CoroutineRunner, so a runner instance must exist first. The URL is a fixed
 * host, then the app version, then a "develop/" segment, then the bundle name. Both loaders report
 * through a callback with the bundle and a success flag, passing null and false when no bundle
 * came back.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace core.assetbundle
{
    public class RemoteBundleLoadingPolicy : IBundleLoadingPolicy
    {
        #region Constructors

        #endregion


        #region Properties

        #endregion


        #region Methods

        public void Load(string bundleName, Action<AssetBundle, bool> callback = null)
        {
            // The bundle name is appended directly after the trailing slash of the host part; for
            // app version 1.2 and bundle "ui" the URL ends in "/v1.2/develop/ui".
            string url = GetAssetBundlesHostUrl() + bundleName;

            CoroutineRunner.Run( LoadRemote( url, callback ) );
        }

        public void LoadByHash(string bundleName, Hash128 bundleHash, Action<AssetBundle, bool> callback = null)
        {
            string url = GetAssetBundlesHostUrl() + bundleName;

            CoroutineRunner.Run( LoadRemoteByHash( url, bundleHash, callback ) );
        }

        public IEnumerator LoadRemoteByHash(string url, Hash128 bundleHash, Action<AssetBundle, bool> callback = null)
        {
            Debug.Log("LoadRemoteByHash Url: " + url);
            // Passing the hash lets Unity's bundle cache serve a copy already stored under that
            // hash; the using declaration disposes the request when the iterator finishes.
            using var request = UnityWebRequestAssetBundle.GetAssetBundle(url, bundleHash);
            yield return request.SendWebRequest();

            AssetBundle bundle = null;
            // Every outcome that leaves bundle null is reported below as failure with (null,
            // false).
            if (request.isDone)
                bundle = DownloadHandlerAssetBundle.GetContent(request);

            if (bundle == null)
            {
                Debug.Log("Can't load asset bundle from bundleName: " + url);
                game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, null, false);
            }
            else
            {
                game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, bundle, true);
            }
        }

        public void Unload(AssetBundle bundleRef)
        {
            if (bundleRef != null)
                bundleRef.Unload(true);
        }

        #endregion


        #region Event handlers

        private IEnumerator LoadRemote(string url, Action<AssetBundle, bool> callback = null)
        {
            Debug.Log("LoadRemote Url: " + url);
            using var request = UnityWebRequestAssetBundle.GetAssetBundle(url);
            yield return request.SendWebRequest();

            AssetBundle bundle = null;
            if (request.isDone)
                bundle = DownloadHandlerAssetBundle.GetContent(request);

            if (bundle == null)
            {
                Debug.Log("Can't load asset bundle from bundleName: " + url);
                game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, null, false);
            }
            else
            {
                game.utils.ActionUtils.SafeRaise<AssetBundle, bool>(callback, bundle, true);
            }
        }

        /// <summary>
        /// The local string is overwritten with "develop/" before use, so the third format slot
        /// always holds that segment.
        /// </summary>
        private String GetAssetBundlesHostUrl()
        {
            string assetBundlesUrl = string.Empty;
            string appVersion = Application.version;
            Debug.Log(appVersion);
            assetBundlesUrl = "develop/";
            return string.Format("{0}/v{1}/{2}", "https://cdn.example/content/DHeroes/AssetBundles", appVersion, assetBundlesUrl);
        }
        #endregion

    }
}
