using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.UtilScripts
{
    public static class UserResourcesUtil
    {
        /// <summary>
        /// The label font's symbol for the resource's icon, written after a price: [gem] for gems, as
        /// DungeonBossRefreshWindow writes it, and [Gold] for gold.
        /// </summary>
        public static string GetResourceTextSprite(ResourceType type)
        {
            return type == ResourceType.Gems ? "[gem]" : "[" + type + "]";
        }

        /// <summary>
        /// The small icon of the resource: Gems_small for gems.
        /// </summary>
        public static string GetSmallResourceSprite(ResourceType type)
        {
            return type + "_small";
        }
    }
}
