using UserData;

namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// A feature that opens once the player's league reaches the given one.
    /// </summary>
    public class LeagueLock
    {
        public int league;

        public bool IsUnlocked()
        {
            return LeagueModule.instance.CurLeague >= league;
        }
    }
}
