/*
 * A lazily made singleton holding one language's strings: setting Language clears the table and
 * refills it from the TextAsset at Resources/Language/{Name}, and lookups fall back to a default,
 * or to the key itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Language
{
    /// <summary>
    /// Localised strings of the current language, read from the "key=value" lines of Resources/Language/{name}
    /// </summary>
    public class LanguageService
    {
        private static LanguageService _instance;
        public static LanguageService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LanguageService();
                }
                return _instance;
            }
        }

        private LanguageInfo language;
        private Dictionary<string, string> strings = new Dictionary<string, string>();

        public LanguageInfo Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
                strings.Clear();
                TextAsset asset = Resources.Load<TextAsset>("Language/" + language.Name);
                // A missing asset leaves the table empty, so every lookup answers its default.
                if (asset == null)
                {
                    return;
                }
                // The split drops blank lines and handles CRLF endings; a line splits at its first
                // '=', so "title=Word=Game" gives key "title" and value "Word=Game", and lines
                // with no '=' or a leading one are skipped.
                string[] lines = asset.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                    {
                        // A repeated key keeps its last value.
                        strings[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                }
            }
        }

        public string GetStringByKey(string key)
        {
            return GetStringByKey(key, key);
        }

        public string GetStringByKey(string key, string defaultValue)
        {
            string value;
            if (strings.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
