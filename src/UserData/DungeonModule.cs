using System.Collections.Generic;

namespace UserData
{
    /// <summary>
    /// The player's progress in the dungeons, held in memory: how many times each level, by its number
    /// on the map, has been completed.
    /// </summary>
    public class DungeonModule
    {
        private static DungeonModule _instance;

        public readonly Dictionary<int, int> completedCounts = new Dictionary<int, int>();

        public static DungeonModule instance
        {
            get { return _instance ?? (_instance = new DungeonModule()); }
        }

        public int GetCompletedCount(int level)
        {
            int count;
            return completedCounts.TryGetValue(level, out count) ? count : 0;
        }

        /// <summary>
        /// The first level, counting from 0, that the player has not completed yet.
        /// </summary>
        public int FirstUncompletedLevel()
        {
            int level = 0;
            while (GetCompletedCount(level) > 0)
                level++;
            return level;
        }
    }
}
