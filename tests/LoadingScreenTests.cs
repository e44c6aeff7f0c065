/*
 * Walks the start flow. With ActivityMonitor locked, the first frame can't start the fake load.
 * The next frame loads the device's profile, unlocks the monitor and sets MyProfileId to that
 * profile's id. The start button then hides the loading screen and shows MainWindow.
 */
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class LoadingScreenTests : SceneTest
{
    [Fact]
    public void TheDeviceProfileLoadsThenTheStartButtonGoesToTheCastle()
    {
        ActivityMonitor.Locked = true;
        EngineHost.Frame();
        Assert.False(LoadingScreen.instance.CanStartFakeLoad());

        EngineHost.Frame();
        Assert.True(LoadingScreen.ProfileLoaded);
        Assert.False(ActivityMonitor.Locked);
        Assert.Same(ProfileHandler.Instance.profiles[NewAssets.Scripts.UtilScripts.LoginHelper.GetDeviceId()].id, NameModule.MyProfileId);

        EngineHost.Click(LoadingScreen.instance.startButton);
        Assert.False(LoadingScreen.instance.gameObject.activeSelf);
        Assert.True(WindowScriptCore<MainWindow>.IsInstantiatedAndShown());
    }
}
