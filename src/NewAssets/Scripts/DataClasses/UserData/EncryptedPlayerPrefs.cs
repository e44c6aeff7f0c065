/*
 * Passes keys and floats straight through to Unity's PlayerPrefs, unchanged in either direction,
 * so a read returns exactly what was set.
 */
using UnityEngine;

namespace NewAssets.Scripts.DataClasses.UserData
{
    /// <summary>
    /// The player's settings, kept in PlayerPrefs.
    /// </summary>
    public static class EncryptedPlayerPrefs
    {
        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static float GetFloat(string key)
        {
            // A key never set reads as 0.
            return PlayerPrefs.GetFloat(key);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }
    }
}
