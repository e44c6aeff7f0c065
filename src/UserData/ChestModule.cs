using System.Collections.Generic;
using NewAssets.Scripts.DataClasses;

namespace UserData
{
    /// <summary>
    /// The chests in the player's slots, held in memory.
    /// </summary>
    public class ChestModule
    {
        private static ChestModule _instance;

        /// <summary>
        /// The chest slots still free.
        /// </summary>
        public int freeSlots = 4;

        public static ChestModule Instance
        {
            get { return _instance ?? (_instance = new ChestModule()); }
        }

        /// <summary>
        /// True while a slot is free for another chest.
        /// </summary>
        public bool canAddChest
        {
            get { return freeSlots > 0; }
        }

        /// <summary>
        /// Opens the chest at once: its resources go to the player, and its rewards are given back. The
        /// flags, counts and tag the callers pass change nothing here.
        /// </summary>
        public List<LevelReward> OpenChest(ChestData chest, bool flag1, int count1, int count2, bool flag2, string tag)
        {
            foreach (LevelReward reward in chest.rewards)
                if (reward.type == LevelReward.RewardType.Resource)
                    UserResourceModule.instance.ChangeResource(reward.resource, reward.quantity);
            return chest.rewards;
        }
    }
}
