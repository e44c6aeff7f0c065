/*
 * Loads sound clips as .ogg files from a sounds folder one level above Application.dataPath, and
 * builds the preload list from that folder by file-name prefix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UtilScripts
{
    public class LocalSoundLoader : SoundLoader
    {
        public override IEnumerator LoadSound(string soundName, Action<AudioClip> onCompleted)
        {
            var load = new WWW("file://" + Application.dataPath + "/../sounds/" + soundName + ".ogg");
            yield return load;

            var clip = load.audioClip;
            // A missing or unreadable clip ends the coroutine without calling onCompleted.
            if (clip == null) 
				yield break;

            clip.name = soundName;
            onCompleted(clip);
        }

        public override List<string> GetPreloadSounds()
        {
            var result = new List<string>();
            var files = Directory.GetFiles(Application.dataPath + "/../sounds/");
            foreach (var file in files)
            {
                var name = Path.GetFileNameWithoutExtension(file);
                // Only names starting with int_, fight_ or vo_ are preloaded; the extension is
                // already stripped.
                if (name.StartsWith("int_") || name.StartsWith("fight_") || name.StartsWith("vo_"))
                    result.Add(name);
            }
            return result;
        }
    }
}
