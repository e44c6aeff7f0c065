/*
 * Exercises FbScript's sign-in flow against FacebookHost and the EngineHost frame loop, reading
 * the results from captured console output, static flags and the denied-permissions JSON kept in
 * PlayerPrefs. The constructor clears the login type and the version-check wait, so sign-in can
 * proceed on the first frame of the scene SceneTest builds. Cases seed a user with SetUser,
 * advance frames, then check FbScript.canLoad, user_fb_id and LoginHelper.currentType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Facebook.Unity;
using NewAssets.Scripts.PlatformScripts;
using NewAssets.Scripts.UtilScripts;
using Newtonsoft.Json;
using UI_Scripts.WindowManager;
using UnityEngine;
using Xunit;

public class FbScriptTests : SceneTest
{
    /// <summary>
    /// PlayerPrefs key holding denied permissions as a JSON map from permission name to the time of
    /// denial.
    /// </summary>
    private const string DeniedKey = "fbPermissionsDenied";

    public FbScriptTests()
    {
        LoginHelper.currentType = LoginHelper.LoginType.None;
        LoadingScreen.WaitingForCheckVersion = false;
    }

    /// <summary>
    /// Call only after a sign-in has stored this key.
    /// </summary>
    private static Dictionary<string, DateTime> Denied()
    {
        return JsonConvert.DeserializeObject<Dictionary<string, DateTime>>(PlayerPrefs.GetString(DeniedKey));
    }

    [Fact]
    public void WithoutAUserTheLoginIsCancelledAndTheLoadingScreenRelogsIn()
    {
        string log = CaptureLog(() => EngineHost.Run(0.1f));
        Assert.True(FB.IsInitialized);
        Assert.Contains("***User cancelled login", log);
        Assert.Contains("LoadingScreen: relogin", log);
        Assert.False(FbScript.canLoad);
    }

    [Fact]
    public void AUserIsSignedInWhenTheServerConfirmsAndDenialsAreAskedAgainAfterTenDays()
    {
        // An eleven-day-old denial is past the ten-day window, so user_friends is requested again
        // and its timestamp is renewed to now.
        PlayerPrefs.SetString(DeniedKey, JsonConvert.SerializeObject(new Dictionary<string, DateTime> { { "user_friends", DateTime.Now.AddDays(-11) } }));
        FacebookHost.SetUser("u1", "public_profile");
        // The first frame only sends the request, and canLoad stays false until the next frame
        // brings the server's confirmation.
        string log = CaptureLog(() => EngineHost.Frame());
        Assert.Contains("Permissions for login: [\"public_profile\",\"user_friends\"]", log);
        Assert.True(Denied()["user_friends"] > DateTime.Now.AddMinutes(-1));
        Assert.False(FbScript.canLoad);

        EngineHost.Frame();
        Assert.True(FbScript.canLoad);
        Assert.Equal("u1", FbScript.user_fb_id);
        Assert.Equal(LoginHelper.LoginType.Facebook, LoginHelper.currentType);

        // OnReload drops canLoad and repeats the sign-in, which ends with the u1 profile set as
        // the player's profile.
        FbScript.OnReload();
        Assert.False(FbScript.canLoad);
        EngineHost.Run(0.1f);
        Assert.True(FbScript.canLoad);
        Assert.Equal(NortetiaClient.ProfileHandler.Instance.profiles["u1"].id, UserData.NameModule.MyProfileId);

        // After logout the renewed denial is recent, so user_friends is left out of the next
        // request.
        FbScript.instance.Logout();
        Assert.Contains("Permissions for login: [\"public_profile\"]", CaptureLog(() => FbScript.OnReload()));
    }

    [Fact]
    public void DuringTheVersionCheckTheSignInWaitsAndIsCheckedOnce()
    {
        LoadingScreen.WaitingForCheckVersion = true;
        FacebookHost.SetUser("u2", "public_profile", "user_friends");
        string log = CaptureLog(() =>
        {
            EngineHost.Run(0.2f);
            Assert.False(FbScript.canLoad);
            LoadingScreen.WaitingForCheckVersion = false;
            EngineHost.Run(0.1f);
        });
        Assert.True(FbScript.canLoad);
        // The server check runs exactly once, even though frames kept running during the wait.
        Assert.Single(log.Split('\n'), l => l == "CheckBd");
    }

    [Fact]
    public void AWrongHashLogsOutClearsDenialsRelogsInAndShowsTheAuthError()
    {
        FacebookHost.SetUser("u3", "public_profile");
        EngineHost.Run(0.1f);
        Assert.True(PlayerPrefs.HasKey(DeniedKey));

        // A mismatching hash logs out, removes the stored denials, relogs in and opens the info
        // window.
        string log = CaptureLog(() => FbScript.CheckBd("wrong"));
        Assert.False(FB.IsLoggedIn);
        Assert.False(PlayerPrefs.HasKey(DeniedKey));
        Assert.Contains("LoadingScreen: relogin", log);
        Assert.True(InfoWindow.IsInstantiatedAndShown());
        Assert.Equal("Facebook sign-in failed. Please log in again.", InfoWindow.instance.text.text);
    }
}
