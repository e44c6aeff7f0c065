// Stand-in for the Unity engine's platform parts: RuntimePlatform (with the old names the files use) and
// Android's Java bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass). The bridge is that of a
// device without the game's helper plug-in: every field and call on it answers null.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        OSXWebPlayer,
        WindowsWebPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        WebGLPlayer
    }

    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName)
        {
            return default(T);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
