// Stand-in for the Unity engine's small services: Time, Input, Debug (the console), PlayerPrefs (in
// memory), Application, Camera (a screen point is the world point) and KeyCode.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return EngineHost.DeltaTime; }
        }

        public static float time
        {
            get { return EngineHost.Seconds(EngineHost.TimeTicks); }
        }

        public static float timeScale
        {
            get { return EngineHost.TimeScale; }
            set { EngineHost.TimeScale = value; }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return EngineHost.MousePosition; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.KeysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && EngineHost.MouseDownThisFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && EngineHost.MouseUpThisFrame;
        }

        public static float GetAxisRaw(string axisName)
        {
            return EngineHost.Axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetButton(string buttonName)
        {
            return EngineHost.ButtonsHeld.TryGetValue(buttonName, out int downFrame) && downFrame <= EngineHost.FrameCount;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return EngineHost.ButtonsHeld.TryGetValue(buttonName, out int downFrame) && downFrame == EngineHost.FrameCount;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }

    public static class Application
    {
        public static string dataPath
        {
            get { return EngineHost.DataPath; }
        }

        /// <summary>
        /// The host always runs the game, as a player build does.
        /// </summary>
        public static bool isPlaying
        {
            get { return true; }
        }

        public static RuntimePlatform platform
        {
            get { return EngineHost.Platform; }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; }
        }

        public static string bundleIdentifier
        {
            get { return "com.example.cardgame"; }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object of the scene, or null.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.SceneObjects)
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                        return camera;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
