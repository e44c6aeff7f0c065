using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace UtilScripts
{
    /// <summary>
    /// The interface, fight and voice sounds shipped under Resources/NewSounds (names starting with
    /// int_, fight_ or vo_): their names, to preload, and their clips, loaded when it wakes.
    /// </summary>
    public class SoundInitializer : MonoBehaviourExt
    {
        private readonly Dictionary<string, AudioClip> _sounds = new Dictionary<string, AudioClip>();

        public static SoundInitializer instance { get; private set; }

        public List<string> SoundFiles { get; private set; }

        private void Awake()
        {
            instance = this;
            SoundFiles = new List<string>();
            foreach (AudioClip clip in Resources.LoadAll<AudioClip>("NewSounds"))
            {
                if (clip.name.StartsWith("int_") || clip.name.StartsWith("fight_") || clip.name.StartsWith("vo_"))
                {
                    _sounds[clip.name] = clip;
                    SoundFiles.Add(clip.name);
                }
            }
        }

        public AudioClip GetSound(string soundName)
        {
            AudioClip clip;
            return _sounds.TryGetValue(soundName, out clip) ? clip : null;
        }
    }
}
