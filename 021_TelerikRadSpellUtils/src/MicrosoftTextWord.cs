/*
 * Wraps a Word interop Range as an ITextWord, exposing its trimmed text, HTML-encoded text, start
 * offset and casing checks. The constructor tags the range with a Word language derived from a
 * culture name through GetLanguage, and MakeUpper writes back into the range itself.
 */
using System.Globalization;
using System.Web;
using Microsoft.Office.Interop.Word;
using Range=Microsoft.Office.Interop.Word.Range;

namespace Telerik.RadSpellUtils
{
    internal class MicrosoftTextWord : ITextWord
    {
        private Range container;
        private string language;

        internal MicrosoftTextWord(Range container, string languageName)
        {
            this.container = container;
            language = languageName;
            this.container.LanguageID = GetLanguage(language);
        }

        internal static WdLanguageID GetLanguage(string languageName)
        {
            WdLanguageID wordLanguage = WdLanguageID.wdEnglishUS;
            try
            {
                CultureInfo culture = new CultureInfo(languageName);
                // Parses the culture's numeric LCID as the enum value, so "de-DE" gives 1031; an
                // unknown culture name throws an ArgumentException subtype and English US is
                // returned.
                wordLanguage = (WdLanguageID) System.Enum.Parse(typeof (WdLanguageID), culture.LCID.ToString(), false);
            }
            catch (System.ArgumentException)
            {
                return wordLanguage;
            }
            return wordLanguage;
        }

        internal Range Container
        {
            get { return container; }
        }
        #region ITextWord Members

        public string Word
        {
            // Trimmed, unlike the raw text the casing checks read.
            get { return container.Text.Trim(); }
        }

        public string HtmlWord
        {
            get { return HttpUtility.HtmlEncode(Word); }
        }

        public int Offset
        {
            get { return container.Start; }
        }

        public bool StartsWithUpper()
        {
            string text = container.Text;
            // Looks only at the first character of the untrimmed text, which must be a letter
            // equal to its uppercase form.
            return (text.ToUpper()[0] == text[0] && char.IsLetter(text[0])) ? true : false;
        }

        public bool AllUpper()
        {
            string text = container.Text;
            // Text without letters, such as digits, also counts as all upper.
            return (text.ToUpper() == text) ? true : false;
        }

        public void MakeUpper()
        {
            container.Text = container.Text.ToUpper();
        }
        #endregion
    }
}
