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
        /// The screens; one of them is shown at a time.
        /// </summary>
        private static readonly string[] Screens =
        {
            MainWindow.NAME, MetaGameWindow.NAME, PvPWindow.NAME, BattlefieldWindow.NAME, GuildManageWindow.NAME, DungeonsWindow.NAME
        };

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
            CurrentBattle = new FieldScriptWrapper.StartBattleArmyParams { enemyArmy = npcArmy };
            WindowManager.HideWindow(DungeonStartWindow.NAME);
            GoTo(BattlefieldWindow.NAME);
            if (autofight)
                BattlefieldWindow.instance.FakeAutoFight();
        }

        /// <summary>
        /// Shows the screen and hides the others.
        /// </summary>
        public static void GoTo(string screen)
        {
            foreach (string name in Screens)
                if (name != screen)
                    WindowManager.HideWindow(name);
            WindowManager.ShowWindow(screen);
        }

        public static void GoToCastle()
        {
            GoTo(MainWindow.NAME);
        }

        /// <summary>
        /// Goes to the PvP screen; the option the callers pass changes nothing here.
        /// </summary>
        public static void GoToPvP(bool option)
        {
            GoTo(PvPWindow.NAME);
        }

        public static void GoToGuilds()
        {
            GoTo(GuildManageWindow.NAME);
        }

        /// <summary>
        /// Leaves the PvP screen for the battle against the opponent's army.
        /// </summary>
        public static void GoToPvPFight(ArmyData opponent)
        {
            CurrentBattle = new FieldScriptWrapper.StartBattleArmyParams { enemyArmy = opponent };
            GoTo(BattlefieldWindow.NAME);
        }
    }
}
