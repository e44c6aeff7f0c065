/*
 * Resolves clips first through SoundInitializer.instance.GetSound, then through Resources.Load
 * under NewSounds/, and takes its preload list from SoundInitializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UtilScripts
{
    public class ResourceSoundLoader : SoundLoader
    {
        private Dictionary<string, AudioClip> loadedSounds = new Dictionary<string, AudioClip>();

        public override IEnumerator LoadSound(string soundName, Action<AudioClip> onCompleted)
        {
            AudioClip clip = null;
            if (SoundInitializer.instance != null)
            {
                clip = SoundInitializer.instance.GetSound(soundName);
            }

            if (clip == null)
            {
                clip = (AudioClip)Resources.Load("NewSounds/" + soundName);
            }

            // Neither source found the clip, so onCompleted is never called.
            if (clip == null)
                yield break;

            clip.name = soundName;
            onCompleted(clip);
        }

        public override List<string> GetPreloadSounds()
        {
            // Unlike LoadSound, this reads SoundInitializer.instance with no null check.
            return SoundInitializer.instance.SoundFiles;
        }
    }
}
