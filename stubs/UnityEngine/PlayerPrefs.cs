// Stand-in of the Unity engine (not the real engine): UnityEngine.PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Saved settings; Save writes them to PlayerPrefs.txt in the working folder, and the first
    /// access in a run reads that file back.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, object> _values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, object>();
                    Load();
                }
                return _values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object value) && value is int result ? result : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out object value) && value is float result ? result : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object value) && value is string result ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Writes a JSON object of key → value, each value prefixed with its type (i:, f:, s:).
        /// </summary>
        public static void Save()
        {
            Dictionary<string, string> saved = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                saved[pair.Key] = pair.Value is int number ? "i:" + number.ToString(CultureInfo.InvariantCulture)
                    : pair.Value is float real ? "f:" + real.ToString("R", CultureInfo.InvariantCulture)
                    : "s:" + pair.Value;
            }
            // Only this call writes the file. Unity also writes preferences to disk when the
            // application quits, but nothing in this stub saves on exit, so settings changed after
            // the last Save are lost when the run ends.
            File.WriteAllText(FileName, JsonSerializer.Serialize(saved));
        }

        private static void Load()
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            Dictionary<string, string> saved;
            try
            {
                saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName));
            }
            catch (JsonException)
            {
                Debug.LogWarning(FileName + " is unreadable; starting with no saved settings.");
                return;
            }
            foreach (KeyValuePair<string, string> pair in saved)
            {
                string text = pair.Value.Substring(2);
                _values[pair.Key] = pair.Value.StartsWith("i:") ? int.Parse(text, CultureInfo.InvariantCulture)
                    : pair.Value.StartsWith("f:") ? float.Parse(text, CultureInfo.InvariantCulture)
                    : (object)text;
            }
        }
    }
}
