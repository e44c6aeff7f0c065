using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.DataClasses
{
    public static class MonsterDataUtils
    {
        /// <summary>
        /// The kinds of monster, by id.
        /// </summary>
        public static readonly Dictionary<int, MonsterStaticData> Kinds = new Dictionary<int, MonsterStaticData>();

        public static Rarity GetRarityByMonsterId(int monsterId)
        {
            return Kinds[monsterId].rarity;
        }

        /// <summary>
        /// A new monster of that kind, not the player's. The flags the callers pass change nothing here.
        /// </summary>
        public static MonsterData CreateMonster(int monsterId, bool flag1, bool flag2)
        {
            return new MonsterData { monster_id = monsterId, staticData = Kinds[monsterId] };
        }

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
