using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// The design data of one kind of monster, shared by every monster of that kind.
    /// </summary>
    public class MonsterStaticData
    {
        public Race race;
        public Rarity rarity;
        public Class monsterClass;

        /// <summary>
        /// The localization key of the kind's name.
        /// </summary>
        public string name;

        /// <summary>
        /// The souls each promote step takes, by the step's number; there are as many tiers as steps.
        /// </summary>
        public Dictionary<int, int> promoteDataDict = new Dictionary<int, int>();
    }
}
