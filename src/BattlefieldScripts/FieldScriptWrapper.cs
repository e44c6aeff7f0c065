namespace BattlefieldScripts
{
    /// <summary>
    /// The battlefield; the battle's start parameters are described by its nested types.
    /// </summary>
    public class FieldScriptWrapper
    {
        public class StartBattleArmyParams
        {
            public enum BattleType
            {
                PvP,
                Tournament,
                Survival,
                Training,
                Dungeon,
                TavernBrawl,
                Replay,
                TestAI
            }

            /// <summary>
            /// The kind of battle, its level, the army the player fights and whether it plays itself.
            /// </summary>
            public BattleType type;
            public NewAssets.Scripts.DataClasses.MapData.LevelData level;
            public global::UserData.ArmyData enemyArmy;
            public bool autoFight;
        }
    }
}
