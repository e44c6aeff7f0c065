/*
 * Counts are kept per resource type in a dictionary on the lazily created single instance. A type
 * never changed reads as 0, and every change, spending included, goes through ChangeResource.
 */
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;

namespace UserData
{
    /// <summary>
    /// The player's resources, held in memory; none at first.
    /// </summary>
    public class UserResourceModule
    {
        private static UserResourceModule _instance;

        private readonly Dictionary<ResourceType, int> _resources = new Dictionary<ResourceType, int>();

        public static UserResourceModule instance
        {
            get { return _instance ?? (_instance = new UserResourceModule()); }
        }

        public int GetResourceCount(ResourceType type)
        {
            int count;
            return _resources.TryGetValue(type, out count) ? count : 0;
        }

        public void ChangeResource(ResourceType type, int delta)
        {
            // Starts from GetResourceCount, so a type not stored yet starts from 0. A first
            // ChangeResource with 5 stores 5, and a later SpendResource of 2 leaves 3.
            _resources[type] = GetResourceCount(type) + delta;
        }

        public void SpendResource(ResourceType type, int amount)
        {
            ChangeResource(type, -amount);
        }
    }
}
