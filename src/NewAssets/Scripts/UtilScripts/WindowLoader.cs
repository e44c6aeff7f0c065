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

        /// <summary>
        /// The prefab at path + name, not instantiated; null when there is none.
        /// </summary>
        public static GameObject GetPurePref(string name, string path)
        {
            return Resources.Load<GameObject>(path + name);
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
