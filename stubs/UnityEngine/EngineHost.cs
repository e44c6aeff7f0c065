// Stand-in for the Unity engine's host (not a Unity API): the scene, the player loop and the input the
// engine would feed. A program or a test drives it: Frame/Run advance time, Clear starts a new empty
// scene, Press and Mouse are the player's hands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        private const double TicksPerSecond = 1000000.0;

        private static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<Object> DestroyQueue = new List<Object>();
        private static readonly HashSet<KeyCode> PendingKeys = new HashSet<KeyCode>();
        private static bool _pendingMouseDown;
        private static bool _pendingMouseUp;
        private static string _dataPath;

        internal static long TimeTicks;
        internal static int FrameCount;
        internal static float DeltaTime;
        internal static float TimeScale = 1f;
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        internal static bool MouseDownThisFrame;
        internal static bool MouseUpThisFrame;
        internal static bool MouseHeld;
        internal static Vector3 MousePosition;
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        internal static readonly Dictionary<string, int> ButtonsHeld = new Dictionary<string, int>();

        /// <summary>
        /// The data folder (Application.dataPath); Resources are read from its Resources folder.
        /// </summary>
        public static string DataPath
        {
            get { return _dataPath ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
            set { _dataPath = value; }
        }

        /// <summary>
        /// The platform the player runs on (Application.platform); a new scene is on Android.
        /// </summary>
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        internal static IEnumerable<GameObject> SceneObjects
        {
            get { return Objects.ToArray(); }
        }

        internal static long ToTicks(float seconds)
        {
            return (long)Math.Round(seconds * TicksPerSecond);
        }

        internal static float Seconds(long ticks)
        {
            return (float)(ticks / TicksPerSecond);
        }

        internal static void Register(GameObject go)
        {
            Objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            Objects.Remove(go);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            Coroutines.Add(coroutine);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!DestroyQueue.Contains(obj))
                DestroyQueue.Add(obj);
        }

        /// <summary>
        /// The object and all its descendants, the object first.
        /// </summary>
        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.Children.ToArray())
                foreach (GameObject go in Hierarchy(child.gameObject))
                    yield return go;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Objects.ToArray().SelectMany(go => go.Components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Runs one frame: Start for new scripts, Update, the coroutines, LateUpdate, then the destroys.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            FrameCount++;
            DeltaTime = deltaTime * TimeScale;
            TimeTicks += ToTicks(DeltaTime);
            KeysDown.Clear();
            KeysDown.UnionWith(PendingKeys);
            PendingKeys.Clear();
            MouseDownThisFrame = _pendingMouseDown;
            MouseUpThisFrame = _pendingMouseUp;
            _pendingMouseDown = _pendingMouseUp = false;

            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.IsRunning && !mb.started)
                {
                    mb.started = true;
                    mb.SendMessageToSelf("Start");
                }
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.IsRunning && mb.started)
                    mb.SendMessageToSelf("Update");
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (coroutine.finished)
                    Coroutines.Remove(coroutine);
                else if (coroutine.Ready)
                    coroutine.Step();
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.IsRunning && mb.started)
                    mb.SendMessageToSelf("LateUpdate");

            foreach (Object obj in DestroyQueue.ToArray())
                obj.DestroyNow();
            DestroyQueue.Clear();
            KeysDown.Clear();
            MouseDownThisFrame = MouseUpThisFrame = false;
        }

        /// <summary>
        /// Runs frames of 0.02 s until the given seconds of game time have passed.
        /// </summary>
        public static void Run(float seconds)
        {
            long end = TimeTicks + ToTicks(seconds);
            while (TimeTicks < end)
                Frame();
        }

        /// <summary>
        /// A new empty scene on a fresh device: no objects, time and input at zero, empty PlayerPrefs.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component c in go.Components)
                    c.destroyed = true;
                go.destroyed = true;
            }
            Objects.Clear();
            Coroutines.Clear();
            DestroyQueue.Clear();
            PendingKeys.Clear();
            KeysDown.Clear();
            _pendingMouseDown = _pendingMouseUp = MouseHeld = false;
            MouseDownThisFrame = MouseUpThisFrame = false;
            MousePosition = Vector3.zero;
            TimeTicks = 0;
            FrameCount = 0;
            DeltaTime = 0f;
            TimeScale = 1f;
            PlayerPrefs.DeleteAll();
            Platform = RuntimePlatform.Android;
            Axes.Clear();
            ButtonsHeld.Clear();
        }

        /// <summary>
        /// A tap on the object, as NGUI's camera sends it: OnClick to each running script of an active object.
        /// </summary>
        public static void Click(GameObject target)
        {
            Send(target, "OnClick");
        }

        /// <summary>
        /// The application gains or loses the focus: every running script gets OnApplicationFocus.
        /// </summary>
        public static void Focus(bool focus)
        {
            Broadcast("OnApplicationFocus", focus);
        }

        /// <summary>
        /// The application is paused or resumed: every running script gets OnApplicationPause.
        /// </summary>
        public static void Pause(bool pause)
        {
            Broadcast("OnApplicationPause", pause);
        }

        private static void Broadcast(string message, bool value)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.IsRunning)
                    mb.SendMessageToSelf(message, value);
        }

        private static void Send(GameObject target, string message)
        {
            if (!target.activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in target.Components.OfType<MonoBehaviour>().ToArray())
                if (mb.IsRunning)
                    mb.SendMessageToSelf(message);
        }

        /// <summary>
        /// The key goes down (and comes back up) in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            PendingKeys.Add(key);
        }

        /// <summary>
        /// Moves the pointer; a change of the held state presses or releases mouse button 0 in the next frame.
        /// </summary>
        public static void Mouse(Vector3 position, bool held)
        {
            MousePosition = position;
            if (held && !MouseHeld)
                _pendingMouseDown = true;
            if (!held && MouseHeld)
                _pendingMouseUp = true;
            MouseHeld = held;
        }

        /// <summary>
        /// The pointer goes down on the object: the running scripts of an active object get OnMouseDown.
        /// </summary>
        public static void MouseDown(GameObject target)
        {
            Send(target, "OnMouseDown");
        }

        /// <summary>
        /// Sets the named input axis (Input.GetAxisRaw) until it is set again.
        /// </summary>
        public static void Axis(string name, float value)
        {
            Axes[name] = value;
        }

        /// <summary>
        /// Holds or releases the named button; a press goes down in the next frame.
        /// </summary>
        public static void Button(string name, bool held)
        {
            if (!held)
                ButtonsHeld.Remove(name);
            else if (!ButtonsHeld.ContainsKey(name))
                ButtonsHeld[name] = FrameCount + 1;
        }
    }
}
