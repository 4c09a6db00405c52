// Working replacement of the I2 Localization runtime (written from the callers in src/): terms are looked up in the language source that ships as Resources/I2Languages.json, { "<language>": { "<term>": "<text>", ... }, ... }.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
    public class TermData
    {
        // The texts, in the order of the source's languages.
        public string[] Languages;
    }

    public class LanguageSourceData
    {
        internal readonly List<string> m_Languages = new List<string>();
        internal readonly Dictionary<string, TermData> m_Terms = new Dictionary<string, TermData>();

        internal LanguageSourceData(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                var languages = new List<JsonElement>();
                foreach (JsonProperty language in doc.RootElement.EnumerateObject())
                {
                    m_Languages.Add(language.Name);
                    languages.Add(language.Value);
                }
                for (int i = 0; i < languages.Count; i++)
                    foreach (JsonProperty text in languages[i].EnumerateObject())
                    {
                        if (!m_Terms.TryGetValue(text.Name, out TermData term))
                            m_Terms[text.Name] = term = new TermData { Languages = new string[m_Languages.Count] };
                        term.Languages[i] = text.Value.GetString();
                    }
            }
        }

        // -1 when the source has no such language.
        public int GetLanguageIndex(string language) =>
            m_Languages.FindIndex(l => string.Equals(l, language, StringComparison.OrdinalIgnoreCase));

        // The whole source is read at once, so every language is always loaded.
        public void LoadLanguage(int languageIndex, bool UnloadOtherLanguages)
        {
        }
    }

    public static class LocalizationManager
    {
        static List<LanguageSourceData> s_Sources;
        static string s_CurrentLanguage;

        public static List<LanguageSourceData> Sources
        {
            get
            {
                if (s_Sources == null)
                {
                    s_Sources = new List<LanguageSourceData>();
                    var asset = Resources.Load<TextAsset>("I2Languages");
                    if (asset != null)
                        s_Sources.Add(new LanguageSourceData(asset.text));
                }
                return s_Sources;
            }
        }

        // The first language of the sources until another is set; a language that no source has
        // is not taken, and the current one stays.
        public static string CurrentLanguage
        {
            get => s_CurrentLanguage ?? (s_CurrentLanguage = GetAllLanguages().Count > 0 ? GetAllLanguages()[0] : "");
            set
            {
                string found = GetAllLanguages().Find(l => string.Equals(l, value, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    s_CurrentLanguage = found;
            }
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            var languages = new List<string>();
            foreach (LanguageSourceData source in Sources)
                foreach (string language in source.m_Languages)
                    if (!languages.Contains(language))
                        languages.Add(language);
            return languages;
        }

        public static TermData GetTermData(string term)
        {
            foreach (LanguageSourceData source in Sources)
                if (term != null && source.m_Terms.TryGetValue(term, out TermData data))
                    return data;
            return null;
        }

        // The term's text in overrideLanguage, else in the current language; null for a term no
        // source has, or has no text for in that language. Parameters and right-to-left fixing do
        // not apply to the languages shipped.
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true,
            bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            string language = overrideLanguage ?? CurrentLanguage;
            foreach (LanguageSourceData source in Sources)
            {
                int index = source.GetLanguageIndex(language);
                if (Term != null && index >= 0 && source.m_Terms.TryGetValue(Term, out TermData data) && !string.IsNullOrEmpty(data.Languages[index]))
                    return data.Languages[index];
            }
            return null;
        }
    }
}
