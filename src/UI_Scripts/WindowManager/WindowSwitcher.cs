using BattlefieldScripts;
using NewAssets.Scripts.DataClasses.MapData;
using UserData;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// Moves the player between the game's screens.
    /// </summary>
    public static class WindowSwitcher
    {
        /// <summary>
        /// The battle gone to last.
        /// </summary>
        public static FieldScriptWrapper.StartBattleArmyParams CurrentBattle { get; private set; }

        /// <summary>
        /// Leaves the dungeon map for the battle of the level against the army, played by the player or
        /// by itself.
        /// </summary>
        public static void GoToDungeonFight(LevelData level, bool autofight, ArmyData npcArmy)
        {
            CurrentBattle = new FieldScriptWrapper.StartBattleArmyParams
            {
                type = FieldScriptWrapper.StartBattleArmyParams.BattleType.Dungeon,
                level = level,
                enemyArmy = npcArmy,
                autoFight = autofight
            };
            WindowManager.HideWindow(DungeonStartWindow.NAME);
            WindowManager.HideWindow(DungeonsWindow.NAME);
            WindowManager.ShowWindow(BattlefieldWindow.NAME);
        }
    }
}
