using System;

namespace Assets.Scripts.Managers
{
    public static class RaidsUtil
    {
        /// <summary>
        /// The time left as the raid map shows it, hours:minutes:seconds, e.g. 01:05:09.
        /// </summary>
        public static string GetDateFormatForRaidMap(TimeSpan remaining)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
        }
    }
}
