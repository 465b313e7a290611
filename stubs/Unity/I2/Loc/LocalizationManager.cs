// Stand-in for I2 Localization's LocalizationManager: languages and terms read from the language
// source Assets/Resources/I2Languages.csv; a missing file means no languages and no terms.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static readonly List<LanguageSourceData> Sources = new List<LanguageSourceData>();

        private static bool _initialized;
        private static string _currentLanguage;

        /// <summary>
        /// The language GetTranslation answers in; a language the source lacks is not taken.
        /// Starts as the source's first language.
        /// </summary>
        public static string CurrentLanguage
        {
            get
            {
                InitializeIfNeeded();
                return _currentLanguage;
            }
            set
            {
                if (HasLanguage(value))
                    _currentLanguage = value;
            }
        }

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true,
            bool SkipDisabled = true)
        {
            return GetAllLanguages(SkipDisabled).Contains(Language);
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true)
        {
            InitializeIfNeeded();
            var languages = new List<string>();
            foreach (var source in Sources)
                foreach (var language in source.languages)
                    if (!languages.Contains(language))
                        languages.Add(language);
            return languages;
        }

        /// <summary>
        /// The term's text in the current language, or null when no source has the term.
        /// </summary>
        public static string GetTranslation(string Term)
        {
            InitializeIfNeeded();
            foreach (var source in Sources)
            {
                List<string> texts;
                int index = source.languages.IndexOf(_currentLanguage);
                if (index >= 0 && source.terms.TryGetValue(Term, out texts))
                    return index < texts.Count ? texts[index] : string.Empty;
            }
            return null;
        }

        /// <summary>
        /// (Re)reads the language source file.
        /// </summary>
        public static void UpdateSources()
        {
            _initialized = true;
            Sources.Clear();
            string path = Path.Combine(Application.dataPath, "Resources", "I2Languages.csv");
            if (File.Exists(path))
                Sources.Add(LanguageSourceData.FromCsv(File.ReadAllText(path)));
            var languages = GetAllLanguages();
            if (!languages.Contains(_currentLanguage))
                _currentLanguage = languages.Count > 0 ? languages[0] : null;
        }

        private static void InitializeIfNeeded()
        {
            if (!_initialized)
                UpdateSources();
        }
    }

    /// <summary>
    /// One language source: its language names and, per term, the text in each language. The CSV's
    /// first row is "Key" and the language names, then one row per term with its text per language.
    /// </summary>
    public class LanguageSourceData
    {
        internal readonly List<string> languages = new List<string>();
        internal readonly Dictionary<string, List<string>> terms = new Dictionary<string, List<string>>();

        internal static LanguageSourceData FromCsv(string text)
        {
            var source = new LanguageSourceData();
            var rows = ReadCsv(text);
            if (rows.Count == 0)
                return source;
            source.languages.AddRange(rows[0].GetRange(1, rows[0].Count - 1));
            for (int i = 1; i < rows.Count; i++)
            {
                if (rows[i][0].Length > 0)
                    source.terms[rows[i][0]] = rows[i].GetRange(1, rows[i].Count - 1);
            }
            return source;
        }

        /// <summary>
        /// Rows of comma-separated cells; a quoted cell may hold commas, line breaks and "" for a quote.
        /// </summary>
        private static List<List<string>> ReadCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        cell.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    row.Add(cell.ToString());
                    cell.Clear();
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    row.Add(cell.ToString());
                    cell.Clear();
                    rows.Add(row);
                    row = new List<string>();
                }
                else
                    cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0)
            {
                row.Add(cell.ToString());
                rows.Add(row);
            }
            rows.RemoveAll(r => r.Count == 1 && r[0].Length == 0);
            return rows;
        }
    }
}
