// Stand-in for the game's static content server (NortetiaClient's StaticContentHandler and
// StaticContentLoader): the downloadable content is a local folder, StaticContent beside the data
// folder, one subfolder a bundle. A load answers on the next frame; a missing asset calls nothing back.
// The download finds the folder in place, so the content is ready on the frame after it starts.
using System;
using System.Collections;
using System.Collections.Generic;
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

        private readonly List<Action> _callbacks = new List<Action>();

        public static readonly StaticContentHandler instance = new StaticContentHandler();

        public bool isReady { get; private set; }

        /// <summary>
        /// Downloads the content anew: it is ready on the next frame, and then the callbacks waiting
        /// for it run, once each.
        /// </summary>
        public IEnumerator Download()
        {
            isReady = false;
            yield return null;
            isReady = true;
            Action[] callbacks = _callbacks.ToArray();
            _callbacks.Clear();
            foreach (Action callback in callbacks)
                callback();
        }

        /// <summary>
        /// Runs the callback once the content is ready: at once when it is.
        /// </summary>
        public void AddCallback(Action callback)
        {
            if (isReady)
                callback();
            else
                _callbacks.Add(callback);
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
