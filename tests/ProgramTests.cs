/*
 * Runs Program.Main for half a second of frames, expecting exit code 0, the start message in the
 * log and a live Initializer instance.
 */
using NewAssets.Scripts.UtilScripts;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void StartBuildsTheSceneRunsFramesAndExitsZero()
    {
        string log = SceneTest.CaptureLog(() => Assert.Equal(0, Program.Main(new[] { "0.5" })));

        Assert.Contains("Initializer: game started", log);
        Assert.NotNull(Initializer.instance);
    }
}
