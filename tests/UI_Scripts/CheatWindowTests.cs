/*
 * Shows the cheat window through the window manager and expects it to sit under the object named
 * WindowLayer. It then hides the window and expects the same instance to remain as
 * CheatWindow.instance.
 */
using UI_Scripts.WindowManager;
using UnityEngine;
using Xunit;

public class CheatWindowTests : SceneTest
{
    [Fact]
    public void OpensAsAWindowUnderTheWindowLayerAndHides()
    {
        WindowManager.ShowWindow(WindowScriptCore<CheatWindow>.NAME);

        CheatWindow window = CheatWindow.instance;
        Assert.True(WindowScriptCore<CheatWindow>.IsInstantiatedAndShown());
        Assert.Equal("WindowLayer", window.transform.parent.name);

        WindowManager.HideWindow(WindowScriptCore<CheatWindow>.NAME, true);
        Assert.False(WindowScriptCore<CheatWindow>.IsInstantiatedAndShown());
        Assert.Same(window, CheatWindow.instance);
    }
}
