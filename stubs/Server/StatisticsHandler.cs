// Stand-in for the game's server client (NortetiaClient's StatisticsHandler): the server's session
// statistics. It records each session start and end of the signed-in profile, and logs it.
using System.Collections.Generic;
using UnityEngine;

namespace NortetiaClient
{
    public class StatisticsHandler
    {
        public static readonly StatisticsHandler instance = new StatisticsHandler();

        /// <summary>
        /// The sessions reported so far, oldest first: the profile and "started" or "ended".
        /// </summary>
        public readonly List<string> sessions = new List<string>();

        public void SessionStartedStatistics()
        {
            Record("started");
        }

        public void SessionEndedStatistics()
        {
            Record("ended");
        }

        private void Record(string what)
        {
            sessions.Add(UserData.NameModule.MyProfileId + " " + what);
            Debug.Log("Server: session " + what + " for " + UserData.NameModule.MyProfileId);
        }
    }
}
