// Stand-in for the Unity engine's Application, PlayerPrefs, Debug and Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer }

    public enum SystemLanguage { Chinese, English, Korean, Unknown }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer here, whatever the host, where Unity reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string loadedLevelName { get { return Engine.loadedScene; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "zh": return SystemLanguage.Chinese;
                    case "ko": return SystemLanguage.Korean;
                    // the invariant culture (no locale set) reads as English
                    case "iv": return SystemLanguage.English;
                    // Only three languages are told apart; any other culture gives Unknown, where
                    // Unity names many more languages.
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        // the game's version: InformationalVersion of the loaded "Game" assembly, without any +build suffix
        public static string version
        {
            get
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (a.GetName().Name == "Game")
                    {
                        string v = a.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? a.GetName().Version.ToString();
                        int plus = v.IndexOf('+');
                        return plus >= 0 ? v.Substring(0, plus) : v;
                    }
                return "";
            }
        }

        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        /// <summary>
        /// Only logs the URL; nothing is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Engine.LogSink?.Invoke("OpenURL: " + url); }
        /// <summary>
        /// Sets Engine.QuitRequested, which stops Engine.Run, and logs; the process keeps running,
        /// unlike Unity's player, which exits.
        /// </summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.LogSink?.Invoke("Application.Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields fixed at 1920 by 1080, where Unity's are read-only and follow the
        /// window.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.LogSink?.Invoke(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Log("ERROR: " + message); }
    }

    // Kept in Engine.PlayerPrefsPath, one "key<TAB>i|s<TAB>value" a line, written on every Set.
    public static class PlayerPrefs
    {
        internal static string path;
        static Dictionary<string, object> values;

        internal static void Load(string file)
        {
            path = file;
            values = new Dictionary<string, object>();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t', 3);
                if (p.Length < 3) continue;
                string v = p[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                if (p[1] == "i") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                else values[p[0]] = v;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Load(path ?? "playerprefs.txt");
                return values;
            }
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> e in Values)
            {
                string type = e.Value is int ? "i" : "s";
                string v = Convert.ToString(e.Value, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");
                lines.Add(e.Key + "\t" + type + "\t" + v);
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (dir != null) Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Every Set rewrites the whole file at once, where Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) { object v; return Values.TryGetValue(key, out v) && v is T t ? t : defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
    }
}
