// Stand-in for the Unity engine (not the engine): time, screen, input, application, saved preferences and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 600;
        public static bool lockCursor { get; set; }
        public static bool showCursor { get; set; } = true;
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>Reads the state the host gave for this frame; Down and Up hold only in the frame where the state changed.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }

        internal static void BeginFrame() { before = now; now = new HashSet<string>(held); }

        /// <summary>
        /// Returns the host's value as set, with none of the smoothing or gravity Unity applies to
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetKeyDown(string name) => now.Contains(name) && !before.Contains(name);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(KeyName(key)) && before.Contains(KeyName(key));
        public static bool GetMouseButton(int button) => now.Contains("mouse " + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);
        public static bool GetMouseButtonUp(int button) => !now.Contains("mouse " + button) && before.Contains("mouse " + button);
        internal static string KeyName(KeyCode key) => key.ToString().ToLowerInvariant();
    }

    public static class Application
    {
        internal static string requestedLevel;
        internal static bool quit;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Every scene object is destroyed at the end of the frame.</summary>
        public static void LoadLevel(string name) => requestedLevel = name;
        public static void Quit() => quit = true;
    }

    /// <summary>Written through to a text file of key=value lines: PLAYERPREFS_PATH, else playerprefs.txt.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != "" ? p : "playerprefs.txt";

        static Dictionary<string, int> Read()
        {
            var values = new Dictionary<string, int>();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) values[line.Substring(0, eq)] = v;
                }
            return values;
        }

        public static int GetInt(string key) => Read().TryGetValue(key, out var v) ? v : 0;

        /// <summary>
        /// Each call rewrites the whole file at once, where Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    /// <summary>Finds Resources/&lt;path&gt;.png beside the program.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
            if (loaded.TryGetValue(path, out var t)) return t;
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
            // The file's pixels and size are never read; every texture loaded here is 1 by 1.
            return loaded[path] = new Texture2D(1, 1) { name = Path.GetFileName(path) };
        }
    }
}
