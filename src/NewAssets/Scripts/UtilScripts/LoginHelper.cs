using System;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// How the player signed in, and this device's id.
    /// </summary>
    public static class LoginHelper
    {
        public enum LoginType
        {
            None,
            Facebook
        }

        private const string DeviceIdKey = "device_id";

        public static LoginType currentType { get; set; }

        /// <summary>
        /// The device's id: made once, on first use, and kept in PlayerPrefs.
        /// </summary>
        public static string GetDeviceId()
        {
            if (!PlayerPrefs.HasKey(DeviceIdKey))
                PlayerPrefs.SetString(DeviceIdKey, Guid.NewGuid().ToString("N"));
            return PlayerPrefs.GetString(DeviceIdKey);
        }
    }
}
