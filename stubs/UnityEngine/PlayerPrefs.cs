// Stand-in for the Unity engine's PlayerPrefs: ints and floats by key, kept in the file
// PlayerPrefs.txt in the working directory, read on first use and written by Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        string[] parts = line.Split('\t');
                        prefs[parts[0]] = parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)int.Parse(parts[2]);
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object value) && value is float stored ? stored : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Prefs[key] = value;
        }

        /// <summary>
        /// Nothing is written unless Save is called, unlike Unity, which also saves on quit.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Prefs)
                lines.Add(pair.Key + "\t" + (pair.Value is float stored ? "float\t" + stored.ToString(CultureInfo.InvariantCulture) : "int\t" + pair.Value));
            File.WriteAllLines(path, lines);
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, object>();
        }
    }
}
