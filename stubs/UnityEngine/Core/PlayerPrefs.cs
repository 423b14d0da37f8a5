// Stand-in for Unity's UnityEngine.PlayerPrefs: keys saved for real, on every change, to a file in
// Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Strings = new Dictionary<string, string>();
        static Dictionary<string, int> s_Ints = new Dictionary<string, int>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        class Store
        {
            public Dictionary<string, string> Strings { get; set; }
            public Dictionary<string, int> Ints { get; set; }
        }

        internal static void Reload()
        {
            s_Strings = new Dictionary<string, string>();
            s_Ints = new Dictionary<string, int>();
            if (!File.Exists(FilePath)) { return; }
            Store store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath));
            s_Strings = store.Strings ?? s_Strings;
            s_Ints = store.Ints ?? s_Ints;
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(new Store { Strings = s_Strings, Ints = s_Ints }));
        }

        public static bool HasKey(string key) { return s_Ints.ContainsKey(key) || s_Strings.ContainsKey(key); }


        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return s_Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        /// <summary>
        /// Every set here rewrites the file at once, as does SetString; Unity keeps changes in
        /// memory until Save or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value) { s_Strings.Remove(key); s_Ints[key] = value; Save(); }


        public static string GetString(string key, string defaultValue)
        {
            string v;
            return s_Strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value) { s_Ints.Remove(key); s_Strings[key] = value; Save(); }
    }
}
