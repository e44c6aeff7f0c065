/// <summary>
/// The switches for testing the game by hand.
/// </summary>
public class TestUtilFunctions
{
    /// <summary>
    /// While on, the AI plays the right side of a replay instead of the recording.
    /// </summary>
    public static bool replayAiStep;

    public static bool ReplayAiStep()
    {
        return replayAiStep;
    }
}
