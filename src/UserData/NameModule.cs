namespace UserData
{
    /// <summary>
    /// The player's names, held in memory.
    /// </summary>
    public class NameModule
    {
        /// <summary>
        /// The id of the player's profile on the server; null until a profile is loaded.
        /// </summary>
        public static string MyProfileId { get; set; }
    }
}
