/*
 * Base loader that loads nothing: LoadSound reports a null clip at once and the preload list is
 * empty, and subclasses override both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UtilScripts
{
    public class SoundLoader
    {
        public virtual IEnumerator LoadSound(string soundName, Action<AudioClip> onCompleted)
        {
            onCompleted(null);
            yield break;
        }

        public virtual List<string> GetPreloadSounds()
        {
            return new List<string>();
        }
    }
}
