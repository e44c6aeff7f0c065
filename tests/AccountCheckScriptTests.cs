/*
 * Drives the AccountCheckScript singleton, which steps through accounts one by one, frame by frame
 * through EngineHost. The constructor seeds the state both tests rely on: a warlord of power 50
 * and a stored profile for "checker2". The first test logs in through Facebook, starts a check
 * with no list and inspects where it stops. The second stops a check early and looks at what is
 * left.
 */
using System.Collections.Generic;
using Facebook.Unity;
using NewAssets.Scripts.DataClasses;
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class AccountCheckScriptTests : SceneTest
{
    private readonly AccountCheckScript _check;

    public AccountCheckScriptTests()
    {
        _check = AccountCheckScript.Getinstance();
        UserArmyModule.instance.army.warlord = new MonsterData { power = 50 };
        ProfileHandler.Instance.profiles["checker2"] = new ProfileHandler.Profile { id = "guild member", guild = "Knights" };
    }

    [Fact]
    public void WalksEachAccountOfTheAssetThroughTheGameAndEnds()
    {
        LoadingScreen.WaitingForCheckVersion = false;
        FacebookHost.SetUser("fb", "public_profile");
        EngineHost.Run(0.1f);
        Assert.Equal(ProfileHandler.Instance.profiles["fb"].id, NameModule.MyProfileId);
        var played = new List<float>();
        _check.StartCheck();

        // 3500 frames bound the whole walk. A time scale is recorded only while the battlefield
        // window shows, and each value only once, so finding 4 below means a battle ran at four
        // times speed.
        for (int i = 0; i < 3500; i++)
        {
            EngineHost.Frame();
            if (WindowScriptCore<BattlefieldWindow>.IsInstantiatedAndShown() && !played.Contains(Time.timeScale))
                played.Add(Time.timeScale);
        }

        // At the end checker2, the last account, is current, the list is used up and checker2's
        // seeded profile id is active. checker1 must also have a profile by then, the time scale
        // must be back to 1, and the guild window must be left on its map tab.
        Assert.Equal("checker2", _check.curAccount);
        Assert.Empty(_check.accounts);
        Assert.Equal("guild member", NameModule.MyProfileId);
        Assert.True(ProfileHandler.Instance.profiles.ContainsKey("checker1"));
        Assert.Contains(4f, played);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(WindowScriptCore<LevelCompletedWindow>.IsInstantiatedAndShown());
        GuildManageWindow guilds = WindowScriptCore<GuildManageWindow>.instance;
        Assert.Equal((false, false, true), (guilds.membersTab.activeSelf, guilds.shopTab.activeSelf, guilds.mapTab.activeSelf));
    }

    [Fact]
    public void StopCheckLeavesTheRestInTheListAndASecondInstanceThrows()
    {
        // The check is stopped after one second, and the further 30 s show that it does not carry
        // on: only "a" has left the list, and the main window is not shown.
        _check.StartCheck(new List<string> { "a", "b", "c" });
        EngineHost.Run(1f);
        _check.StopCheck();
        EngineHost.Run(30f);

        Assert.Equal(new[] { "b", "c" }, _check.accounts);
        Assert.False(WindowScriptCore<MainWindow>.IsInstantiatedAndShown());
        // Adding a second component of the script must write this message to the log.
        string log = CaptureLog(() => new GameObject("Second").AddComponent<AccountCheckScript>());
        Assert.Contains("AccountCheckScript second instance!", log);
    }
}
