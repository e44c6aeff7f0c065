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
    }
}
