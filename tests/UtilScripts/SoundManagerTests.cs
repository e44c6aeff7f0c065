/*
 * Checks the sound manager's volumes, one-shot and music playback, fades, track choice and loading
 * through the AudioSources it creates, which Source finds by clip name. Expected volumes are the
 * stored volume times 0.7, and SetSoundVolumeMultiplier(Music, 1f) removes that factor for music.
 * Music volume defaults to 0.35 and sound volume to 0.5.
 */
using System.Collections.Generic;
using System.Reflection;
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;
using UtilScripts;
using Xunit;

public class SoundManagerTests : SceneTest
{
    [Fact]
    public void FirstRunSavesDefaultVolumesAndSetSoundVolumeChangesWhatPlays()
    {
        // A volume stored before the first frame is kept, while the missing music and sound
        // volumes are saved with their defaults.
        EncryptedPlayerPrefs.SetFloat("BLITZ_Ambient_VOLUME", 0.9f);
        EngineHost.Frame();
        Assert.Equal(0.35f, EncryptedPlayerPrefs.GetFloat("BLITZ_Music_VOLUME"));
        Assert.Equal(0.5f, EncryptedPlayerPrefs.GetFloat("BLITZ_Sound_VOLUME"));
        Assert.Equal(0.9f, SoundManager.GetSoundVolume(SoundManager.SoundType.Ambient));

        SoundManager.PlayWorldMusic();
        EngineHost.Run(1.1f);
        // Passing false changes the playing volume without storing it, so the saved volume stays
        // 0.35; the two-argument call below does store 0.6.
        SoundManager.SetSoundVolume(SoundManager.SoundType.Music, 0.2f, false);
        Assert.Equal(0.7f * 0.2f, Source("mus_menu").volume, 5);
        Assert.Equal(0.35f, EncryptedPlayerPrefs.GetFloat("BLITZ_Music_VOLUME"));

        SoundManager.SetSoundVolumeMultiplier(SoundManager.SoundType.Music, 1f);
        SoundManager.SetSoundVolume(SoundManager.SoundType.Music, 0.6f);
        Assert.Equal(0.6f, Source("mus_menu").volume, 5);
        Assert.Equal(0.6f, EncryptedPlayerPrefs.GetFloat("BLITZ_Music_VOLUME"));
    }

