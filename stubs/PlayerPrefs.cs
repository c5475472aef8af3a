// Stand-in for the Unity engine: PlayerPrefs, kept as key=value lines in PlayerPrefs.txt in the working directory.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, string> values;

        /// <summary>
        /// Read from the file on first use.
        /// </summary>
        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    var lines = File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0];
                    foreach (var line in lines.Where(l => l.Contains("=")))
                    {
                        int i = line.IndexOf('=');
                        values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return HasKey(key) && int.TryParse(Values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? Values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Changes reach PlayerPrefs.txt only through this call in this stub, while Unity also
        /// writes them to disk by itself when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// Stand-in only: forgets every key without reading the file again.
        /// </summary>
        internal static void Clear()
        {
            values = new Dictionary<string, string>();
        }
    }
}
