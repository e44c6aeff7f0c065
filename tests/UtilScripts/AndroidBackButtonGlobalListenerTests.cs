/*
 * Presses Escape against the back-button handler stack, where only the top handler runs and a pop
 * exposes the one beneath. A global lock or an active tutorial blocks every handler, and the
 * listener reports locked while handlers remain.
 */
using NewAssets.Scripts.DataClasses.UserData;
using UnityEngine;
using UserData;
using UtilScripts;
using Xunit;

public class AndroidBackButtonGlobalListenerTests : SceneTest
{
    private int _backPresses;

    private void PressBack()
    {
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Frame();
    }

    [Fact]
    public void EscapeRunsTheTopHandlerUntilItIsPopped()
    {
        EngineHost.Frame();
        AndroidBackButtonGlobalListener.AddFunctionToBackButton(() => _backPresses += 10);
        AndroidBackButtonGlobalListener.AddFunctionToBackButton(() => _backPresses++);

        // Two presses run the top handler twice, giving 2; after the pop, one press runs the lower
        // handler and adds 10, giving 12.
        PressBack();
        PressBack();
        Assert.Equal(2, _backPresses);

        AndroidBackButtonGlobalListener.PopBackButtonFunction();
        PressBack();
        Assert.Equal(12, _backPresses);
    }

    [Fact]
    public void GlobalLockOrATutorialKeepsTheHandlerFromRunning()
    {
        EngineHost.Frame();
        AndroidBackButtonGlobalListener.AddFunctionToBackButton(() => _backPresses++);
        // The finally block resets both global flags so that a failing assertion cannot leave them
        // set for other tests.
        try
        {
            Constants.AndroidBackButtonLockedGlobal = true;
            PressBack();
            Constants.AndroidBackButtonLockedGlobal = false;
            TutorialModule.Instance.IsTutorActive = true;
            PressBack();
        }
        finally
        {
            Constants.AndroidBackButtonLockedGlobal = false;
            TutorialModule.Instance.IsTutorActive = false;
        }
        Assert.Equal(0, _backPresses);
    }

    [Fact]
    public void LockedClearsOnceTheStackIsEmpty()
    {
        EngineHost.Frame();
        AndroidBackButtonGlobalListener.AddFunctionToBackButton(() => _backPresses++);
        Assert.True(AndroidBackButtonGlobalListener.IsLocked());

        AndroidBackButtonGlobalListener.PopBackButtonFunction();
        // A frame passes after the pop before IsLocked is checked; with the stack empty, Escape
        // calls nothing.
        EngineHost.Frame();
        Assert.False(AndroidBackButtonGlobalListener.IsLocked());
        PressBack();
        Assert.Equal(0, _backPresses);
    }
}
