using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.UtilScripts
{
    public static class UserResourcesUtil
    {
        /// <summary>
        /// The label font's symbol for the resource's icon, written after a price: [Gems] for gems.
        /// </summary>
        public static string GetResourceTextSprite(ResourceType type)
        {
            return "[" + type + "]";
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
