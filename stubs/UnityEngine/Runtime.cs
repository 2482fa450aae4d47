// Stand-in for Unity's runtime services (Application, AsyncOperation, Time, PlayerPrefs, Input,
// Resources, Screen, QualitySettings): plain state that the host sets and the scripts read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate;
        /// <summary>What the host sets; reachable unless told otherwise.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static AsyncOperation LoadLevelAsync(string sceneName)
        {
            if (!Host.SceneExists(sceneName)) throw new ArgumentException($"Scene '{sceneName}' is not registered");
            return Host.loading = new AsyncOperation { sceneName = sceneName };
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.Quitted = true;
        }
    }

    public class AsyncOperation
    {
        /// <summary>The frames a load takes before its scene may activate; the old scene runs on meanwhile.</summary>
        const int Frames = 5;
        internal string sceneName;
        int frames;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        /// <summary>Climbs to 0.9 over the load's frames and stands there until the scene is activated, as in Unity.</summary>
        public float progress => isDone ? 1f : 0.9f * frames / Frames;

        /// <summary>One frame of loading; true once the scene is loaded and allowed to activate.</summary>
        internal bool Advance()
        {
            if (frames < Frames) frames++;
            return frames == Frames && allowSceneActivation;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>For the host: empties the prefs, then reads them from the file, which each set saves to (none: memory only).</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static IEnumerable<KeyValuePair<string, string>> All => values;

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            if (file == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public enum KeyCode { None, Space, C, I, K, L, O, P, S, U, Y }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 acceleration { get; set; }
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        /// <summary>True only in the frame that the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>"Jump" is the Space key, as in Unity's default input.</summary>
        public static bool GetButton(string buttonName) => buttonName == "Jump" && held.Contains(KeyCode.Space);
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.prefabs.TryGetValue(path, out var p) ? p : null;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool fullScreen;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }
}
