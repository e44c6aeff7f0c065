/*
 * Runs each loader's LoadSound as a coroutine on the sound manager for a tenth of a second and
 * records the clips it hands back. A missing name is expected to call nothing back, so the
 * recorded names list only the clips that were found.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UtilScripts;
using Xunit;

public class SoundLoaderTests : SceneTest
{
    private readonly List<AudioClip> _loaded = new List<AudioClip>();

    private void Load(SoundLoader loader, string name)
    {
        SoundManager.Instance.StartCoroutine(loader.LoadSound(name, clip => _loaded.Add(clip)));
        EngineHost.Run(0.1f);
    }

    [Fact]
    public void ResourceLoaderTakesTheShippedClipAndCallsNothingBackForAMissingOne()
    {
        EngineHost.Frame();
        Load(new ResourceSoundLoader(), "mus_fight5");
        Load(new ResourceSoundLoader(), "no_such_sound");

        Assert.Equal(new[] { "mus_fight5" }, _loaded.ConvertAll(c => c.name));
        Assert.Contains("int_progress_bar", new ResourceSoundLoader().GetPreloadSounds());
    }

    [Fact]
    public void LocalAndStaticContentLoadersReadFilesBesideTheDataFolder()
    {
        // The local and static content loaders read beside the Data folder, so the files go into
        // sounds and StaticContent under the parent of the DataPath set below.
        string root = Path.Combine(Path.GetTempPath(), "sound-loader-test");
        Directory.CreateDirectory(Path.Combine(root, "sounds"));
        Directory.CreateDirectory(Path.Combine(root, "StaticContent", "mus_pit"));
        foreach (string file in new[] { "sounds/int_click.ogg", "sounds/vo_hello.ogg", "sounds/mus_x.ogg", "StaticContent/mus_pit/mus_pit.ogg" })
            File.WriteAllBytes(Path.Combine(root, file), new byte[] { 1 });
        EngineHost.DataPath = Path.Combine(root, "Data");
        try
        {
            var local = new LocalSoundLoader();
            List<string> preload = local.GetPreloadSounds();
            preload.Sort();
            // The int_ and vo_ files are in the preload list but mus_x is not; the list is sorted
            // because no order is expected.
            Assert.Equal(new[] { "int_click", "vo_hello" }, preload);

            Load(local, "vo_hello");
            Load(local, "missing");
            Load(new StaticContentSoundLoader(), "mus_pit");
            Load(new StaticContentSoundLoader(), "missing");
        }
        finally
        {
            // The data path is reset and the temporary folder removed even when an assertion
            // fails.
            EngineHost.DataPath = null;
            Directory.Delete(root, true);
        }

        Assert.Equal(new[] { "vo_hello", "mus_pit" }, _loaded.ConvertAll(c => c.name));
    }
}
