// Stand-in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.txt (one key=value a line) in the working
// directory, read at first use and written at each set, so values last from one run to the next.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null)
                    return prefs;
                prefs = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (var pair in File.ReadLines(path).Select(line => line.Split('=', 2)).Where(p => p.Length == 2))
                        prefs[pair[0]] = pair[1];
                return prefs;
            }
        }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);

        public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : string.Empty;

        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out var value) ? value : defaultValue;

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "=" + pair.Value));
    }
}
