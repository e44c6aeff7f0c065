using System.Collections.Generic;
using UserData;

namespace NewAssets.Scripts.DataClasses.MapData
{
    /// <summary>
    /// A level of a dungeon: its number on the map, the army that holds it and what beating it gives.
    /// </summary>
    public class LevelData
    {
        public int mapLevelData;
        public ArmyData enemyArmy = new ArmyData();
        public List<global::LevelReward> rewards = new List<global::LevelReward>();

        public List<global::LevelReward> GetRewards()
        {
            return rewards;
        }
    }
}
