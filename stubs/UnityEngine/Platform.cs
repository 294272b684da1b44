// Stand-in for the Unity engine (not the real one): input, time, the platform, saved prefs and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public enum RuntimePlatform { Android }

    /// <summary>One finger and the keys, set by the host before each frame.</summary>
    public static class Input
    {
        static bool held, heldBefore;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && !heldBefore;
        public static bool GetMouseButtonUp(int button) => !held && heldBefore;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);

        /// <summary>The host puts the finger down (or lifts it) at a screen point.</summary>
        public static void SetFinger(bool down, Vector3 position)
        {
            held = down;
            mousePosition = position;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        internal static void EndFrame()
        {
            heldBefore = held;
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        /// <summary>The game's target: its back key arrives as KeyCode.Escape.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>Ends the run after the current frame.</summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.Quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log " + message);
    }

    /// <summary>
    /// Kept in a plain text file, a line a key: the PLAYERPREFS setting names it, or playerprefs.txt
    /// in the working folder. Read at first use, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static string fileName;
        static Dictionary<string, object> values;

        public static string FileName
        {
            get => fileName ??= Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
            set
            {
                fileName = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split(' ')))
                        values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : float.Parse(line[2], CultureInfo.InvariantCulture);
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FileName, Values.Select(kv =>
            kv.Key + (kv.Value is int ? " int " : " float ") + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
    }
}
