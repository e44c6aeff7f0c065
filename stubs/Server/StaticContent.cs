// Stand-in for the game's static content server (NortetiaClient's StaticContentHandler and
// StaticContentLoader): the downloadable content is a local folder, StaticContent beside the data
// folder, one subfolder a bundle. A load answers on the next frame; a missing asset calls nothing back.
using System;
using System.Collections;
using UnityEngine;

namespace NortetiaClient
{
    public class StaticContentHandler
    {
        public enum LoadType
        {
            Local,
            Resources,
            StaticContent
        }
    }

    public static class StaticContentLoader
    {
        /// <summary>
        /// Loads the asset of the bundle; the flag the callers pass changes nothing here.
        /// </summary>
        public static IEnumerator LoadObject<T>(string bundleName, string assetName, bool flag, Action<T> onCompleted) where T : UnityEngine.Object
        {
            yield return null;
            var asset = Resources.LoadFile(Application.dataPath + "/../StaticContent/" + bundleName, assetName, typeof(T)) as T;
            if (asset != null)
                onCompleted(asset);
        }
    }
}
