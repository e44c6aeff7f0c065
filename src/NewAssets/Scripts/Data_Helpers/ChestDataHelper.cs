using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;

namespace NewAssets.Scripts.Data_Helpers
{
    /// <summary>
    /// The kinds of chest.
    /// </summary>
    public static class ChestDataHelper
    {
        public static readonly List<ChestData> Chests = new List<ChestData>();

        /// <summary>
        /// The chest of that name, or null.
        /// </summary>
        public static ChestData GetChestByName(string chestName)
        {
            return Chests.Find(c => c.name == chestName);
        }
    }
}
