using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each case starts from a new empty scene, built as the start builds it.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Clear();
        Program.BuildScene();
    }

    public static string CaptureLog(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
