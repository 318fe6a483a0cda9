// Stand-in for Unity's engine core (UnityEngine): a working object model, no rendering. Device and engine services:
// Debug, Time, PlayerPrefs, Application, Screen, SystemInfo, Input. Plain stand-in, no package behind it; the answers are
// those of a fixed Android phone, and time moves only with Host.Step.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    // Written to Host.Output: Log plainly, warnings as "WARNING: ...", errors as "ERROR: ...".
    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Host.Output.WriteLine(Text(message)); }
        public static void LogWarning(object message) { Host.Output.WriteLine("WARNING: " + Text(message)); }
        public static void LogError(object message) { Host.Output.WriteLine("ERROR: " + Text(message)); }

        // The exception with the top of its stack (the first frame outside the framework), as Unity's console shows it.
        public static void LogException(Exception exception)
        {
            string[] frames = (exception.StackTrace ?? "").Split('\n');
            string top = (Array.Find(frames, f => !f.TrimStart().StartsWith("at System.")) ?? frames[0]).Trim();
            LogError(exception.GetType().Name + ": " + exception.Message + (top.Length > 0 ? "\n  " + top : ""));
        }
    }

    public static class Time
    {
        internal const float Frame = 1f / 60f;
        internal static double s_time, s_unscaledTime;
        internal static int s_frameCount;
        internal static float s_timeScale = 1f, s_deltaTime = Frame;
        internal static long s_startUnixTime;       // the device's clock (UTC) at Host.Reset

        // The device's clock: moved on by the frames since the start.
        internal static long DeviceUnixTime { get { return s_startUnixTime + (long)s_unscaledTime; } }

        public static float deltaTime { get { return s_deltaTime; } }
        /// <summary>
        /// Always 1/60 s in this stub, since time moves only with Host.Step; Unity reports the real
        /// duration of the last frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return Frame; } }
        /// <summary>
        /// Counts only the simulated frames since Host.Reset, never the wall clock; Unity's value
        /// keeps rising in real time even when nothing steps.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_unscaledTime; } }
        public static int frameCount { get { return s_frameCount; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = Math.Max(0f, value); }
        }
    }

    // Kept in <persistentDataPath>/PlayerPrefs.json, written on every change and on Save.
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store s_store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (s_store == null) Load();
                return s_store;
            }
        }

        internal static void Load()
        {
            s_store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
        }

        static void Put<T>(Dictionary<string, T> into, string key, T value)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
            into[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { Put(Data.ints, key, value); }
        public static void SetFloat(string key, float value) { Put(Data.floats, key, value); }
        public static void SetString(string key, string value) { Put(Data.strings, key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            s_store = new Store();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { Chinese = 6, English = 10, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        internal const string AdvertisingId = "00000000-0000-4000-8000-000000000001";

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static string persistentDataPath { get; internal set; } = Path.Combine(AppContext.BaseDirectory, "save");
        public static string identifier { get { return "com.dorteria.GrowTower"; } }
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            // Records the URL in Host.OpenedUrls and prints it; nothing is opened, unlike Unity,
            // which hands the URL to the device's browser.
            Host.OpenedUrls.Add(url);
            Host.Output.WriteLine("OpenURL " + url);
        }

        // OnApplicationQuit on every active script, then the host's loop ends.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Host.s_behaviours.ToArray())
                if (mb._awoken && !mb._destroyed && mb._go.activeInHierarchy) Life.Call(mb, Life.OnApplicationQuit);
            Host.QuitRequested = true;
            Host.Output.WriteLine("Quit");
        }

        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            // Calls back at once, inside this call, with a fixed identifier and tracking on; Unity
            // delivers the answer later.
            delegateMethod?.Invoke(AdvertisingId, true, "");
            return true;
        }
    }

    public static class Screen
    {
        internal static int s_width = 1920, s_height = 1080;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        public static float dpi { get { return 420f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
            fullScreen = fullscreen;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum DeviceType { Handheld = 1 }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        // Made once for the save folder (the device) and kept in it.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "device_id.txt");
                if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(path);
            }
        }
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { Escape = 27 }

    // Nothing is pressed unless the host says so, and only for one frame (cleared at the end of Host.Step); no finger touches.
    public static class Input
    {
        internal static Vector3 _mousePosition;
        internal static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> _mouseDown = new HashSet<int>();

        public static Vector3 mousePosition { get { return _mousePosition; } }
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled { get; set; } = true;

        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
        public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return _mouseDown.Contains(button); }

        internal static void EndFrame()
        {
            _keysDown.Clear();
            _mouseDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            _mousePosition = Vector3.zero;
        }
    }
}
