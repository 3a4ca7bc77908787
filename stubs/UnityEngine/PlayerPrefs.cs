// Stand-in for Unity's PlayerPrefs: int, float and string values kept in the text file
// PlayerPrefs.txt in Application.persistentDataPath (one "type<TAB>key<TAB>value" a line),
// written on every change so another process sees it. Engine.Reset reloads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();
        private static bool sLoaded;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        internal static void Load()
        {
            sLoaded = true;
            sValues.Clear();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3)
                {
                    continue;
                }
                string key = Unescape(p[1]), v = Unescape(p[2]);
                if (p[0] == "i")
                {
                    sValues[key] = int.Parse(v, CultureInfo.InvariantCulture);
                }
                else if (p[0] == "f")
                {
                    sValues[key] = float.Parse(v, CultureInfo.InvariantCulture);
                }
                else
                {
                    sValues[key] = v;
                }
            }
        }

        private static void Write()
        {
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in sValues)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            string tmp = FilePath + ".tmp";
            File.WriteAllText(tmp, sb.ToString());
            File.Move(tmp, FilePath, true);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    c = n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        private static T Get<T>(string key, T defaultValue)
        {
            if (!sLoaded)
            {
                Load();
            }
            object v;
            return sValues.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        private static void Set(string key, object value)
        {
            if (!sLoaded)
            {
                Load();
            }
            sValues[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static bool HasKey(string key)
        {
            return Get<object>(key, null) != null;
        }

        public static void DeleteKey(string key)
        {
            if (Get<object>(key, null) != null)
            {
                sValues.Remove(key);
                Write();
            }
        }

        public static void DeleteAll()
        {
            Get<object>("", null);
            sValues.Clear();
            Write();
        }

        /// <summary>
        /// Empty because every Set and Delete call here already writes the file, whereas Unity
        /// writes changes on Save or at quit.
        /// </summary>
        public static void Save()
        {
        }
    }
}
