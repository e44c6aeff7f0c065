/*
 * Runs Facebook sign-in at startup. It initializes the SDK, then either reuses the current session
 * or starts a read-permission login, and passes the token to ProfileHandler.Instance.CheckFbAuth.
 * CheckBd then accepts or rejects a hash by comparing it with the MD5 of the stored user id, token
 * and suffix. Static fields carry the user id, token and load flags between these steps.
 * Permissions the user declined are saved in PlayerPrefs with the time of refusal and left out of
 * login requests for ten days.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LogUtility;
using Newtonsoft.Json;
using NewAssets.Scripts.UtilScripts;
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UtilScripts;
using UtilScripts.Common;

namespace NewAssets.Scripts.PlatformScripts
{
    public sealed class FbScript : MonoBehaviour
	{
		private static FbScript _instance = null;
		private static string _user_fb_id;
		private static bool _reqSend = false;
		private static bool _canLoad = false;
		private static string hexEncodeToken;
		private Dictionary<string, DateTime> deniedPermissionsDict;

		private static readonly List<string> RequiredPermissions = new List<string>
		{
			"public_profile",
			"user_friends",
		};
		private static readonly string DeniedPermissionsKey = "fbPermissionsDenied";
		internal const string AuthHashSuffix = "mightypartythegame";

		public static bool canSendStat
		{
			get { return Facebook.Unity.FB.IsInitialized; }
		}

		public static FbScript instance
		{
			get
			{
				if (_instance == null)
				{
					// On first access this looks up a scene object named "FbScript"; if that
					// object is absent, the GetComponent call throws NullReferenceException.
					_instance = GameObject.Find("FbScript").GetComponent<FbScript>();
				}
				return _instance;
			}
		}

		public static string user_fb_id
		{
			get { return _user_fb_id; }
		}

		public static void OnReload()
		{
			// Clears the load flag so loading stays blocked until CheckBd verifies the new login.
			_canLoad = false;
			instance.TryToInitFb();
		}

		public void TryToInitFb(bool onlyInit = false, VoidDelegate callback = null)
		{
			// With onlyInit the SDK is initialized but no login starts; the callback runs after
			// initialization in both branches.
			if (!Facebook.Unity.FB.IsInitialized) Facebook.Unity.FB.Init(() => {
				if (!onlyInit) InitCallback();
				callback.SafeInvoke();
			});
			else
			{
				if (!onlyInit) SetAplicationReadyToStart();
				callback.SafeInvoke();
			}
		}

		public static bool canLoad
		{
			get { return _canLoad; }
		}

		private TimeSpan PermissionsResetTime => TimeSpan.FromDays(10);

		public static void CheckBd(string hash)
		{
			Debug.Log("CheckBd");

			// For user id "42" and token "abc", the hashed string is "42abcmightypartythegame".
			string rawHash = _user_fb_id + hexEncodeToken + AuthHashSuffix;
			string md5Hash = rawHash.GetMD5();
			bool same = md5Hash == hash;
			if (same)
			{
				_canLoad = true;
				_reqSend = false;
				LoginHelper.currentType = LoginHelper.LoginType.Facebook;
			}
			else
			{
				// On a mismatch this logs out and forgets stored refusals, so the next login asks
				// for every required permission again.
				FbScript.instance.Logout();
				instance.ResetDeniedPermissions();
				LoadingScreen.Relogin();
				InfoWindow.ShowWindow(InfoWindow.Situation.fb_auth_error);
			}
		}

		private void AuthCallback(Facebook.Unity.ILoginResult result)
		{
			// Any result that is not a LoginResult is handled as a null result.
			if (!(result is Facebook.Unity.LoginResult))
				OnFBLoginCallback(null);
			else
				OnFBLoginCallback(result as Facebook.Unity.LoginResult);
		}

		private void OnFBLoginCallback(Facebook.Unity.LoginResult result)
		{
			CustomLogger.Log("**AuthCallback return");
			// && binds tighter than ||, so this branch catches an error on a non-null result or an
			// SDK that is not logged in; a null result while logged in falls to the next branch.
			if (result != null && result.Error != null || !Facebook.Unity.FB.IsLoggedIn)
			{
				Facebook.Unity.FB.LogOut();
				CustomLogger.Log("***User cancelled login");
				LoadingScreen.Relogin();
			}
			else if (result == null)
			{
				CustomLogger.Log("***User cancelled login with result == null");
				LoadingScreen.Relogin();
			}
			else
			{
				CustomLogger.LogError($"Granted permissions: {result.AccessToken.Permissions.ToJson()}");
				// Every required permission missing from the granted token is recorded as denied.
				UpdateDeniedPermissions(RequiredPermissions.Where(a => !result.AccessToken.Permissions.Contains(a)).ToList());
				OnFBLoginSuccess(result.AccessToken.TokenString, result.AccessToken.UserId);
			}
		}

		private static IEnumerator LoadingQueue(string tokenString, string userFbId)
		{
			yield return new WaitUntil(() => !LoadingScreen.WaitingForCheckVersion);

			instance.OnFBLoginSuccess(tokenString, userFbId);


		}

		private void OnFBLoginSuccess(string tokenString, string userFbId)
		{
			// Login is deferred while the version check runs; LoadingQueue waits until the check
			// clears and then calls this method again.
			if (LoadingScreen.WaitingForCheckVersion)
			{
				Initializer.instance.StartCoroutine(LoadingQueue(tokenString, userFbId));
				return;
			}

			_user_fb_id = userFbId;
			_reqSend = true;
			_canLoad = false;
			hexEncodeToken = tokenString;
			ProfileHandler.Instance.CheckFbAuth(hexEncodeToken);
		}

		private void SetAplicationReadyToStart()
		{
			Dev2DevScript.SendUTMCompaing();
			// The existing session is reused unless some recorded refusal is older than ten days,
			// which forces a new login to ask again.
			if (Facebook.Unity.FB.IsLoggedIn && !HavePermissionsForUpdate())
			{
				OnFBLoginSuccess(Facebook.Unity.AccessToken.CurrentAccessToken.TokenString, Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
			}
			else
			{
				Facebook.Unity.FB.ActivateApp();
				Facebook.Unity.FB.LogInWithReadPermissions(GetPermissionsForLogin(), AuthCallback);
			}
		}

		public Dictionary<string, DateTime> DeniedPermissionsDict
		{
			get
			{
				if (deniedPermissionsDict == null)
				{
					// Loaded once from PlayerPrefs; an empty dictionary is used when
					// deserialization yields null.
					deniedPermissionsDict = PlayerPrefs.GetString(DeniedPermissionsKey).JsonStringToObject<Dictionary<string, DateTime>>() ?? new Dictionary<string, DateTime>();
				}

				return deniedPermissionsDict;
			}
		}

		private void ResetDeniedPermissions()
		{
			deniedPermissionsDict = null;
			PlayerPrefs.DeleteKey(DeniedPermissionsKey);
		}


		private bool HavePermissionsForUpdate()
		{
			// A permission refused eleven days ago gives refusal time plus ten days earlier than
			// now, so this returns true.
			bool permissionRequestExpired = DeniedPermissionsDict.Any(a => a.Value + PermissionsResetTime < DateTime.Now);

			return permissionRequestExpired;
		}

		private List<string> GetPermissionsForLogin()
		{
			// A refusal still inside the ten-day window keeps that permission out of the request;
			// if user_friends was refused three days ago, only public_profile is requested.
			List<string> deniedPermissions = DeniedPermissionsDict.Where(a => a.Value + PermissionsResetTime > DateTime.Now).Select(a => a.Key).ToList();
			List<string> requestPermissions = RequiredPermissions.FindAll(a => !deniedPermissions.Contains(a));

			CustomLogger.LogError($"Permissions for login: {requestPermissions.ToJson()}");
			
			return requestPermissions;
		}

		private  void UpdateDeniedPermissions(List<string> deniedPermissions)
		{
			// Expired entries are removed first, iterating over a copied key list so the
			// dictionary can change during the loop.
			foreach (string deniedPermission in DeniedPermissionsDict.Keys.ToList())
			{
				if (DeniedPermissionsDict[deniedPermission] + PermissionsResetTime < DateTime.Now) DeniedPermissionsDict.Remove(deniedPermission);
			}

			// Only permissions not already listed are added, so an existing refusal keeps its
			// original timestamp.
			foreach (string deniedPermission in deniedPermissions.Where(deniedPermission => !DeniedPermissionsDict.ContainsKey(deniedPermission)))
			{
				DeniedPermissionsDict.Add(deniedPermission, DateTime.Now);
			}

			CustomLogger.LogError($"Denied permissions: {DeniedPermissionsDict.ToJson()}");
			PlayerPrefs.SetString(DeniedPermissionsKey, DeniedPermissionsDict.ToJson());
		}

		private void InitCallback()
		{
			// If the SDK still reports itself uninitialized, login is skipped and the
			// loading-screen buttons are shown instead.
			if (Facebook.Unity.FB.IsInitialized)
			{
				SetAplicationReadyToStart();
			}
			else
			{
				CustomLogger.Log("Failed to Initialize the Facebook SDK");
				LoadingScreen.ShowButtons();
			}
		}

		public void Logout()
		{
			Facebook.Unity.FB.LogOut();
		}
	}
}
