// Stand-in for the Unity engine's platform services: Time, PlayerPrefs, Application, Screen,
// Debug and the serialization attributes. Not Unity's code: a plain replacement written from this
// project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;

        internal static void Set(float now, float delta) { time = now; deltaTime = delta; }
    }

    /// <summary>
    /// Saved preferences, kept in a JSON file: $PLAYERPREFS_FILE, or playerprefs.json in the user's
    /// local application data folder. Every change is written at once.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "heist", "playerprefs.json")
                    : path;
            }
        }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return data;
            }
        }

        internal static void Reload() => data = null;

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }

        // Ints are kept as "i<value>" and strings as "s<value>", so a key read as the other kind
        // gives the default, as in the engine.
        static string Get(string key, char kind) => Data.TryGetValue(key, out string v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;

        static void Set(string key, char kind, string value)
        {
            Data[key] = kind + value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, 's', value);
        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static void DeleteAll()
        {
            Data.Clear();
            Save();
        }
    }

    public enum SystemLanguage { English, Turkish, Unknown }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>From the process's UI culture (LANG=tr_TR.UTF-8 gives Turkish).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "tr": return SystemLanguage.Turkish;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    /// <summary>A 1920×1080 stand-in display; SetResolution records the mode.</summary>
    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Only opened by MainMenu.cs; nothing in it is called.</summary>
    public static class Advertisement { }
}
