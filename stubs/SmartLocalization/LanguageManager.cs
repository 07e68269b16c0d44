// Replacement of the SmartLocalization library (not the real thing): English texts from a plain file.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    /// <summary>
    /// Gives the texts of Localization/English.txt (lines "KEY=Text") beside the program.
    /// </summary>
    public class LanguageManager
    {
        private static LanguageManager _instance;

        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

#pragma warning disable CS0067 // only English exists here, so the language never changes
        public event Action<LanguageManager> OnChangeLanguage;
#pragma warning restore CS0067

        public static LanguageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LanguageManager();
                }
                return _instance;
            }
        }

        public static bool HasInstance
        {
            get { return _instance != null; }
        }

        private LanguageManager()
        {
            // This stub reads a plain file beside the program instead of the library's language
            // resources. If the file is missing, every key is absent, so GetTextValue gives null
            // and HasKey gives false.
            string path = Path.Combine(AppContext.BaseDirectory, "Localization", "English.txt");
            if (!File.Exists(path))
            {
                UnityEngine.Debug.LogWarning("LanguageManager: no texts file at " + path);
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    _texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
        }

        public string GetTextValue(string key)
        {
            string text;
            if (key != null && _texts.TryGetValue(key, out text))
            {
                return text;
            }
            return null;
        }

        public bool HasKey(string key)
        {
            return key != null && _texts.ContainsKey(key);
        }
    }
}
