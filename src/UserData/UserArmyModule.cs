using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.DataClasses.MapData;

namespace UserData
{
    /// <summary>
    /// The player's army and the monsters the player owns, held in memory.
    /// </summary>
    public class UserArmyModule
    {
        private static UserArmyModule _instance;

        public readonly ArmyData army = new ArmyData();
        public readonly List<MonsterData> monsters = new List<MonsterData>();

        public static UserArmyModule instance
        {
            get { return _instance ?? (_instance = new UserArmyModule()); }
        }

        /// <summary>
        /// A new army for the level's fight, of the level's warlord and monsters, so the fight can
        /// change it without touching the level.
        /// </summary>
        public static ArmyData BuildDungeonArmy(LevelData level)
        {
            return new ArmyData { warlord = level.enemyArmy.warlord, monsters = new List<MonsterData>(level.enemyArmy.monsters) };
        }

        public ArmyData GetArmyData()
        {
            return army;
        }

        /// <summary>
        /// The player's own monster of that kind, or null when the player has none.
        /// </summary>
        public MonsterData GetMonster(int monsterId)
        {
            return monsters.Find(m => m.monster_id == monsterId);
        }
    }
}
