// Stand-in for UnityEngine's services: Application, Screen, SystemInfo, GUIUtility, Debug, Time, Input, PlayerPrefs, JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        // The folder named by UNITY_PERSISTENT_DATA_PATH, else Unity's own place on Linux.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Example Studio", "Structural Calculators");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string version
        {
            // This is fixed in this stub; Unity returns the version set in the project's player
            // settings.
            get { return "1.0.0"; }
        }

        public static void OpenURL(string url)
        {
            // Prints the URL, whereas Unity opens it in the system's browser or handler.
            ConsolePlayer.Print("OpenURL " + url);
        }

        public static void Quit()
        {
            ConsolePlayer.quit = true;
        }
    }

    public static class Screen
    {
        public static int width
        {
            // The size is fixed at 1080 by 1920, unlike Unity, which reports the real window or
            // display size.
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    public static class SystemInfo
    {
        static string id;

        // A stable id of this machine, shaped like Unity's (40 hex digits).
        public static string deviceUniqueIdentifier
        {
            get
            {
                string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                return id ??= Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
            }
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            ConsolePlayer.Print("log: " + message);
        }

        public static void LogError(object message)
        {
            ConsolePlayer.Print("error: " + message);
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)ConsolePlayer.time; }
        }

        public static float deltaTime
        {
            get { return ConsolePlayer.DeltaTime; }
        }
    }

    public static class Input
    {
        public static Touch[] touches
        {
            // There are no touches or mouse: touches is empty, touchCount is 0, mousePosition is
            // zero and GetMouseButtonUp is always false, whereas Unity reports the device.
            get { return new Touch[0]; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return ConsolePlayer.keys.Contains(key);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }

    // PlayerPrefs (and ObscuredPrefs beside them) in one file under persistentDataPath, re-read when that path changes.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Store
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (f != file)
                {
                    values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
                    file = f;
                }
                return values;
            }
        }

        internal static void Reset()
        {
            file = null;
        }

        static string Get(string key, char type)
        {
            return Store.TryGetValue(key, out string v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
        }

        static void Set(string key, char type, string value)
        {
            Store[key] = type + value;
            // The whole file is written on every Set, whereas Unity writes PlayerPrefs on Save or
            // on quit.
            File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public static bool HasKey(string key)
        {
            return Store.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString());
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
