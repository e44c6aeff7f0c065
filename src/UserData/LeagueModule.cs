namespace UserData
{
    /// <summary>
    /// The player's league, held in memory.
    /// </summary>
    public class LeagueModule
    {
        private static LeagueModule _instance;

        public int CurLeague;

        public static LeagueModule instance
        {
            get { return _instance ?? (_instance = new LeagueModule()); }
        }
    }
}
