using UnityEngine;

/// <summary>
/// The switches for testing the game by hand.
/// </summary>
public class TestUtilFunctions
{
    public static TestUtilFunctions _instance = new TestUtilFunctions();

    /// <summary>
    /// While on, the AI plays the right side of a replay instead of the recording.
    /// </summary>
    public static bool replayAiStep;

    private bool _useTimeScale;
    private float _myTimeScale = 1f;

    public static bool ReplayAiStep()
    {
        return replayAiStep;
    }

    /// <summary>
    /// While on, the game runs at myTimeScale; off, at normal speed.
    /// </summary>
    public bool useTimeScale
    {
        get { return _useTimeScale; }
        set
        {
            _useTimeScale = value;
            Time.timeScale = value ? _myTimeScale : 1f;
        }
    }

    public float myTimeScale
    {
        get { return _myTimeScale; }
        set
        {
            _myTimeScale = value;
            if (_useTimeScale)
                Time.timeScale = value;
        }
    }
}
