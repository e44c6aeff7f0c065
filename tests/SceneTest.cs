using System;
using System.Collections;
using System.IO;
using System.Reflection;
using NewAssets.Scripts.DataClasses;
using NewAssets.Scripts.Data_Helpers;
using NewAssets.Scripts.PlatformScripts;
using UI_Scripts.WindowManager;
using UnityEngine;
using UserData;
using UtilScripts;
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
        ResetSoundManager();
        ResetPlayer();
        typeof(FbScript).GetField("_canLoad", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        Facebook.Unity.FacebookHost.Clear();
        NewAssets.Scripts.UtilScripts.GameSettings.loadFromAssets = false;
        Program.BuildScene();
    }

    /// <summary>
    /// A new player: no resources, army, dungeons, league or chests, and no monster, chest or event data.
    /// </summary>
    private static void ResetPlayer()
    {
        foreach (Type module in new[] { typeof(UserResourceModule), typeof(UserArmyModule), typeof(DungeonModule), typeof(LeagueModule), typeof(ChestModule) })
            module.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        MonsterDataUtils.Kinds.Clear();
        QuestEventMasteringDataHelper.BoostLevels.Clear();
        ChestDataHelper.Chests.Clear();
        DungeonsWindow.isEvent = false;
    }

    /// <summary>
    /// A fresh program: the sound manager's static state back to its first values.
    /// </summary>
    private static void ResetSoundManager()
    {
        foreach (string name in new[] { "_instance", "_soundVolumes", "_soundVolumeMultipliers", "_killMusicTweenAction", "_killAmbientTweenAction", "ready", "_isInited" })
        {
            FieldInfo field = typeof(SoundManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
            field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
        }
        foreach (string name in new[] { "Sounds", "TimeDelay", "_curPlayingMusic", "_curPlayingAmbients" })
        {
            object value = typeof(SoundManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (value is IDictionary dictionary)
                dictionary.Clear();
            else
                ((IList)value).Clear();
        }
    }

    /// <summary>
    /// The source that plays the clip, or null.
    /// </summary>
    protected static AudioSource Source(string clip)
    {
        GameObject go = GameObject.Find("SOUND_" + clip);
        return go == null ? null : go.GetComponent<AudioSource>();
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
