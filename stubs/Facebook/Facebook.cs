// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in stand-in: FB.Init succeeds, and nobody is
// signed in unless a test's own call sets a user with the permissions the user grants
// (FacebookHost.SetUser). A login then gives that user a new token holding the asked permissions that
// were granted; with no user set a login reports cancelled (no error, no token).
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
    }

    public class LoginResult : ILoginResult
    {
        internal LoginResult(AccessToken accessToken)
        {
            AccessToken = accessToken;
        }

        /// <summary>
        /// Null: a login here either succeeds or is cancelled.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public AccessToken AccessToken { get; private set; }
    }

    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            Permissions = permissions.ToList();
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; internal set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void ActivateApp()
        {
            UnityEngine.Debug.Log("Facebook: app activated");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (FacebookHost.UserId != null)
                AccessToken.CurrentAccessToken = FacebookHost.Issue((permissions ?? Enumerable.Empty<string>()).Intersect(FacebookHost.Granted));
            if (callback != null)
                callback(new LoginResult(AccessToken.CurrentAccessToken));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }
    }

    public static class FacebookHost
    {
        private static int _tokens;
        private static readonly Dictionary<string, string> Users = new Dictionary<string, string>();

        internal static string UserId;
        internal static string[] Granted = new string[0];

        /// <summary>
        /// The player who logs in from now on, and the permissions that player grants.
        /// </summary>
        public static void SetUser(string userId, params string[] grantedPermissions)
        {
            UserId = userId;
            Granted = grantedPermissions;
        }

        /// <summary>
        /// A fresh device: the SDK not initialized, nobody logged in, no user to log in.
        /// </summary>
        public static void Clear()
        {
            FB.IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            UserId = null;
            Granted = new string[0];
        }

        internal static AccessToken Issue(IEnumerable<string> permissions)
        {
            string token = "token" + ++_tokens;
            Users[token] = UserId;
            return new AccessToken(token, UserId, permissions);
        }

        /// <summary>
        /// The user the token was issued to, as Facebook answers a server; null for a token it never issued.
        /// </summary>
        internal static string UserOf(string token)
        {
            return token != null && Users.TryGetValue(token, out string user) ? user : null;
        }
    }
}
