using UnityEngine;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// A chest the player holds.
    /// </summary>
    public class ChestOwnedData
    {
        /// <summary>
        /// The gems that skip that many seconds of opening: one a started minute, times the multiplier,
        /// rounded up.
        /// </summary>
        public static int GetPriceForTime(int seconds, float multiplier)
        {
            return Mathf.CeilToInt(Mathf.CeilToInt(seconds / 60f) * multiplier);
        }
    }
}
