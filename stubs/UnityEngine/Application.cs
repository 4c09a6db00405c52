// Plain stand-in of the Unity engine (written from the callers in src/): Time, Debug, Application, Screen, Input, PlayerPrefs and AndroidJavaObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // The clock of the stand-in: PlayerLoop.Tick advances it by a fixed step, scaled by timeScale.
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static int s_FrameCount;

        public static float time => (float)s_Time;
        public static float deltaTime { get; internal set; } = PlayerLoop.FrameTime;
        /// <summary>
        /// Returns deltaTime unchanged. Unity's smoothDeltaTime is a smoothed average of recent
        /// frame times.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float unscaledTime => (float)s_UnscaledTime;
        public static float unscaledDeltaTime { get; private set; } = PlayerLoop.FrameTime;
        /// <summary>
        /// Here this is the sum of the unscaled steps ticked so far, the same as unscaledTime, and
        /// not a wall clock. Unity's realtimeSinceStartup counts real elapsed seconds.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            s_Time += deltaTime;
            s_UnscaledTime += step;
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            s_FrameCount = 0;
            timeScale = 1f;
            deltaTime = PlayerLoop.FrameTime;
            unscaledDeltaTime = PlayerLoop.FrameTime;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    // Prints to standard error and raises Application.logMessageReceived.
    public static class Debug
    {
        /// <summary>
        /// Always false here. Unity gives true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;

        public static void Log(object message) => Write(LogType.Log, message, "");

        /// <summary>
        /// In this overload, and the context overloads of LogWarning and LogError, the context
        /// object is dropped. Unity keeps it to link the console message to that object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message, "");

        public static void LogWarning(object message) => Write(LogType.Warning, message, "");

        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, "");

        public static void LogError(object message) => Write(LogType.Error, message, "");

        public static void LogError(object message, Object context) => Write(LogType.Error, message, "");

        internal static void Exception(Exception e) =>
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (stackTrace.Length > 0)
                Console.Error.WriteLine(stackTrace);
            Application.RaiseLog(text, stackTrace, type);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // Settable in the stand-in, so that a test can go offline.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        // The data folder: $MINISRUN_DATA, or "data" in the working directory.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("MINISRUN_DATA");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? Path.Combine(Environment.CurrentDirectory, "data") : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // There is no browser: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        // Sends OnApplicationQuit and sets PlayerLoop.QuitRequested.
        public static void Quit()
        {
            PlayerLoop.Broadcast("OnApplicationQuit");
            PlayerLoop.QuitRequested = true;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values of a portrait display. Unity's Screen reports the actual window or display.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 420f;
    }

    /// <summary>
    /// The members here are numbered in declaration order, so their int values differ from Unity's
    /// KeyCode, where most keys carry character codes.
    /// </summary>
    public enum KeyCode
    {
        None,
        Backspace,
        Tab,
        Return,
        Escape,
        Space,
        Delete,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool multiTouchEnabled { get; set; } = true;

        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);

        // The stand-in's entry for the player: the key reads as pressed down during the next frame.
        public static void PressKey(KeyCode key) => s_Pressed.Add(key);

        internal static void NextFrame()
        {
            s_Down.Clear();
            s_Down.UnionWith(s_Pressed);
            s_Pressed.Clear();
        }

        internal static void Clear()
        {
            s_Down.Clear();
            s_Pressed.Clear();
        }
    }

    // Kept in PlayerPrefs.json in Application.persistentDataPath; every change is written at once.
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store;
        static string s_File;

        static Store Data
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Store == null || file != s_File)
                {
                    s_File = file;
                    s_Store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
                }
                return s_Store;
            }
        }

        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Data.Strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Data.Strings.Remove(key);
            Data.Ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.Ints.Remove(key);
            Data.Strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Data.Ints.Remove(key);
            Data.Strings.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Data.Ints.Clear();
            Data.Strings.Clear();
            Save();
        }

        public static void Save()
        {
            string json = JsonSerializer.Serialize(Data);
            File.WriteAllText(s_File, json);
        }

        internal static void Forget() => s_Store = null;
    }

    // Java objects exist only on Android; here creating one and calling it do nothing.
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }
    }
}
