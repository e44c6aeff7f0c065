using System.Collections.Generic;
using LogUtility;
using UnityEngine;

namespace NewAssets.Scripts.UtilScripts
{
    /// <summary>
    /// Loads prefabs from Resources, and builds the windows from theirs under the window layer.
    /// </summary>
    public static class WindowLoader
    {
        private const string WindowsPath = "Prefabs/Windows/";

        private static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// The prefab at path + name, not instantiated; null when there is none, and that is kept too.
        /// </summary>
        public static GameObject GetPurePref(string name, string path)
        {
            GameObject prefab;
            if (!Prefabs.TryGetValue(path + name, out prefab))
                Prefabs[path + name] = prefab = Resources.Load<GameObject>(path + name);
            return prefab;
        }

        /// <summary>
        /// A new hidden window built from Prefabs/Windows/name, or null when there is no such prefab.
        /// </summary>
        public static GameObject LoadWindow(string name)
        {
            GameObject prefab = GetPurePref(name, WindowsPath);
            if (prefab == null)
            {
                CustomLogger.LogError("No window prefab " + WindowsPath + name);
                return null;
            }
            GameObject window = Object.Instantiate(prefab);
            window.transform.parent = Initializer.GetUIRoot(LayerName.WindowLayer).transform;
            window.SetActive(false);
            return window;
        }
    }
}
