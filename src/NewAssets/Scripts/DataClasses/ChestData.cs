using System.Collections.Generic;

namespace NewAssets.Scripts.DataClasses
{
    /// <summary>
    /// A kind of chest: its name, description, opening time in seconds, how dear speeding it up is and
    /// what it holds.
    /// </summary>
    public class ChestData
    {
        public string name;
        public string descr;
        public int openTime;
        public float speedMultiplier = 1f;
        public List<global::LevelReward> rewards = new List<global::LevelReward>();
    }
}
