using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    public static class ApplicationExt
    {
        /// <summary>
        /// True in play mode, false outside it.
        /// </summary>
        public static bool IsPlaying
        {
            get { return Application.isPlaying; }
        }
    }
}
