using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// Shows and hides the windows by name. A window is loaded on first use and kept.
    /// </summary>
    public static class WindowManager
    {
        private static readonly Dictionary<string, GameObject> Windows = new Dictionary<string, GameObject>();

        internal static GameObject FindWindow(string name)
        {
            GameObject window;
            return Windows.TryGetValue(name, out window) && window != null ? window : null;
        }

        internal static GameObject GetWindow(string name)
        {
            GameObject window = FindWindow(name);
            if (window == null)
                Windows[name] = window = WindowLoader.LoadWindow(name);
            return window;
        }

        /// <summary>
        /// Shows the window at once; the data and options the callers pass change nothing here.
        /// </summary>
        public static void ShowWindow(string name, object data = null, params bool[] options)
        {
            GetWindow(name).SetActive(true);
        }

        public static void HideWindow(string name, params bool[] options)
        {
            GameObject window = FindWindow(name);
            if (window != null)
                window.SetActive(false);
        }
    }
}
