using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.MonsterParams;

namespace NewAssets.Scripts.Data_Helpers
{
    /// <summary>
    /// The event's mastery boosts: the whole tiers a monster of a rarity gains in a league. None is set
    /// by default.
    /// </summary>
    public static class QuestEventMasteringDataHelper
    {
        public static readonly Dictionary<KeyValuePair<int, Rarity>, int> BoostLevels = new Dictionary<KeyValuePair<int, Rarity>, int>();

        public static int GetBoostLevel(int league, Rarity rarity)
        {
            int boost;
            return BoostLevels.TryGetValue(new KeyValuePair<int, Rarity>(league, rarity), out boost) ? boost : 0;
        }
    }
}
