// Replacement for the SmartLocalization library: reads the English language file,
// Resources/Localization/Language.en.txt (key=value lines), once.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance => instance ??= new LanguageManager();

        LanguageManager()
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language.en.txt")))
            {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        /// <summary>The text of the key, or null for an unknown key.</summary>
        public string GetTextValue(string key) => texts.GetValueOrDefault(key);
    }
}
