// Stand-in for the Unity engine: log, clock, screen, application, PlayerPrefs kept in a file, and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Set by the player each frame.
    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    // Set by the player.
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer
    }

    public enum SystemLanguage
    {
        Chinese,
        Dutch,
        English,
        French,
        German,
        Hebrew,
        Italian,
        Japanese,
        Korean,
        Portuguese,
        Russian,
        Spanish,
        Unknown
    }

    public static class Application
    {
        // Set by the player when it runs as the editor does.
        public static bool isEditor;

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer here; Unity reports the platform the player actually runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage language;
                return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.English;
            }
        }

        public static event Action quitting;

        /// <summary>
        /// Only raises quitting and does not end the process, unlike Unity, where Quit shuts the
        /// player down.
        /// </summary>
        public static void Quit()
        {
            if (quitting != null)
                quitting();
        }
    }

    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> prefs = new Dictionary<string, string>();

        // Where the prefs are kept: a setting of the player, and of each test.
        public static string file
        {
            get { return path; }
            set
            {
                path = value;
                prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
            }
        }

        static string Get(string key)
        {
            string value;
            return prefs.TryGetValue(key, out value) ? value : null;
        }

        static void Set(string key, string value)
        {
            if (Get(key) == value)
                return;
            prefs[key] = value;
            // Writes the file on every change; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            Save();
        }

        static void Save()
        {
            if (path != null)
                File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s = Get(key);
            return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string s = Get(key);
            return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key) ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteKey(string key)
        {
            if (prefs.Remove(key))
                Save();
        }
    }

    public static class Resources
    {
        // A text file under the output's Resources folder is a TextAsset; any other path is missing art.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
                return new TextAsset { name = path, text = File.ReadAllText(file) };
            // A missing path gives a Texture here, where Unity returns null; code that casts with
            // as TextAsset still gets null.
            return new Texture { name = path };
        }
    }
}
