namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The game's settings, with plain default values.
    /// </summary>
    public static class Constants
    {
        public static bool AndroidBackButtonLockedGlobal = false;
        public static float AiPlacementDelay = 1f;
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
