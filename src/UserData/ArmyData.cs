using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;

namespace UserData
{
    /// <summary>
    /// An army: its warlord and the monsters that fight beside it.
    /// </summary>
    public class ArmyData
    {
        public MonsterData warlord;
        public List<MonsterData> monsters = new List<MonsterData>();

        /// <summary>
        /// The might of the army: the power of its warlord and of each of its monsters, added up.
        /// </summary>
        public int GetArmyPower()
        {
            int power = warlord == null ? 0 : warlord.power;
            foreach (MonsterData monster in monsters)
                power += monster.power;
            return power;
        }
    }
}
