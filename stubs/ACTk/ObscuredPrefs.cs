// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: kept in PlayerPrefs' store, under keys of its own.
using UnityEngine;

namespace CodeStage.AntiCheat.Storage
{
    public static class ObscuredPrefs
    {
        /// <summary>
        /// Keys and values are stored as plain text under this prefix, unlike Anti-Cheat Toolkit,
        /// which encrypts what it stores.
        /// </summary>
        const string Prefix = "ObscuredPrefs/";

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(Prefix + key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(Prefix + key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(Prefix + key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return PlayerPrefs.GetString(Prefix + key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(Prefix + key, value);
        }
    }
}
