using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameLibrary.Core.UI.Localization
{
    /// <summary>
    /// The texts of the current language, read from Resources/Translations/&lt;Language&gt;.txt,
    /// one "KEY=text" per line ("\n" in a text is a line break). A key with no text gives the key.
    /// </summary>
    public class TranslationManager
    {
        [Serializable]
        public class ChangeTranslationEvent : UnityEvent<TranslationManager>
        {
        }

        public ChangeTranslationEvent OnChangeTranslationEvent = new ChangeTranslationEvent();

        private readonly Dictionary<string, string> m_texts = new Dictionary<string, string>();

        /// <summary>
        /// Loads the language, then raises OnChangeTranslationEvent.
        /// </summary>
        public void LoadLocale(SystemLanguage _language)
        {
            TextAsset l_file = Resources.Load<TextAsset>("Translations/" + _language);
            if (l_file == null)
            {
                Debug.LogError("[translation] no texts for " + _language);
                return;
            }
            m_texts.Clear();
            foreach (string l_line in l_file.text.Split('\n'))
            {
                int l_separator = l_line.IndexOf('=');
                if (l_separator > 0)
                {
                    m_texts[l_line.Substring(0, l_separator).Trim()] = l_line.Substring(l_separator + 1).TrimEnd('\r').Replace("\\n", "\n");
                }
            }
            OnChangeTranslationEvent.Invoke(this);
        }

        public string GetString(string _key, params object[] _args)
        {
            string l_text;
            if (!m_texts.TryGetValue(_key, out l_text))
            {
                l_text = _key;
            }
            return _args.Length > 0 ? string.Format(l_text, _args) : l_text;
        }

        /// <summary>
        /// The singular text when the count is 1, the plural one otherwise.
        /// </summary>
        public string GetPluralString(string _singularKey, string _pluralKey, int _count, params object[] _args)
        {
            return GetString(_count == 1 ? _singularKey : _pluralKey, _args);
        }
    }
}
