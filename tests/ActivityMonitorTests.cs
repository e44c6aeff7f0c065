/*
 * Tests ActivityMonitor, which passes pause and focus changes raised through EngineHost to
 * listeners subscribed by key, logs sessions for the current profile and times how long the app
 * was away. The constructor clears the monitor's event list and runs 0.1 s on a Windows player.
 */
using NewAssets.Scripts.DataClasses.UserData;
using NortetiaClient;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using Xunit;

public class ActivityMonitorTests : SceneTest
{
    public ActivityMonitorTests()
    {
        ActivityMonitor.eventsList.Clear();
        EngineHost.Run(0.1f);
        EngineHost.Platform = RuntimePlatform.WindowsPlayer;
    }

    [Fact]
    public void FocusChangesReachEachListenerOnceAndTheLoadedProfileLogsSessions()
    {
        var seen = new System.Collections.Generic.List<string>();
        // "twice" never appears, so a second subscription under "a" must be ignored, and "b" is
        // removed before any event. Pausing reaches listeners as false and focusing as true.
        ActivityMonitor.Subscribe("a", focused => seen.Add("a" + focused));
        ActivityMonitor.Subscribe("a", focused => seen.Add("twice"));
        ActivityMonitor.Subscribe("b", focused => seen.Add("b" + focused));
        ActivityMonitor.Unsubscribe("b");
        int sessions = StatisticsHandler.instance.sessions.Count;

        EngineHost.Pause(true);
        EngineHost.Focus(true);

        Assert.Equal(new[] { "aFalse", "aTrue" }, seen);
        Assert.True(ActivityMonitor.Focused);
        // The pause ends the profile's session and the focus starts a new one; both are appended
        // after the sessions already logged.
        Assert.Equal(new[] { NameModule.MyProfileId + " ended", NameModule.MyProfileId + " started" }, StatisticsHandler.instance.sessions.GetRange(sessions, 2));
    }

    [Fact]
    public void AShortGapOnlyLogsAndAGapPastTheTimeoutShowsTheResetWindowOnce()
    {
        string log = CaptureLog(() =>
        {
            EngineHost.Focus(false);
            EngineHost.Focus(true);
        });
        Assert.Contains(" inactivity time!", log);
        Assert.False(WindowScriptCore<NetworkErrorWindow>.IsInstantiated());

        // A timeout of 0 makes any gap long enough for a reset. The finally block restores the
        // shared constant for other tests.
        float timeout = Constants.inactivity_time_to_reset;
        Constants.inactivity_time_to_reset = 0f;
        new GameObject("Monitor").AddComponent<ActivityMonitor>();
        try
        {
            EngineHost.Focus(false);
            EngineHost.Focus(true);
        }
        finally
        {
            Constants.inactivity_time_to_reset = timeout;
        }
        Assert.True(WindowScriptCore<NetworkErrorWindow>.IsInstantiatedAndShown());
        Assert.True(ActivityMonitor.Locked);

        // Once the window is hidden, a further pause and resume must not show it again.
        WindowManager.HideWindow(WindowScriptCore<NetworkErrorWindow>.NAME);
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        Assert.False(WindowScriptCore<NetworkErrorWindow>.IsInstantiatedAndShown());
    }
}
