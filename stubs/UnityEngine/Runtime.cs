// Stand-in for the Unity engine: time, input, random numbers, saved preferences, log, application,
// screen, scene management and the serialization attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float unscaledDelta;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => unscaledDelta * timeScale;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDelta = dt;
            time += deltaTime;
        }

        internal static void Reset()
        {
            unscaledDelta = 0;
            time = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode
    {
        None, Return, Escape, Space, LeftShift, UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, D, E, I, O, P, Q, R, S, T, U, W, Y
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>Unity's default axes: arrows and A/D for Horizontal, arrows and W/S for Vertical.</summary>
        public static float GetAxisRaw(string axisName)
        {
            bool vertical = axisName == "Vertical";
            // Any name other than "Vertical" reads the horizontal keys; Unity throws an
            // ArgumentException for an axis that is not set up.
            float plus = GetKey(vertical ? KeyCode.UpArrow : KeyCode.RightArrow) || GetKey(vertical ? KeyCode.W : KeyCode.D) ? 1 : 0;
            float minus = GetKey(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow) || GetKey(vertical ? KeyCode.S : KeyCode.A) ? 1 : 0;
            return plus - minus;
        }

        internal static void Press(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        internal static void Release(KeyCode key) => held.Remove(key);

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
            => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);

        /// <summary>The maximum is included.</summary>
        public static float Range(float minInclusive, float maxInclusive)
            => minInclusive + (float)(random.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
    }

    /// <summary>Kept in memory; Save writes every key to a file that the next run reads back.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, object> Values => values ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return loaded;
            foreach (string[] parts in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                string key = Uri.UnescapeDataString(parts[1]), text = Uri.UnescapeDataString(parts[2]);
                loaded[key] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                    : parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : text;
            }
            return loaded;
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p =>
                (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
                + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SystemLanguage { English, Portuguese, Spanish, French, German, Italian, Unknown }

    public static class Application
    {
        /// <summary>
        /// Fixed at false; Unity returns true while running inside the editor.
        /// </summary>
        public static bool isEditor => false;

        /// <summary>From the current UI culture.</summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "en" => SystemLanguage.English,
            "pt" => SystemLanguage.Portuguese,
            "es" => SystemLanguage.Spanish,
            "fr" => SystemLanguage.French,
            "de" => SystemLanguage.German,
            "it" => SystemLanguage.Italian,
            _ => SystemLanguage.Unknown,
        };

        /// <summary>Ends EngineHost.Run.</summary>
        public static void Quit() => EngineHost.quit = true;

        /// <summary>No browser here: the address is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        /// <summary>
        /// The fullscreen flag is ignored and the size changes at once; Unity applies a resolution
        /// switch only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeName = "";

        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static void LoadScene(string sceneName) => EngineHost.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = activeName };
    }
}
