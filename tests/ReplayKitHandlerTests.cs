/*
 * Tests ReplayKitHandler's delayed start and stop: each request sets a waiting flag, and the state
 * change and listeners follow after about two seconds of frames. The start listener is removed in
 * finally so it does not outlive the case.
 */
using UnityEngine;
using Xunit;

public class ReplayKitHandlerTests : SceneTest
{
    [Fact]
    public void StartRecordingWaitsTwoSecondsThenRecordsAndTellsListeners()
    {
        int started = 0;
        System.Action listener = () => started++;
        ReplayKitHandler.AddOnStartRecording(listener);
        try
        {
            ReplayKitHandler.StartRecording();
            Assert.True(ReplayKitHandler.isWaitingForStartRecording);

            // At 1.9 s nothing has started, and the next 0.1 s crosses the two-second delay.
            EngineHost.Run(1.9f);
            Assert.False(ReplayKitHandler.isRecording());

            EngineHost.Run(0.1f);
            Assert.True(ReplayKitHandler.isRecording());
            Assert.False(ReplayKitHandler.isWaitingForStartRecording);
            Assert.Equal(1, started);
        }
        finally
        {
            ReplayKitHandler.RemoveOnStartRecording(listener);
        }
    }

    [Fact]
    public void StopMakesARecordingAvailableAndDiscardClearsIt()
    {
        ReplayKitHandler.StopRecording();
        Assert.True(ReplayKitHandler.isWaitingForStopRecording);

        // Once the stop completes, a recording is available and recording has ended; Discard then
        // clears it.
        EngineHost.Run(2f);
        Assert.True(ReplayKitHandler.RecordingAvailable());
        Assert.False(ReplayKitHandler.isRecording());

        ReplayKitHandler.Discard();
        Assert.False(ReplayKitHandler.RecordingAvailable());
    }

    [Fact]
    public void StopAndPreviewPreviewsOnceTheStopHasCompleted()
    {
        string log = CaptureLog(() =>
        {
            ReplayKitHandler.StopRecordingAndPreview();
            EngineHost.Run(1.9f);
        });
        // Preview waits until the stop has finished, then runs and leaves no recording available.
        Assert.DoesNotContain("Preview Stub", log);

        log = CaptureLog(() => EngineHost.Run(0.2f));
        Assert.Contains("StopRecording Stub End", log);
        Assert.Contains("Preview Stub", log);
        Assert.False(ReplayKitHandler.RecordingAvailable());
    }
}
