/*
 * Checks the spell checker in two ways: the SpellChecker engine on a dictionary written to a fresh
 * temporary folder, and the spell dialog's server page on the running site. For the site,
 * SessionData renders a temporary page with a TalnoLin bound to a textarea and extracts the
 * sessionData string from its script. Action then loads SpellCheckAction.aspx with that string and
 * posts a text and an optional custom word. Results are compared as the JavaScript arrays the
 * checker emits: word objects with their suggestions, and character offsets into the HTML. The
 * custom-word test deletes it-IT-TestCustom.txt in its finally block so that later runs start
 * without the added word.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using SymeZa.WebControls;
using SymeZa.WebControls.TalnoLinUtils;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The spell checker (018 with 021): the engine on a small dictionary of its own, and the spell
    /// dialog's server page of the running site on the Italian dictionary that make-tdf.sh makes,
    /// with the settings a TalnoLin on a temporary page hands on (its custom dictionary is
    /// it-IT-TestCustom.txt).
    /// </summary>
    public class SpellTests
    {
        private static SpellChecker Checker(string html, params string[] words)
        {
            // Each call gets a new folder named by a GUID, so checkers never share a dictionary
            // file.
            string folder = Path.Combine(Path.GetTempPath(), "spell-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Words are written one per line into xx.tdf, the file the language xx selects once
            // DictionaryPath and DictionaryLanguage are set.
            File.WriteAllLines(Path.Combine(folder, "xx.tdf"), words);
            SpellChecker checker = new SpellChecker();
            checker.DictionaryPath = folder;
            checker.DictionaryLanguage = "xx";
            checker.LoadDictionary();
            checker.Text = html;
            return checker;
        }

        [Fact]
        public void MisspeltWordFoundWithItsOffsetAndSuggestions()
        {
            SpellChecker checker = Checker("<p class=\"caza\">La <b>caza</b> &egrave; bela, www.caza.it</p>", "la", "casa", "cara", "è", "bella", "bel");

            Assert.Equal("[{word:'caza',html:'caza',suggestions:['casa','cara']},{word:'bela',html:'bela',suggestions:['bel','bella']}]", checker.BadWordsJScript());
            // Offsets count characters of the HTML itself: the 16-character p tag, "La " and <b>
            // put caza at 22; caza, </b>, a space, the 8-character entity and a space then put
            // bela at 40.
            Assert.Equal("[22,40]", checker.WordOffsetsJScript());
        }

        [Fact]
        public void RepeatedWordsWordsWithNumbersAndCapitalsAsTheOptionsSay()
        {
            string text = "il il gatto2 GATTI Gatti";
            SpellChecker loose = Checker(text, "il", "gatto");
            // With the repeat, number and all-capitals checks left unset, nothing is marked, and
            // with CheckCapital off Gatti is not marked either.
            loose.CheckCapital = false;
            Assert.Equal("[]", loose.WordOffsetsJScript());

            SpellChecker strict = Checker(text, "il", "gatto");
            strict.CheckForRepeatWords = strict.CheckWordsWNumbers = strict.CheckAllCaps = true;
            // Offsets 3, 6, 13 and 19 are the second il, gatto2, GATTI and Gatti; the first il at
            // 0 is in the dictionary.
            Assert.Equal("[3,6,13,19]", strict.WordOffsetsJScript());
        }

        private static string SessionData(string attributes)
        {
            // The temporary page registers the control from the TalnoLin.NET2 assembly and points
            // it at textarea T, the it-IT dictionary and the -TestCustom appendix, followed by any
            // extra attributes.
            string page = TestSite.GetPage("<%@ Page Language=\"C#\" %>\n"
                + "<%@ Register TagPrefix=\"spell\" Namespace=\"SymeZa.WebControls\" Assembly=\"TalnoLin.NET2\" %>\n"
                + "<html><body><form runat=\"server\"><textarea id=\"T\" runat=\"server\" />"
                + "<spell:TalnoLin ID=\"S\" runat=\"server\" ControlToCheck=\"T\" DictionaryLanguage=\"it-IT\" CustomAppendix=\"-TestCustom\" " + attributes + " /></form></body></html>");
            // Captures the text between the quotes of the script's sessionData assignment; when
            // nothing matches, the group value is the empty string.
            return Regex.Match(page, "spellChecker.sessionData = '([^']*)'").Groups[1].Value;
        }

        /// <summary>The dialog's request: the server page loaded, then its form posted.</summary>
        private static string Action(string sessionData, string language, string text, string customWord)
        {
            // Session data and language go in the query string, and the GET supplies the form that
            // PostBack then posts.
            string url = "/SymeZaControls/Spell/Dialogs/SpellCheckAction.aspx?DictionaryLanguage=" + language + "&sessionData=" + sessionData;
            // The text is escaped with Uri.EscapeDataString before posting, and the response is
            // HTML-decoded so the assertions can use plain characters.
            return System.Net.WebUtility.HtmlDecode(TestSite.PostBack(url, TestSite.Get(url),
                new Dictionary<string, string> { { "text", Uri.EscapeDataString(text) }, { "customWord", customWord } }));
        }

        /// <summary>
        /// In this text caza starts at offset 6, after &lt;p&gt; and "La ", and bela starts at 20,
        /// after caza, a space, the entity and a space.
        /// </summary>
        private const string Text = "<p>La caza &egrave; bela e il giardino &egrave; verde.</p>";

        [Fact]
        public void CustomWordAddedThenAccepted()
        {
            string data = SessionData("");
            try
            {
                // Before the word is added, caza is an error with casa among its suggestions.
                Assert.Contains("var errors = [{word:'caza',html:'caza',suggestions:['casa',", Action(data, "it-IT", Text, ""));

                // An empty text with a custom word adds the word, and the response reports it back
                // with true.
                Assert.Contains("parent.dialog.customWordAdded('caza', true)", Action(data, "it-IT", "", "caza"));

                // Checked again after the word was added, caza is accepted and only bela at offset
                // 20 remains.
                string page = Action(data, "it-IT", Text, "");
                Assert.Contains("var errors = [{word:'bela',html:'bela',suggestions:['bel','bella',", page);
                Assert.Contains("var offsets = [20];", page);
                Assert.Contains("onload=\"parent.dialog.actionReady(offsets, errors)\"", page);
            }
            finally
            {
                // Removing the custom dictionary makes caza an error again in later runs and in
                // the other tests.
                File.Delete(Path.Combine(TestSite.Web, "SymeZaControls", "Spell", "TDF", "it-IT-TestCustom.txt"));
            }
        }

        [Fact]
        public void WordProviderMarksTheSameWordsThroughTheStandIn()
        {
            // Through the Word provider the same text marks both caza at 6 and bela at 20, and the
            // pattern only requires casa and bella to be somewhere among their suggestions.
            string page = Action(SessionData("SpellCheckProvider=\"MicrosoftWordProvider\""), "it-IT", Text, "");

            Assert.Contains("var offsets = [6,20];", page);
            Assert.Matches("var errors = \\[\\{word:'caza',html:'caza',suggestions:\\[[^\\]]*'casa'[^\\]]*\\]\\},\\{word:'bela',html:'bela',suggestions:\\[[^\\]]*'bella'", page);
        }

        /// <summary>The editor's example page: its spell tool (ToolsFile) is carried out by the TalnoLin the editor
        /// renders, with the dictionary of property 5 and the provider the page is given.</summary>
        [Fact]
        public void EditorExamplePageWiresItsSpellToolToTheTalnoLin()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // The dictionary name is read from property 5 of the site database and must match what
            // the editor hands to its spell checker.
            string dictionary = db.GetPropertyValue(5);
            db.CloseConnection();
            string page;
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
                page = client.GetStringAsync(TestSite.Url + "/examples/Editor.aspx?IDSito=0&IDPagina=0&provider=MicrosoftWordProvider").Result;
            }

            Assert.Contains("['DropDownButton','SpellCheck',true,true", page);
            Assert.Contains("spell: 'spellEditor'", page);
            Assert.Contains("document.getElementById('spellEditor').TalnoLin = new TalnoLin();", page);
            Assert.Contains("spellChecker.dictionaryLanguage = '" + dictionary + "';", page);
            // The provider appears in the rendered settings URL-encoded: = as %3d and the colon
            // encoded twice as %253a.
            Assert.Contains("SpellCheckProvider%3ds%253aMicrosoftWordProvider", page);
        }

        [Fact]
        public void UnknownDictionaryLanguageShowsTheErrorText()
        {
            // There is no xx-YY.tdf on the site, so the page shows the error text and its load
            // handler passes that text to the dialog.
            string page = Action(SessionData(""), "xx-YY", Text, "");

            Assert.Contains("There is no dictionary xx-YY.tdf.", page);
            Assert.Contains("parent.dialog.serverError(document.getElementById('errorMessage').innerHTML)", page);
        }
    }
}
