namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The game's settings, with plain default values.
    /// </summary>
    public static class Constants
    {
        public static bool AndroidBackButtonLockedGlobal = false;
        public static float AiPlacementDelay = 1f;

        /// <summary>
        /// The most seconds since a purchase for it to count as recent; UseTimeConstrainForAutoRestore counts every purchase as recent.
        /// </summary>
        public static int PurchaseAutoRestoreTime = 86400;
        public static bool UseTimeConstrainForAutoRestore = true;
        public static bool PrintFullReceiptHistory = false;
        public static bool CheckProcessedTransactions = true;
        public static int AppleReciepsPortionSize = 10;
        public static float AppleReciepsPortionCooldown = 1f;
        public static float DungLevelToMaster = 5f;
        public static int EventMasteringPerBattle = 5;
        public static float DungeonMightVeryHardDist = -0.3f;
        public static float DungeonMightHardDist = -0.1f;
        public static float DungeonMightEasyDist = 0.1f;
        public static float DungeonMightVeryEasyDist = 0.3f;
        public static int dungeon_boss_refresh_cost = 10;
        public static int dungeon_event_refresh_coef = 2;
        public static bool show_notif_window = true;
        public static int accept_notif_window_days = 7;
        public static LeagueLock accept_notif_window_league_lock = new LeagueLock();

        /// <summary>
        /// Seconds away after which a restart is offered, for example 600; -1 turns the check off.
        /// </summary>
        public static float inactivity_time_to_reset = 600f;

        /// <summary>
        /// The settings are read: here they are the defaults above, there from the start.
        /// </summary>
        public static bool Inited = true;
    }
}
