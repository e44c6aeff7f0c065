/*
 * Checks Spineboy's start sequence and its mouse-down restart, reading track 0's current animation
 * name and the logged start and event lines.
 */
using UnityEngine;
using Xunit;

public class SpineboyTests : SceneTest
{
    private readonly GameObject _spineboy;

    public SpineboyTests()
    {
        _spineboy = GameObject.Find("Spineboy");
    }

    private string Current
    {
        // Null-conditional because track 0 is empty until the first animation is set.
        get { return _spineboy.GetComponent<SkeletonAnimation>().state.GetCurrent(0)?.ToString(); }
    }

    [Fact]
    public void StartQueuesJumpAfterTwoSecondsThenRunLoopingAndLogsEventsAndEnds()
    {
        EngineHost.Run(1.9f);
        Assert.Null(Current);
        EngineHost.Run(0.2f);
        Assert.Equal("jump", Current);

        string log = CaptureLog(() => EngineHost.Run(2f));

        Assert.Equal("run", Current);
        Assert.Contains("start: jump", log);
        // run becomes current without a start: run line in the log.
        Assert.DoesNotContain("start: run", log);
        // The jump's footstep event is logged before its start line.
        Assert.InRange(log.IndexOf("0 jump: event footstep, 3"), 0, log.IndexOf("start: jump"));
        Assert.Contains("0 run: event footstep, 1", log);
        Assert.Contains("0 run: event footstep, 2", log);
    }

    [Fact]
    public void AMouseDownRestartsJumpThenRun()
    {
        EngineHost.Run(3f);

        // The click logs start: run and sets jump, which gives way to run within 0.7 s.
        string log = CaptureLog(() => EngineHost.MouseDown(_spineboy));

        Assert.Contains("start: run", log);
        Assert.Equal("jump", Current);
        EngineHost.Run(0.7f);
        Assert.Equal("run", Current);
    }
}
