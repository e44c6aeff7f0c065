/*
 * Nineteen resource kinds, from No at 0 to PitKeys at 18; C# allows the trailing comma after
 * PitKeys.
 */
namespace NewAssets.Scripts.DataClasses {
    
    public enum ResourceType {
        
        No,
        
        Gold,
        
        Gems,
        
        DungeonPoints,
        
        SurvivalPoints,
        
        /// <summary>
        /// The three EvolvePoints members follow the Order, Nature, Chaos order of Race and hold 5
        /// to 7.
        /// </summary>
        EvolvePointsOrder,
        
        EvolvePointsNature,
        
        EvolvePointsChaos,
        
        Shards,
        
        PalPoints,
        
        GoldDust,
        
        DungeonKeys,
        
        QuestEventResource,
        
        FriendCoins,
        
        Influence,
        
        RaidCoins,
        
        Contribution,
        
        Elixir,
        
        PitKeys,
    }
}
