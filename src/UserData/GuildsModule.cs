namespace UserData
{
    /// <summary>
    /// The player's guild, as the loaded profile tells it, held in memory.
    /// </summary>
    public class GuildsModule
    {
        public static readonly GuildsModule instance = new GuildsModule();

        private bool _loaded;
        private string _guild;

        /// <summary>
        /// Takes the guild from the loaded profile; null when the player is in none.
        /// </summary>
        public void Load(string guild)
        {
            _loaded = true;
            _guild = guild;
        }

        public bool GuildsLoadedAndUnlocked()
        {
            return _loaded;
        }

        public bool InGuild()
        {
            return _guild != null;
        }
    }
}
