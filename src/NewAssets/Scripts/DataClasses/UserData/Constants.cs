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
        /// The most seconds since a purchase for it to count as recent, when UseTimeConstrainForAutoRestore is on.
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
    }
}
