using System;
using System.Collections;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace Assets.Scripts.UtilScripts.Loaders
{
    /// <summary>
    /// Loads atlases in the background: an atlas comes from its prefab "Resources/Atlases/&lt;name&gt;" on
    /// the frame after it is asked for, and is kept.
    /// </summary>
    public class BackgroundAssetManager
    {
        private static BackgroundAssetManager _instance;

        public static BackgroundAssetManager Instance
        {
            get { return _instance ?? (_instance = new BackgroundAssetManager()); }
        }

        /// <summary>
        /// Hands onLoaded the atlas that holds the sprite: at once when it is loaded already, else on the
        /// next frame; null when no atlas is known to hold it or the atlas has no prefab.
        /// </summary>
        public void LoadAtlasForSprite(string spriteName, Action<UIAtlas> onLoaded)
        {
            UIAtlas atlas = AtlasHandler.GetAtlasForSprite(spriteName);
            if (atlas != null)
                onLoaded(atlas);
            else
                Initializer.instance.StartCoroutine(LoadAtlas(AtlasHandler.GetAtlasName(spriteName), onLoaded));
        }

        private static IEnumerator LoadAtlas(string atlasName, Action<UIAtlas> onLoaded)
        {
            yield return null;
            UIAtlas atlas = atlasName == null ? null : Resources.Load<UIAtlas>(AtlasHandler.AtlasesPath + atlasName);
            if (atlas != null)
                AtlasHandler.AddAtlas(atlas);
            onLoaded(atlas);
        }
    }
}
