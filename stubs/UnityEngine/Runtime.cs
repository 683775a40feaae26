// Stand-in for Unity's runtime services (UnityEngine.dll): time, application, PlayerPrefs, input,
// resources, screen, Social and the Android bridge. What leaves the program is written as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds the static state that the host and the game share between frames: the frame loop
    /// writes Time, the host sets Input and Screen, and PlayerPrefs reads its file only on first
    /// access and rewrites it whole on Save. Quit saves the prefs before it raises quitRequested.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string loadedLevelName = "";
        /// <summary>Set by Quit; the host ends its run after the step in which it was set.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitRequested = true;
            Console.WriteLine("[application] quit");
        }

        public static void OpenURL(string url) { Console.WriteLine("[application] open URL " + url); }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("[application] load level " + name);
        }

        /// <summary>The machine's UI culture, as LANG gives it.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.IsNeutralCulture && !c.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                SystemLanguage language;
                return Enum.TryParse(c.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
            }
        }
    }

    /// <summary>Kept in memory; Save writes the file that PLAYERPREFS names, else PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool loaded;

        static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, object> Values()
        {
            if (loaded) return values;
            loaded = true;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] p = line.Split('\t', 3);
                    values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
                }
            return values;
        }

        static T Get<T>(string key, T defaultValue) { object v; return Values().TryGetValue(key, out v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static void SetFloat(string key, float value) { Values()[key] = value; }
        public static void SetString(string key, string value) { Values()[key] = value; }
        public static void DeleteAll() { Values().Clear(); }

        public static void Save()
        {
            File.WriteAllLines(path, Values().Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                + (kv.Value is string s ? Uri.EscapeDataString(s) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>The key that the host presses for the next frame.</summary>
        public static KeyCode pressedKey;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return key == pressedKey; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    /// <summary>The art is not in the checkout: textures are blank and prefabs empty placeholders.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (path.StartsWith("Textures/")) return new Texture2D(64, 64) { name = path };
            // Unity returns null for a path with no asset, but this stub never does: any path
            // under Textures/ gives a blank 64 by 64 texture and any other path gives an empty
            // object that is not added to the scene.
            return new GameObject(path, true);
        }
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("[social] report score " + score + " to " + board);
            // The callback always gets true at once in this stub, whereas Unity passes the result
            // that the platform's social service reports.
            callback(true);
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>The packages that the stand-in device has installed, separated by commas.</summary>
        public static string installedPackages = "";
        readonly object value;

        public AndroidJavaObject(object value) { this.value = value; }

        public T Call<T>(string method, params object[] args)
        {
            string[] list = value as string[];
            object result = method switch
            {
                "getPackageManager" => new AndroidJavaObject("android.content.pm.PackageManager"),
                "getInstalledPackages" => new AndroidJavaObject(installedPackages.Split(',', StringSplitOptions.RemoveEmptyEntries)),
                "size" => list.Length,
                "get" => new AndroidJavaObject(new KeyValuePair<string, string>("packageName", list[(int)args[0]])),
                _ => throw new Exception("java.lang.NoSuchMethodError: " + method),
            };
            return (T)result;
        }

        public T Get<T>(string field)
        {
            KeyValuePair<string, string> info = (KeyValuePair<string, string>)value;
            if (info.Key != field) throw new Exception("java.lang.NoSuchFieldError: " + field);
            return (T)(object)info.Value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) : base(className) { this.className = className; }

        public T GetStatic<T>(string field)
        {
            if (className != "com.unity3d.player.UnityPlayer" || field != "currentActivity") throw new Exception("java.lang.NoSuchFieldError: " + field);
            return (T)(object)new AndroidJavaObject("android.app.Activity");
        }
    }
}
