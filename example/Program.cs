// The start: it does the engine's part. It builds the scene in code, the objects the game's scripts
// find by name, and runs the player loop for the seconds given (3 by default), the log on the console.
using System.Globalization;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts;

public static class Program
{
    /// <summary>
    /// Objects are created in this order, each under the name the scripts look up; the loading
    /// screen goes under Initializer.GetUIRoot only after the Initializer object has been added.
    /// </summary>
    public static void BuildScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("AndroidBackButtonGlobalListener").AddComponent<AndroidBackButtonGlobalListener>();
        var sound = new GameObject("SoundManager");
        sound.AddComponent<SoundInitializer>();
        sound.AddComponent<SoundManager>();
        // Resources.Load returns null for a missing prefab and Object.Instantiate then throws, so
        // both prefabs must exist under Resources/Prefabs.
        var testLogWindow = Object.Instantiate(Resources.Load<GameObject>("Prefabs/TestLogWindow"));
        testLogWindow.transform.parent = new GameObject("TestLogUI").transform;
        testLogWindow.SetActive(false);
        new GameObject("InAppManager").AddComponent<IAP.InAppManager>();
        new GameObject("FbScript").AddComponent<NewAssets.Scripts.PlatformScripts.FbScript>();
        new GameObject("Initializer").AddComponent<Initializer>();
        var loadingScreen = Object.Instantiate(Resources.Load<GameObject>("Prefabs/LoadingScreen"));
        loadingScreen.transform.parent = Initializer.GetUIRoot(LayerName.LoadingLayer).transform;
        new GameObject("ActivityMonitor").AddComponent<ActivityMonitor>();
        // AddComponent runs Awake at once on an active object, so accountsTextAsset is set only
        // after that Awake has run.
        new GameObject("AccountCheckScript").AddComponent<AccountCheckScript>().accountsTextAsset = Resources.Load<TextAsset>("AccountCheck/Accounts");
        new GameObject("ResourceFlyController").AddComponent<NewAssets.Scripts.UI_Scripts.EffectScripts.ResourceFlyController>();
        var spineboy = new GameObject("Spineboy");
        // Kept inactive while its components are added, so their Awake waits until it is activated
        // below, after animationName and model are set.
        spineboy.SetActive(false);
        spineboy.AddComponent<MeshRenderer>();
        spineboy.AddComponent<SkeletonAnimation>();
        spineboy.AddComponent<SkeletonUnloaderScript>().animationName = "Spineboy";
        spineboy.AddComponent<Spineboy>();
        spineboy.AddComponent<SpineboyBeginnerInput>().model = spineboy.AddComponent<SpineboyBeginnerModel>();
        spineboy.SetActive(true);
    }

    public static int Main(string[] args)
    {
        // The invariant culture makes "2.5" parse as two and a half seconds in any locale; text
        // that is not a number throws FormatException.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3f;
        EngineHost.Clear();
        BuildScene();
        EngineHost.Run(seconds);
        Debug.Log("Ran " + seconds + " s of frames");
        return 0;
    }
}
