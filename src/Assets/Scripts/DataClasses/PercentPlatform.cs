using UnityEngine;

namespace Assets.Scripts.DataClasses
{
    /// <summary>
    /// The share of users, in percent, that an A/B test takes on a platform.
    /// </summary>
    public class PercentPlatform
    {
        public PercentPlatform(int percent, RuntimePlatform platform)
        {
            Percent = percent;
            Platform = platform;
        }

        public int Percent { get; private set; }

        public RuntimePlatform Platform { get; private set; }
    }
}
