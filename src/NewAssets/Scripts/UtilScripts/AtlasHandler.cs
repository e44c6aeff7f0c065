using System.Collections.Generic;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// Which atlas holds each sprite, from the "sprite = atlas" lines of Resources/Atlases/SpriteAtlases,
    /// and the atlases loaded so far, by name.
    /// </summary>
    public static class AtlasHandler
    {
        public const string AtlasesPath = "Atlases/";

        private static readonly Dictionary<string, UIAtlas> Loaded = new Dictionary<string, UIAtlas>();

        private static Dictionary<string, string> _atlasNames;

        /// <summary>
        /// The name of the atlas that holds the sprite, or null when none does.
        /// </summary>
        public static string GetAtlasName(string spriteName)
        {
            if (_atlasNames == null)
            {
                _atlasNames = new Dictionary<string, string>();
                foreach (string line in Resources.Load<TextAsset>(AtlasesPath + "SpriteAtlases").text.Split('\n'))
                {
                    string[] parts = line.Split('=');
                    if (parts.Length == 2)
                        _atlasNames[parts[0].Trim()] = parts[1].Trim();
                }
            }
            string atlasName;
            return spriteName != null && _atlasNames.TryGetValue(spriteName, out atlasName) ? atlasName : null;
        }

        /// <summary>
        /// The loaded atlas that holds the sprite, or null when it is not loaded yet or none holds it.
        /// </summary>
        public static UIAtlas GetAtlasForSprite(string spriteName)
        {
            string atlasName = GetAtlasName(spriteName);
            UIAtlas atlas;
            return atlasName != null && Loaded.TryGetValue(atlasName, out atlas) ? atlas : null;
        }

        public static void AddAtlas(UIAtlas atlas)
        {
            Loaded[atlas.name] = atlas;
        }
    }
}
