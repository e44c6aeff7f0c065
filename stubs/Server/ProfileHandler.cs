// Stand-in for the game's server client (NortetiaClient's ProfileHandler): the player's profile on the
// server, which records each action the player registers.
using System.Collections.Generic;

namespace NortetiaClient
{
    public class ProfileHandler
    {
        public enum ActionType
        {
            SpeedupRaidForces,
            DiscoverRaidForces,
            HideRaidForces,
            DiscoverForces
        }

        public static readonly ProfileHandler Instance = new ProfileHandler();

        /// <summary>
        /// The actions registered so far, with their data, oldest first.
        /// </summary>
        public readonly List<KeyValuePair<ActionType, string>> registeredActions = new List<KeyValuePair<ActionType, string>>();

        public void RegisterAction(ActionType action, string data)
        {
            registeredActions.Add(new KeyValuePair<ActionType, string>(action, data));
        }
    }
}
