namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The game's settings, with plain default values.
    /// </summary>
    public static class Constants
    {
        public static bool AndroidBackButtonLockedGlobal = false;
        public static float AiPlacementDelay = 1f;
    }
}
