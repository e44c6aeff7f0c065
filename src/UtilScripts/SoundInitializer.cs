using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace UtilScripts
{
    /// <summary>
    /// The interface, fight and voice sounds shipped under Resources/NewSounds (names starting with
    /// int_, fight_ or vo_): their names, read when it wakes, to preload, and their clips.
    /// </summary>
    public class SoundInitializer : MonoBehaviourExt
    {
        public static SoundInitializer instance { get; private set; }

        public List<string> SoundFiles { get; private set; }

        private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

        private void Awake()
        {
            instance = this;
            SoundFiles = new List<string>();
            foreach (AudioClip clip in Resources.LoadAll<AudioClip>("NewSounds"))
            {
                if (clip.name.StartsWith("int_") || clip.name.StartsWith("fight_") || clip.name.StartsWith("vo_"))
                {
                    SoundFiles.Add(clip.name);
                    _clips[clip.name] = clip;
                }
            }
        }

        public AudioClip GetSound(string soundName)
        {
            AudioClip clip;
            return _clips.TryGetValue(soundName, out clip) ? clip : null;
        }
    }
}
