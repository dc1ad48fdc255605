// Stand-in for the engine's static services (Time, PlayerPrefs, Resources, Application, Screen, Input,
// Debug, LayerMask, Physics, Gizmos, SystemInfo, AudioListener), enums and attributes, written from this
// project's callers. Prefs live in memory; Resources gives what the host registered, else a blank
// placeholder; Application records URLs, levels and Quit instead of acting on them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
        public static int frameCount;
        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    /// <summary>Typed in-memory store: a key read under another type gives the default.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance) { return Host.Load(path, systemTypeInstance); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int targetFrameRate = -1;
        /// <summary>
        /// Fixed at LinuxPlayer whatever machine runs the code; Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void LoadLevel(string name) { Debug.Log("Application.LoadLevel " + name); Host.LoadLevel(name); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); Host.OpenedUrls.Add(url); }
        public static void Quit() { Debug.Log("Application.Quit"); Host.QuitCalled = true; }

        /// <summary>From the machine's UI culture; English otherwise.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "ru": return SystemLanguage.Russian;
                    case "it": return SystemLanguage.Italian;
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "tr": return SystemLanguage.Turkish;
                    case "th": return SystemLanguage.Thai;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return culture.Name.Contains("TW") || culture.Name.Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.Chinese;
                    default: return SystemLanguage.English;
                }
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields with fixed starting sizes; in Unity width and height are read-only
        /// and give the real screen or window size.
        /// </summary>
        public static int width = 1024, height = 768;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Keys and touches are what the host fed for the current frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    /// <summary>Built-in layers, then each new name gets the next free user layer.</summary>
    public struct LayerMask
    {
        static readonly List<string> names = new List<string>();
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        internal static void Reset() { names.Clear(); names.AddRange(builtIn); }

        public static int NameToLayer(string layerName)
        {
            if (names.Count == 0) Reset();
            int index = names.IndexOf(layerName);
            if (index >= 0 && layerName != "") return index;
            // An unknown name is appended and gets a new index in this stub; Unity's NameToLayer
            // returns -1 for a name that no layer has.
            names.Add(layerName);
            return names.Count - 1;
        }

        public static string LayerToName(int layer)
        {
            if (names.Count == 0) Reset();
            return layer >= 0 && layer < names.Count ? names[layer] : "";
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = layer1 < layer2 ? (layer1, layer2) : (layer2, layer1);
            if (ignore) ignored.Add(pair); else ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return ignored.Contains(layer1 < layer2 ? (layer1, layer2) : (layer2, layer1));
        }

        /// <summary>Nothing to hit: there is no physics world.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { return false; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Return = 13, Escape = 27, Menu = 319 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Only one required type is kept; Unity's RequireComponent also has constructors taking
        /// two or three types, which this stub lacks.
        /// </summary>
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
