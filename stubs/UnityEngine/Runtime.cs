// Stand-in for the Unity engine (UnityEngine): time, input, screen, saved preferences, logging, resources, scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's clock, input, screen, preference, logging, resource and scene classes,
    /// handing log lines, asset lookups and scene loads to PlayerHost.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeSinceLevelLoad => time - PlayerHost.levelLoadTime;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    /// <summary>The mouse (one touch) and the keyboard; the host sets them, each down/up lasts one frame.</summary>
    public static class Input
    {
        static bool down, held, up;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Always 0 here, unlike Unity, which counts the current touches.
        /// </summary>
        public static int touchCount => 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        public static bool GetKeyUp(KeyCode k) => keysUp.Contains(k);

        internal static void Press(Vector3 at) { mousePosition = at; down = held = true; }
        internal static void Move(Vector3 to) => mousePosition = to;
        internal static void Release() { held = false; up = true; }
        internal static void KeyDown(KeyCode k) { keysDown.Add(k); }
        internal static void KeyUp(KeyCode k) { keysUp.Add(k); }
        internal static void EndFrame() { down = up = false; keysDown.Clear(); keysUp.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here, where Unity reports the real screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>The machine's language, from its culture.</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory here, unlike Unity, which stores preferences on the device.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerHost.Output("log: " + message);
        public static void LogWarning(object message) => PlayerHost.Output("warning: " + message);
        public static void LogError(object message) => PlayerHost.Output("error: " + message);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => PlayerHost.FindAsset(path) as T;
        /// <summary>
        /// Does nothing here, unlike Unity, which frees the asset.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => PlayerHost.RequestScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => PlayerHost.RequestScene(sceneName);
    }
}
