// Stand-in for the Unity engine's PlayerPrefs: kept in a text file, one "KEY int|float VALUE" a
// line, at the path in the environment variable PLAYERPREFS_FILE (default PlayerPrefs.txt in the
// working folder), so that the next start sees them. An unset key reads 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string loaded_path;

        public static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        public static int GetInt(string key) { return Prefs.TryGetValue(key, out object value) && value is int number ? number : 0; }
        public static float GetFloat(string key) { return Prefs.TryGetValue(key, out object value) && value is float number ? number : 0; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        internal static void Reload() { loaded_path = null; }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (loaded_path != Path) Load();
                return prefs;
            }
        }

        static void Load()
        {
            loaded_path = Path;
            prefs = new Dictionary<string, object>();
            if (!File.Exists(loaded_path)) return;
            foreach (string[] line in File.ReadAllLines(loaded_path).Select(line => line.Split(' ')))
            {
                if (line[1] == "int") prefs[line[0]] = int.Parse(line[2], CultureInfo.InvariantCulture);
                else prefs[line[0]] = float.Parse(line[2], CultureInfo.InvariantCulture);
            }
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            File.WriteAllLines(loaded_path, prefs.Select(pref => pref.Key + (pref.Value is int ? " int " : " float ")
                + Convert.ToString(pref.Value, CultureInfo.InvariantCulture)));
        }
    }
}
