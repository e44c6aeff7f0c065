/*
 * Eighteen reward sources, from Daily at 0, the default, through Raids at 17. The values are
 * implicit, so inserting a member renumbers all that follow it.
 */
namespace NewAssets.Scripts.DataClasses {
    
    public enum RewardSource {
        
        Daily,
        
        Novice,
        
        Reengagement,
        
        LearnerProgress,
        
        NotificationWakeup,
        
        Recharge,
        
        Invite,
        
        Request,
        
        SeasonEnd,
        
        FriendGift,
        
        Tournament,
        
        Custom,
        
        Subscription,
        
        GuildWar,
        
        GuildDaily,
        
        GuildPurchase,
        
        Event,
        
        Raids,
    }
}
