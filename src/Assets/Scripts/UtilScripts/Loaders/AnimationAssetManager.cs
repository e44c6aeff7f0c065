using System;
using System.Collections.Generic;
using LogUtility;
using Spine.Unity;
using UnityEngine;

namespace Assets.Scripts.UtilScripts.Loaders
{
    /// <summary>
    /// Skeleton data by name, read from the exported skeleton JSON "Resources/Animations/&lt;name&gt;.json"
    /// on first use and kept until it is unloaded.
    /// </summary>
    public class AnimationAssetManager
    {
        private static AnimationAssetManager _instance;

        private readonly Dictionary<string, SkeletonDataAsset> _elements = new Dictionary<string, SkeletonDataAsset>();

        public static AnimationAssetManager Instance
        {
            get { return _instance ?? (_instance = new AnimationAssetManager()); }
        }

        /// <summary>
        /// Hands the element's skeleton data to onLoaded (read from its own file, so isRightBundle is
        /// true); a name without a file logs an error and calls nothing.
        /// </summary>
        public void GetElement(string name, Action<SkeletonDataAsset, bool> onLoaded)
        {
            SkeletonDataAsset element;
            if (!_elements.TryGetValue(name, out element))
            {
                var json = Resources.Load<TextAsset>("Animations/" + name);
                if (json == null)
                {
                    CustomLogger.LogError("AnimationAssetManager: no skeleton data named " + name);
                    return;
                }
                element = new SkeletonDataAsset { name = name, skeletonJSON = json };
                _elements.Add(name, element);
            }
            onLoaded(element, true);
        }

        /// <summary>
        /// Destroys the element's skeleton data, so the skeletons built from it are no longer loaded.
        /// </summary>
        public void UnloadElement(string name)
        {
            SkeletonDataAsset element;
            if (_elements.TryGetValue(name, out element))
            {
                _elements.Remove(name);
                UnityEngine.Object.Destroy(element);
            }
        }
    }
}
