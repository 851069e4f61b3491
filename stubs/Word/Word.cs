// Stands in for MS Word (Microsoft.Office.Interop.Word), a host this machine lacks: only the
// members that the spell provider of part 021 calls. Proofing is done against the same word lists
// as the spell control's: <site>/SymeZaControls/Spell/TDF/<culture>.tdf, one word a line (UTF-8).
// As in Word, a document ends with "\r", its Words are each word with its trailing spaces, each
// punctuation mark and each paragraph mark, and words in capitals are ignored unless asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Imitates Word's proofing on in-memory text. A Document from Documents.Add starts as "\r",
    /// and Words and Content give Ranges over that text. SpellingErrors and both
    /// GetSpellingSuggestions check words through Proofing against word lists read once per
    /// language. Setting a Range's LanguageID also sets the application's LastLanguage, which
    /// ApplicationClass.GetSpellingSuggestions uses. Unlike Word, the custom dictionary and
    /// suggestion mode arguments are ignored.
    /// </summary>
    public enum WdLanguageID
    {
        /// <summary>
        /// Word names many languages, but only US English is named here, so any other language has
        /// to be cast from its number.
        /// </summary>
        wdEnglishUS = 1033
    }

    public enum WdSpellingErrorType
    {
        wdSpellingCorrect = 0,
        wdSpellingNotInDictionary = 1
    }

    public class ApplicationClass
    {
        private readonly Documents documents;
        private readonly Options options = new Options();

        public ApplicationClass()
        {
            documents = new Documents(this);
        }

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return documents; }
        }

        public Options Options
        {
            get { return options; }
        }

        internal WdLanguageID LastLanguage = WdLanguageID.wdEnglishUS;

        /// <summary>
        /// Does nothing, where Word would close.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }

        public SpellingSuggestions GetSpellingSuggestions(string Word, ref object CustomDictionary, ref object IgnoreUppercase,
            ref object MainDictionary, ref object SuggestionMode, ref object CustomDictionary2, ref object CustomDictionary3,
            ref object CustomDictionary4, ref object CustomDictionary5, ref object CustomDictionary6, ref object CustomDictionary7,
            ref object CustomDictionary8, ref object CustomDictionary9, ref object CustomDictionary10)
        {
            return Proofing.Suggest(Word, LastLanguage, !(IgnoreUppercase is bool) || (bool)IgnoreUppercase, options.IgnoreMixedDigits);
        }
    }

    public class Options
    {
        public Options()
        {
            IgnoreMixedDigits = true;
        }

        public bool IgnoreMixedDigits { get; set; }
    }

    public class Documents
    {
        private readonly ApplicationClass application;

        internal Documents(ApplicationClass application)
        {
            this.application = application;
        }

        /// <summary>
        /// The template and the other arguments are ignored: each call gives a new empty Document.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return new Document(application);
        }
    }

    public class Document
    {
        internal readonly ApplicationClass Application;
        internal string Text = "\r";
        internal WdLanguageID Language = WdLanguageID.wdEnglishUS;

        internal Document(ApplicationClass application)
        {
            Application = application;
        }

        public bool LanguageDetected { get; set; }

        public Range Content
        {
            get { return new Range(this, 0, Text.Length); }
        }

        public Words Words
        {
            get { return new Words(this); }
        }
    }

    public class Words
    {
        // A word with its trailing spaces, a punctuation mark, a paragraph mark or other spaces.
        internal static readonly Regex ItemPattern = new Regex(@"(?:[\p{L}\p{M}\p{N}]+(?:['’][\p{L}\p{M}\p{N}]+)*|[^\s\p{L}\p{M}\p{N}]|\r|\n|[^\S\r\n]+)[^\S\r\n]*");
        private readonly List<Range> items = new List<Range>();

        internal Words(Document document)
        {
            foreach (Match m in ItemPattern.Matches(document.Text))
                items.Add(new Range(document, m.Index, m.Index + m.Length));
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Range this[int index]
        {
            get { return items[index - 1]; }
        }
    }

    public class Range
    {
        private readonly Document document;
        private readonly int start;
        private int end;
        private WdLanguageID? language;

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public int Start
        {
            get { return start; }
        }

        public string Text
        {
            get { return document.Text.Substring(start, end - start); }
            set
            {
                bool whole = start == 0 && end == document.Text.Length;
                document.Text = document.Text.Substring(0, start) + value + document.Text.Substring(end);
                end = start + value.Length;
                if (whole)
                    document.Text += "\r";
            }
        }

        public WdLanguageID LanguageID
        {
            get { return language ?? document.Language; }
            set
            {
                language = value;
                // A language set on part of the text stays with this Range object only. Later
                // Ranges, such as new Words, see it only when this Range covered the whole text
                // except perhaps its last "\r". Word instead marks the language on the text
                // itself.
                if (start == 0 && end >= document.Text.Length - 1)
                    document.Language = value;
                document.Application.LastLanguage = value;
            }
        }

        public ProofreadingErrors SpellingErrors
        {
            get
            {
                // Words in capitals are always skipped here, whatever the caller asked, where Word
                // follows its own option.
                int errors = 0;
                foreach (Match m in Words.ItemPattern.Matches(Text))
                    if (!Proofing.IsCorrect(m.Value.Trim(), LanguageID, true, document.Application.Options.IgnoreMixedDigits))
                        errors++;
                return new ProofreadingErrors(errors);
            }
        }

        public SpellingSuggestions GetSpellingSuggestions(ref object CustomDictionary, ref object IgnoreUppercase,
            ref object MainDictionary, ref object SuggestionMode, ref object CustomDictionary2, ref object CustomDictionary3,
            ref object CustomDictionary4, ref object CustomDictionary5, ref object CustomDictionary6, ref object CustomDictionary7,
            ref object CustomDictionary8, ref object CustomDictionary9, ref object CustomDictionary10)
        {
            return Proofing.Suggest(Text.Trim(), LanguageID, !(IgnoreUppercase is bool) || (bool)IgnoreUppercase, document.Application.Options.IgnoreMixedDigits);
        }
    }

    public class ProofreadingErrors
    {
        private readonly int count;

        internal ProofreadingErrors(int count)
        {
            this.count = count;
        }

        public int Count
        {
            get { return count; }
        }
    }

    public class SpellingSuggestions
    {
        private readonly List<string> names;
        private readonly WdSpellingErrorType errorType;

        internal SpellingSuggestions(WdSpellingErrorType errorType, List<string> names)
        {
            this.errorType = errorType;
            this.names = names;
        }

        public WdSpellingErrorType SpellingErrorType
        {
            get { return errorType; }
        }

        public int Count
        {
            get { return names.Count; }
        }

        public SpellingSuggestion this[int index]
        {
            get { return new SpellingSuggestion(names[index - 1]); }
        }
    }

    public class SpellingSuggestion
    {
        private readonly string name;

        internal SpellingSuggestion(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>The word lists, loaded once per language, and the checks and suggestions on them.</summary>
    internal static class Proofing
    {
        private static readonly Dictionary<WdLanguageID, HashSet<string>> lists = new Dictionary<WdLanguageID, HashSet<string>>();

        private static HashSet<string> List(WdLanguageID language)
        {
            lock (lists)
            {
                HashSet<string> list;
                if (!lists.TryGetValue(language, out list))
                {
                    string name = new CultureInfo((int)language).Name;
                    string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SymeZaControls/Spell/TDF"), name + ".tdf");
                    list = new HashSet<string>();
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                        if (line.Trim() != "")
                            list.Add(line.Trim());
                    lists[language] = list;
                }
                return list;
            }
        }

        /// <summary>
        /// A word is right as listed, or capitalized or in capitals when listed so or in small
        /// letters; a word with an apostrophe also when its part after the apostrophe is ("l'albero").
        /// </summary>
        internal static bool IsCorrect(string word, WdLanguageID language, bool ignoreUppercase, bool ignoreMixedDigits)
        {
            if (word.Length == 0 || !Regex.IsMatch(word, @"\p{L}"))
                return true;
            if (ignoreMixedDigits && Regex.IsMatch(word, @"\d"))
                return true;
            if (ignoreUppercase && word == word.ToUpper())
                return true;
            HashSet<string> list = List(language);
            if (Listed(list, word))
                return true;
            int apostrophe = word.LastIndexOfAny(new char[] { '\'', '’' });
            return apostrophe > 0 && Listed(list, word.Substring(apostrophe + 1));
        }

        private static bool Listed(HashSet<string> list, string word)
        {
            if (list.Contains(word))
                return true;
            string lower = word.ToLower();
            string capitalized = lower.Length > 0 ? char.ToUpper(lower[0]) + lower.Substring(1) : lower;
            return (word == capitalized || word == word.ToUpper()) && (list.Contains(lower) || list.Contains(capitalized));
        }

        /// <summary>The listed words one edit away (else two), nearest first, at most ten.</summary>
        internal static SpellingSuggestions Suggest(string word, WdLanguageID language, bool ignoreUppercase, bool ignoreMixedDigits)
        {
            List<string> names = new List<string>();
            if (IsCorrect(word, language, ignoreUppercase, ignoreMixedDigits))
                return new SpellingSuggestions(WdSpellingErrorType.wdSpellingCorrect, names);
            for (int distance = 1; distance <= 2 && names.Count == 0; distance++)
            {
                foreach (string entry in List(language))
                    if (Math.Abs(entry.Length - word.Length) <= distance && Distance(entry, word) == distance)
                        names.Add(entry);
            }
            names.Sort(string.CompareOrdinal);
            if (names.Count > 10)
                names.RemoveRange(10, names.Count - 10);
            return new SpellingSuggestions(WdSpellingErrorType.wdSpellingNotInDictionary, names);
        }

        /// <summary>Letters inserted, deleted, changed or two neighbours swapped.</summary>
        private static int Distance(string a, string b)
        {
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                }
            return d[a.Length, b.Length];
        }
    }
}
