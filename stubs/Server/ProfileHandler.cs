// Stand-in for the game's server client (NortetiaClient's ProfileHandler): the player's profile on the
// server, found by the account it was made for on its first login; it records each action the player
// registers and checks a Facebook sign-in.
using System;
using System.Collections.Generic;
using Facebook.Unity;
using NewAssets.Scripts.PlatformScripts;
using NewAssets.Scripts.UtilScripts;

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

        public class Profile
        {
            public string id;
            public string guild;
        }

        public static readonly ProfileHandler Instance = new ProfileHandler();

        /// <summary>
        /// The profiles the server keeps, by the account they belong to.
        /// </summary>
        public readonly Dictionary<string, Profile> profiles = new Dictionary<string, Profile>();

        /// <summary>
        /// The actions registered so far, with their data, oldest first.
        /// </summary>
        public readonly List<KeyValuePair<ActionType, string>> registeredActions = new List<KeyValuePair<ActionType, string>>();

        /// <summary>
        /// Logs the account in: its profile, made on its first login, is the answer.
        /// </summary>
        public void Login(string account, Action<Profile> onLoaded)
        {
            ServerConnection.Answer(() =>
            {
                Profile profile;
                if (!profiles.TryGetValue(account, out profile))
                    profiles[account] = profile = new Profile { id = "profile" + (profiles.Count + 1) };
                onLoaded(profile);
            });
        }

        public void RegisterAction(ActionType action, string data)
        {
            registeredActions.Add(new KeyValuePair<ActionType, string>(action, data));
        }

        /// <summary>
        /// Sign-in with a Facebook token: the server asks Facebook whose token it is and answers FbScript.CheckBd
        /// with the hash of that user, the token and the suffix it shares with the client; a token Facebook
        /// never issued gets an empty answer.
        /// </summary>
        public void CheckFbAuth(string fbAccessToken)
        {
            string user = FacebookHost.UserOf(fbAccessToken);
            string hash = user == null ? string.Empty : (user + fbAccessToken + FbScript.AuthHashSuffix).GetMD5();
            ServerConnection.Answer(() => FbScript.CheckBd(hash));
        }
    }
}
