using System.Collections.Generic;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// One monster of a player's army or collection. skills and skillValues are read by the same index.
    /// </summary>
    public class MonsterData
    {
        public int monster_id;
        public MonsterStaticData staticData;
        public bool is_warlord;
        public List<SkillStaticData> skills = new List<SkillStaticData>();
        public List<string> skillValues = new List<string>();

        /// <summary>
        /// The promote step reached, its souls, whether the player has seen it and its might in a fight.
        /// </summary>
        public int promote_num;
        public int souls;
        public bool discovered;
        public int power;

        /// <summary>
        /// The localized name of its kind.
        /// </summary>
        public string GetName()
        {
            return Localization.Localize(staticData.name);
        }
    }
}
