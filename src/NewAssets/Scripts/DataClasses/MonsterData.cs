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
    }
}
