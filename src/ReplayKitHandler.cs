/*
 * Emulates a screen-recording API with static flags and no real recorder: APIAvailable always
 * reports false. StartRecording and StopRecording set a waiting flag, then let
 * Initializer.WaitForProcedure run a callback that flips the recording flags, clears the waiting
 * flag and raises the matching private event. Listeners join and leave those events only through
 * the Add and Remove methods. StopRecordingAndPreview chains a stop with a Preview that waits for
 * RecordingAvailable to turn true.
 */
using System;
using LogUtility;
using NewAssets.Scripts.UtilScripts;
using UtilScripts;

public class ReplayKitHandler
{
    /// <summary>
    /// Backing flags read by isRecording and RecordingAvailable; only the stop callback sets
    /// isRecordingAvailableStub to true, while Preview, Discard and the start callback clear it.
    /// </summary>
    private static bool isRecordingStub;
    private static bool isRecordingAvailableStub;

    public static bool isWaitingForStartRecording { get; private set; }

    public static bool isWaitingForStopRecording { get; private set; }

	private static bool ApiAvailableStub { get { return false; } }

    public static bool APIAvailable()
    {
        return false;
    }

    public static bool isRecording()
    {
        return isRecordingStub;
    }

    public static void StartRecording()
    {
		isWaitingForStartRecording = true;
        CustomLogger.Log("StartRecording Stub Start");

        Initializer.WaitForProcedure(2, () =>
        {
            isRecordingStub = true;
            isRecordingAvailableStub = false;
            isWaitingForStartRecording = false;

            _OnStartRecording.SafeInvoke();
            CustomLogger.Log("StartRecording Stub");
        });
    }

    public static void StopRecording()
    {
		isWaitingForStopRecording = true;
        CustomLogger.Log("StopRecording Stub Start");
        Initializer.WaitForProcedure(2, () =>
        {
            isRecordingStub = false;
			isRecordingAvailableStub = true;
            isWaitingForStopRecording = false;

            _OnStopRecording.SafeInvoke();
            CustomLogger.Log("StopRecording Stub End");
        });
    }

    public static string LastError()
    {
        return "no";
    }

    public static bool RecordingAvailable()
    {
        return isRecordingAvailableStub;
    }

    public static void Preview()
    {
        isRecordingStub = false;
        isRecordingAvailableStub = false;
        CustomLogger.Log("Preview Stub");
    }

    public static void Discard()
    {
        isRecordingStub = false;
        isRecordingAvailableStub = false;
        CustomLogger.Log("Discard Stub");
    }

    public static void StopRecordingAndPreview()
    {
        // The log line below reads the flags right after StopRecording returns, not from inside
        // its callback.
        StopRecording();
        CustomLogger.Log("StopRecordingAndPreview. isRecording " + isRecording() + ", RecordingAvailable " + RecordingAvailable() + ", LastError " + LastError());
        // RecordingAvailable turns true only in StopRecording's callback, so Preview, which clears
        // it again, runs after that stop has finished.
        Initializer.WaitForCondition(() => RecordingAvailable(), () =>
        {         
			Preview();
        });
    }

	public static void AddOnStartRecording(Action _onStartRecording)
	{
        _OnStartRecording += _onStartRecording;
    }

    public static void RemoveOnStartRecording(Action _onStartRecording)
	{
        _OnStartRecording -= _onStartRecording;
    }

    public static void AddOnStopRecording(Action _onStopRecording)
	{
        _OnStopRecording += _onStopRecording;
    }

    public static void RemoveOnStopRecording(Action _onStopRecording)
	{
        _OnStopRecording -= _onStopRecording;
    }

    private static event Action _OnStartRecording;

    private static event Action _OnStopRecording;
}
