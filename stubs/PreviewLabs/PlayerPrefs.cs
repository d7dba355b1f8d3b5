// Stand-in for PreviewLabs.PlayerPrefs (the game's key/value store): keeps the keys in one file under
// Application.persistentDataPath, read back on first use and written on Flush, so a profile survives a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs
{
    /// <summary>
    /// Values sit in a static dictionary that is loaded from the file on first access and reloaded
    /// whenever persistentDataPath changes, so Set calls stay in memory until Flush rewrites the
    /// whole file. Each line holds a type, a key and a value separated by tabs, with backslash, tab
    /// and newline escaped; lines without exactly three parts are skipped. A Get whose stored value
    /// has a different type returns the default.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FileName
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FileName)
                    return values;
                values = new Dictionary<string, object>();
                loadedFrom = FileName;
                if (File.Exists(FileName))
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3)
                            continue;
                        string value = parts[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                        if (parts[0] == "int")
                            values[parts[1]] = int.Parse(value, CultureInfo.InvariantCulture);
                        else if (parts[0] == "float")
                            values[parts[1]] = float.Parse(value, CultureInfo.InvariantCulture);
                        else if (parts[0] == "bool")
                            values[parts[1]] = value == "True";
                        else
                            values[parts[1]] = value;
                    }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue); }
        public static bool GetBool(string key) { return Get(key, false); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }

        public static void SetBool(string key, bool value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static void Flush()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : pair.Value is bool ? "bool" : "string";
                string value = string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value);
                lines.Add(type + "\t" + pair.Key + "\t" + value.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"));
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FileName, lines);
        }
    }
}