    [Fact]
    public void PlayLoadsTheClipAndPlaysItOnceAtTheSoundVolume()
    {
        EngineHost.Frame();
        SoundManager.Play("mus_fight3");

        AudioSource source = Source("mus_fight3");
        Assert.True(source.isPlaying);
        Assert.Equal(0.7f * 0.5f, source.volume, 5);
        Assert.False(source.loop);
        Assert.Same(SoundManager.Instance.transform, source.transform.parent);
        EngineHost.Run(0.3f);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void RepeatsWithinATenthEmptyNamesEarlyCallsAndAmbientPlayNothing()
    {
        // Before the first frame, a play call creates no source.
        SoundManager.Play("fight_win");
        Assert.Null(Source("fight_win"));

        EngineHost.Frame();
        SoundManager.Play("mus_fight1");
        EngineHost.Run(0.3f);
        string log = CaptureLog(() =>
        {
            // These back-to-back mus_fight1 calls repeat within a tenth of a second, which logs
            // the TimeDelay check. The empty name and the ambient play each log their own message
            // and create nothing.
            SoundManager.Play("mus_fight1");
            SoundManager.Play("mus_fight1");
            SoundManager.Play("");
            SoundManager.Play("amb_world", SoundManager.SoundType.Ambient);
        });

        Assert.Contains("TimeDelay.ContainsKey(soundName)", log);
        Assert.Contains("soundName == ", log);
        Assert.Contains("Warning: Wont play amb_world", log);
        Assert.Null(Source("amb_world"));
    }

    [Fact]
    public void NewMusicFadesInOverASecondWhileTheOldFadesOut()
    {
        EngineHost.Frame();
        SoundManager.PlayWorldMusic();
        EngineHost.Run(0.5f);
        // Half a second into the fade, the menu track is at half of 0.7 × 0.35, checked to two
        // decimals.
        Assert.Equal(0.7f * 0.35f * 0.5f, Source("mus_menu").volume, 2);
        EngineHost.Run(0.6f);
        Assert.Equal(0.7f * 0.35f, Source("mus_menu").volume, 5);

        SoundManager.Play("mus_fight2", SoundManager.SoundType.Music);
        // After 1.1 seconds the old track is silent and the new one loops at full music volume.
        EngineHost.Run(1.1f);
        Assert.Equal(0f, Source("mus_menu").volume, 5);
        Assert.Equal(0.7f * 0.35f, Source("mus_fight2").volume, 5);
        Assert.True(Source("mus_fight2").isPlaying && Source("mus_fight2").loop);
        Assert.True(SoundManager.Instance.IsMusicPlays());

        SoundManager.StopMusic();
        Assert.False(Source("mus_fight2").isPlaying);
        Assert.False(SoundManager.Instance.IsMusicPlays());
    }

    [Fact]
    public void BattleMusicKeepsAFightTrackAndPitMusicKeepsItsOwnTrack()
    {
        EngineHost.Frame();
        SoundManager.PlayWorldMusic();
        // Battle music right after world music stops the menu track at once; a later second call
        // keeps exactly one fight track at full volume.
        SoundManager.PlayBattleMusic();
        Assert.False(Source("mus_menu").isPlaying);
        EngineHost.Run(1.1f);
        SoundManager.PlayBattleMusic();
        EngineHost.Frame();
        Assert.Single(FightTracksAt(0.7f * 0.35f));

        SoundManager.PlayPitMusic("mus_menu");
        EngineHost.Run(1.1f);
        // Repeating pit music on the same track and then raids music leaves the menu track at full
        // volume and no fight track at full volume.
        SoundManager.PlayPitMusic("mus_menu");
        SoundManager.PlayRaidsMusic("mus_menu");
        EngineHost.Frame();
        Assert.Equal(0.7f * 0.35f, Source("mus_menu").volume, 5);
        Assert.Empty(FightTracksAt(0.7f * 0.35f));
    }

    /// <summary>
    /// Collects the playing tracks among mus_fight1 to mus_fight5 whose volume is within 1e-5 of
    /// the given value.
    /// </summary>
    private static List<AudioSource> FightTracksAt(float volume)
    {
        var playing = new List<AudioSource>();
        for (int i = 1; i <= 5; i++)
        {
            AudioSource source = Source("mus_fight" + i);
            if (source != null && source.isPlaying && System.Math.Abs(source.volume - volume) < 1e-5)
                playing.Add(source);
        }
        return playing;
    }

    [Fact]
    public void LoadAllMusicEndsOnTheMenuTrackAndUnloadAllMusicDestroysTheSources()
    {
        EngineHost.Frame();
        SoundManager.Instance.LoadAllMusic();
        EngineHost.Run(1.1f);
        Assert.Equal(0.7f * 0.35f, Source("mus_menu").volume, 5);
        Assert.Equal(0f, Source("mus_fight5").volume, 5);

        SoundManager.Instance.UnloadAllMusic();
        EngineHost.Frame();
        Assert.Null(Source("mus_menu"));
        Assert.Null(Source("mus_fight1"));
        Assert.False(SoundManager.Instance.IsMusicPlays());
    }

    [Fact]
    public void StartPreloadsTheInterfaceSoundsAndPlayTestSoundPlaysTheWin()
    {
        EngineHost.Frame();
        Assert.False(Source("int_progress_bar").isPlaying);
        Assert.Null(Source("mus_menu"));

        SoundManager.PlayTestSound();
        // Reads the private static Sounds dictionary by reflection; its fight_win entry is
        // expected to be playing and to differ from the source that Source finds by that name.
        var sounds = (Dictionary<string, AudioSource>)typeof(SoundManager).GetField("Sounds", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Assert.True(sounds["fight_win"].isPlaying);
        Assert.NotSame(Source("fight_win"), sounds["fight_win"]);
    }

    [Fact]
    public void WithLoadFromAssetsMusicComesFromStaticContentExceptTheMenuTrack()
    {
        EngineHost.Frame();
        // With loadFromAssets set, mus_fight4 gets no source within 0.1 seconds while the menu
        // track still plays.
        GameSettings.loadFromAssets = true;
        SoundManager.Play("mus_fight4", SoundManager.SoundType.Music);
        SoundManager.PlayWorldMusic();
        EngineHost.Run(0.1f);

        Assert.Null(Source("mus_fight4"));
        Assert.True(Source("mus_menu").isPlaying);
    }
}
