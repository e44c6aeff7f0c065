namespace NewAssets.Scripts.UtilScripts
{
    public static class GameSettings
    {
        /// <summary>
        /// When true, music, ambient tracks and atlases come from the downloaded static content.
        /// </summary>
        public static bool loadFromAssets = false;
    }
}
