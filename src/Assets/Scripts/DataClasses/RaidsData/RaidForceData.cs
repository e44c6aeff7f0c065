using System;

namespace Assets.Scripts.DataClasses.RaidsData
{
    /// <summary>
    /// A raid force on the map: its troops, whether they are hidden from other players, and its
    /// march, all times in server time.
    /// </summary>
    public class RaidForceData
    {
        public long Id { get; set; }

        /// <summary>
        /// Negative while the troops are hidden from this player.
        /// </summary>
        public int Power { get; set; }

        public bool Hidden { get; set; }

        public bool IsMe { get; set; }

        public int TimesDiscovered { get; set; }

        public int TimesHidden { get; set; }

        public bool IsGoToFight { get; set; }

        public DateTime ArriveTime { get; set; }

        public DateTime ComeBackTime { get; set; }
    }
}
