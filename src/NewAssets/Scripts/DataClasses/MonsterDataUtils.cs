using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.DataClasses
{
    public static class MonsterDataUtils
    {
        /// <summary>
        /// True when the monster's kind passes every filter.
        /// </summary>
        public static bool MonsterFits(List<FilterData> filters, MonsterData monster)
        {
            MonsterStaticData kind = monster.staticData;
            return filters.TrueForAll(f => (f.race == Race.No || f.race == kind.race)
                                           && (f.rarity == Rarity.NO || f.rarity == kind.rarity)
                                           && (f.monsterClass == Class.NoClass || f.monsterClass == kind.monsterClass));
        }
    }
}
