using LogUtility;
using NewAssets.Scripts.PlatformScripts;
using NewAssets.Scripts.UtilScripts;
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using UtilScripts.ControlScripts;

/// <summary>
/// The loading screen: it logs the player in and loads the profile, then its start button takes the
/// player to the castle. It also holds the client-version check and the way back to the login.
/// </summary>
public class LoadingScreen : MonoBehaviourExt
{
    public static LoadingScreen instance { get; private set; }

    /// <summary>
    /// True while the client-version check runs: payments are not set up and a Facebook sign-in waits.
    /// </summary>
    public static bool WaitingForCheckVersion { get; set; }

    public static bool ProfileLoaded { get; private set; }

    public GameObject startButton;

    private static string _account;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        ButtonEventListener.AddFunctionToButton(startButton, OnStartClick);
    }

    public static bool canInitPayment()
    {
        return !WaitingForCheckVersion;
    }

    /// <summary>
    /// Back to the loading screen, logged in again: with the account the account check is on, when a
    /// check runs, or else with this device's own.
    /// </summary>
    public static void Relogin()
    {
        CustomLogger.Log("LoadingScreen: relogin");
        Login(CheckedAccount() ?? LoginHelper.GetDeviceId());
    }

    /// <summary>
    /// The account the account check is on, when a check runs; otherwise null.
    /// </summary>
    private static string CheckedAccount()
    {
        AccountCheckScript check = AccountCheckScript.Getinstance();
        return check != null && !string.IsNullOrEmpty(check.curAccount) ? check.curAccount : null;
    }

    /// <summary>
    /// A Facebook sign-in the server confirmed lets the loading go on, with the Facebook account,
    /// unless an account check runs.
    /// </summary>
    private void Update()
    {
        if (FbScript.canLoad && CheckedAccount() == null && _account != FbScript.user_fb_id)
            Login(FbScript.user_fb_id);
    }

    private static void Login(string account)
    {
        _account = account;
        ProfileLoaded = false;
        instance.gameObject.SetActive(true);
        ProfileHandler.Instance.Login(account, profile =>
        {
            if (account == _account)
                OnProfileLoaded(profile);
        });
    }

    private static void OnProfileLoaded(ProfileHandler.Profile profile)
    {
        NameModule.MyProfileId = profile.id;
        GuildsModule.instance.Load(profile.guild);
        ProfileLoaded = true;
        ActivityMonitor.Locked = false;
        CustomLogger.Log("LoadingScreen: profile " + profile.id + " loaded");
    }

    public static void ShowButtons()
    {
        instance.gameObject.SetActive(true);
        CustomLogger.Log("LoadingScreen: login buttons shown");
    }

    /// <summary>
    /// The start button can be pressed: the profile is loaded and the screen is up.
    /// </summary>
    public bool CanStartFakeLoad()
    {
        return ProfileLoaded && gameObject.activeSelf;
    }

    public void FakeStartLoadClick()
    {
        OnStartClick();
    }

    private void OnStartClick()
    {
        if (!ProfileLoaded)
            return;
        gameObject.SetActive(false);
        WindowSwitcher.GoToCastle();
    }
}
