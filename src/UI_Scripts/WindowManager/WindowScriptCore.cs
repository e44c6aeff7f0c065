using NewAssets.Scripts.UtilScripts;

namespace UI_Scripts.WindowManager
{
    /// <summary>
    /// The base of a window: one instance, loaded from its prefab on first use, hidden until shown.
    /// </summary>
    public class WindowScriptCore<T> : MonoBehaviourExt where T : WindowScriptCore<T>
    {
        public static readonly string NAME = typeof(T).Name;

        public static T instance
        {
            get { return WindowManager.GetWindow(NAME).GetComponent<T>(); }
        }

        public static bool IsInstantiated()
        {
            return WindowManager.FindWindow(NAME) != null;
        }

        public static bool IsInstantiatedAndShown()
        {
            return IsInstantiated() && WindowManager.FindWindow(NAME).activeSelf;
        }
    }
}
