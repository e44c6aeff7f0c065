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
            /// The army the player fights.
            /// </summary>
            public global::UserData.ArmyData enemyArmy;
        }
    }
}
