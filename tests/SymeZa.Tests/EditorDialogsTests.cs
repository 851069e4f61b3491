/*
 * Drives the editor's dialogs over HTTP against the running test site and checks both the HTML
 * they answer and the database rows and files they leave. Most tests first build their own site
 * with AddSite, each on its own site number. They post a form rebuilt from the page the dialog
 * served (Form, then Submit, or Upload for multipart) and read the outcome from hidden fields
 * through Hidden. In finally they drop the rows and folder with Remove and close the connection.
 * All requests go through one static HttpClient and block on Result, so each test's requests run
 * strictly one after another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The editor's dialogs of 005 and 008 on the running site: page properties, upload, emoticons,
    /// ready-made scripts, home-page news. Sites 900-949.</summary>
    public class EditorDialogsTests
    {
        /// <summary>
        /// Separator built from character code 3; OpenPage joins the fields of a page's data-v
        /// attribute with it, as checked in the first test.
        /// </summary>
        private static readonly string Sep = ((char)3).ToString();
        private const string Dialogs = "/SymeZaControls/Program/Dialogs/";
        /// <summary>
        /// One client serves every test; responses are read synchronously through Result.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Runs once before the class is first used, so the captions block of the schema is loaded
        /// before any dialog is requested.
        /// </summary>
        static EditorDialogsTests()
        {
            TestSite.LoadSchemaBlock("-- Captions of the page-properties, upload");
        }

        /// <summary>A page's form as a browser posts it (its inputs, ticked boxes only, no buttons, each
        /// select's chosen option), then the given fields.</summary>
        private static Dictionary<string, string> Form(string page, Dictionary<string, string> fields)
        {
            // Later assignments overwrite earlier ones by name, so a name that appears twice posts
            // only its last value.
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input ([^>]*)>"))
            {
                // An input with no type attribute counts as a text input, as in HTML.
                string a = m.Groups[1].Value, name = TestSite.Attr(a, "name"), type = TestSite.Attr(a, "type") ?? "text";
                bool box = type == "checkbox" || type == "radio";
                // Nameless, disabled, file and button inputs are skipped, and so are unticked
                // boxes; a ticked box with no value posts "on" and any other input with no value
                // posts an empty string, as a browser would.
                if (name != null && !a.Contains("disabled=") && type != "file" && type != "button" && (!box || a.Contains("checked=")))
                    form[name] = TestSite.Attr(a, "value") ?? (box ? "on" : "");
            }
            // The lazy match with Singleline keeps each select's options up to its own closing
            // tag, even across lines.
            foreach (Match m in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only one of the two alternatives captures, so joining both groups below yields
                // the value of whichever option tag matched first.
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"|<option value=\"([^\"]*)\"");
                if (o.Success)
                    form[m.Groups[1].Value] = o.Groups[1].Value + o.Groups[2].Value;
            }
            // The test's fields replace what the page carried, so a test sets only the fields it
            // changes.
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            return form;
        }

        private static string Submit(string path, string page, Dictionary<string, string> fields)
        {
            // Posts url-encoded fields and returns the response body, which becomes the page for
            // the next post.
            return http.PostAsync(TestSite.Url + path, new FormUrlEncodedContent(Form(page, fields))).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The upload dialog's form with a file in txtFile, as multipart/form-data.</summary>
        private static string Upload(string path, string fileName, byte[] file)
        {
            // The dialog's current form is fetched fresh and posted with SalvaPg=1, each field as
            // a text part under its quoted name.
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in Form(TestSite.Get(path), new Dictionary<string, string> { { "SalvaPg", "1" } }))
                content.Add(new StringContent(field.Value), "\"" + field.Key + "\"");
            ByteArrayContent part = new ByteArrayContent(file);
            // The file goes in a part named txtFile; name and file name are passed with their
            // quotes as the form-data header carries them.
            part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"txtFile\"", FileName = "\"" + fileName + "\"" };
            content.Add(part);
            return http.PostAsync(TestSite.Url + path, content).Result.Content.ReadAsStringAsync().Result;
        }

        private static string Hidden(string page, string name)
        {
            // Matches only the attribute order name, id, type, value that the pages render; when
            // no such field exists the empty group gives "", which the duplicate-name test relies
            // on. HtmlDecode turns entities back into the characters the server stored, such as
            // the tags of a saved content.
            return WebUtility.HtmlDecode(Regex.Match(page, "name=\"" + name + "\" id=\"" + name + "\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>Chooses the combo's item with this text: its index and its text.</summary>
        private static void Choose(Dictionary<string, string> fields, string page, string combo, string text)
        {
            // Finds the select by its id, then the option whose visible text equals the given
            // text; if none matches the combo's value posts empty.
            Match select = Regex.Match(page, "<select id=\"" + combo + "\".*?</select>", RegexOptions.Singleline);
            // The option's numeric value is the item's index, and the _Input field carries its
            // text, so both halves of the combo are posted.
            fields[combo] = Regex.Match(select.Value, "value=\"(\\d+)\">\\s*" + Regex.Escape(text) + "\\s*</option>").Groups[1].Value;
            fields[combo + "_Input"] = text;
        }

        private static string SiteFolder(object id)
        {
            // For site 910 this is the web root's File/S910, the folder named in the paths the
            // upload dialog hands back.
            return Path.Combine(TestSite.Web, "File", "S" + id);
        }

        /// <summary>A site with a Media folder and its pages (id, title), without its earlier rows and folder.</summary>
        private static void AddSite(ManageDatabase db, int id, params string[] pages)
        {
            // Clears leftovers of an earlier run first, so the inserts below don't meet rows
            // already there.
            Remove(db, id);
            // The site starts with FlagModifica 0, so a later 1 shows that a save marked the site
            // as changed.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, Larghezza, Allineamento, IDHomePage, FlagModifica, DataModifica, IDtrnsIn, IDtrnsOut) VALUES ("
                + "?, ?, '780', 'center', -1, 0, '', 0, 0)", id, "Sito" + id);
            // Pages come as id, title pairs: ("1", "Home 900") inserts one page with id 1.
            for (int i = 0; i < pages.Length; i += 2)
                db.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, Larghezza, Allineamento, FlagModifica, FlagPubblicazione, IDtrnsIn, IDtrnsOut) VALUES ("
                    + "?, ?, ?, '', '780', 'center', 0, 0, 0, 0)", pages[i], id, pages[i + 1]);
            // Creating Media also creates File/S{id}; uploads and copied emoticons land in it.
            Directory.CreateDirectory(Path.Combine(SiteFolder(id), "Media"));
        }

        private static void Remove(ManageDatabase db, object id)
        {
            // Removes the site's styles, pages and site row, then its whole folder with any files
            // the dialogs wrote.
            foreach (string table in new[] { "tabWRK_CSS", "tabWRK_Pagina", "tabWRK_Sito" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE IDSito=?", id);
            if (Directory.Exists(SiteFolder(id)))
                Directory.Delete(SiteFolder(id), true);
        }

        /// <summary>Saves the page-properties form with the demo notice acknowledged (property 45) or not.</summary>
        private static string Save(ManageDatabase db, string url, string page, string notice, Dictionary<string, string> fields)
        {
            // The acknowledged-notice value is kept and put back in finally, so later tests see
            // the same value even if the post throws.
            string saved = db.GetPropertyValue(45);
            db.SetPropertyValue(45, notice);
            try
            {
                fields["SalvaPg"] = "1";
                return Submit(url, page, fields);
            }
            finally
            {
                db.SetPropertyValue(45, saved);
            }
        }

        [Fact]
        public void NewPageIsSavedWithItsContentAndListedInTheSite()
        {
            // Tit=1 with no IdPagina asks for a new page, which QryRet reports as INS; the styles
            // test uses Tit=0 with an IdPagina and gets UPD.
            string url = Dialogs + "PageProperties.aspx?IdSito=900&Tit=1";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 900, "1", "Home 900");
            try
            {
                string page = TestSite.Get(url);
                // The site already has page 1, so the dialog offers 2 as the new page's id.
                Assert.Equal("2", Hidden(page, "hdnPageID"));
                page = Save(db, url, page, "1", new Dictionary<string, string> { { "txtNome", "Chi siamo" }, { "hdnContenuto", "<p>La nostra storia</p>" } });

                // QryRet holds action, site, page and then the notice value passed to Save: 1
                // here, 0 in the demo test.
                Assert.Equal("INS|900|2|1", Hidden(page, "QryRet"));
                Assert.Equal("1", Hidden(page, "ClosePage"));
                // A newly inserted page is stored with FlagModifica 2, while an updated one has 1
                // in the styles test.
                Assert.Equal("<p>La nostra storia</p>", db.ExecuteScalar("SELECT Contenuto FROM tabWRK_Pagina WHERE FlagModifica=2 AND TitoloPagina='Chi siamo' AND IDSito=900 AND IDPagina=2"));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Sito WHERE IDSito=900"));
                // The open-page list carries site, page, title and site name joined by Sep.
                Assert.Contains("data-v=\"900" + Sep + "2" + Sep + "Chi siamo" + Sep + "Sito900\"", TestSite.Get(Dialogs + "OpenPage.aspx?IdSito=900"));
                // The public page reads the editor's database only in the editor (Public_Default's rule).
                string web = TestSite.Web;
                // The public page is checked only when the editor's files are installed, since
                // only then does it read the editor's database.
                if (Directory.Exists(Path.Combine(web, "SymeZaControls", "Editor")) && File.Exists(Path.Combine(web, "Page", "Editor.aspx")) && File.Exists(Path.Combine(web, "Page", "DBwindowSave.aspx")))
                    Assert.Contains("<p>La nostra storia</p>", TestSite.Get("/Public/Default.aspx?IDSito=900&IDPagina=2"));
            }
            finally
            {
                Remove(db, 900);
                db.CloseConnection();
            }
        }

        [Fact]
        public void DemoEditionSavesNothingUntilItsNoticeIsAcknowledged()
        {
            string url = Dialogs + "PageProperties.aspx?IdSito=901&Tit=1";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 901);
            try
            {
                // With the notice at 0 the dialog still answers with the next id, 1 for a site
                // with no pages.
                string page = Save(db, url, TestSite.Get(url), "0", new Dictionary<string, string> { { "txtNome", "Bozza" }, { "hdnContenuto", "x" } });

                Assert.Equal("INS|901|1|0", Hidden(page, "QryRet"));
                // Nothing reaches the page table while the notice is unacknowledged.
                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=901"));
            }
            finally
            {
                Remove(db, 901);
                db.CloseConnection();
            }
        }

        [Fact]
        public void WidthAndStylesOfAPageAreStoredAndShownAgain()
        {
            string url = Dialogs + "PageProperties.aspx?IdSito=902&IdPagina=9020&Tit=0";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 902, "9020", "Prodotti");
            // Two styles of this site, of types 1 and 3, which the table-style and scrollbar
            // combos list by title.
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (9021, 'Tabella902', 902, 1)");
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (9022, 'Pagina902', 902, 3)");
            try
            {
                string page = TestSite.Get(url);
                Assert.Contains("name=\"txtNome\" id=\"txtNome\"", page);
                Dictionary<string, string> fields = new Dictionary<string, string> { { "txtLarg", "640" } };
                Choose(fields, page, "drpStileTabelle", "Tabella902");
                Choose(fields, page, "drpCssScroll", "Pagina902");
                // The page's own txtNome, still Prodotti, is posted back with the new width and
                // styles.
                page = Save(db, url, page, "1", fields);

                Assert.Equal("UPD|902|9020|1", Hidden(page, "QryRet"));
                Assert.Equal("640", db.ExecuteScalar("SELECT Larghezza FROM tabWRK_Pagina WHERE FlagModifica=1 AND TitoloPagina='Prodotti' AND IDPagina=9020"));
                // The combos' chosen items are stored as the styles' IDCSS values, 9021 and 9022.
                Assert.Equal(9021, (int)db.ExecuteScalar("SELECT StileTabelle FROM tabWRK_Pagina WHERE IDPagina=9020"));
                Assert.Equal(9022, (int)db.ExecuteScalar("SELECT StileCSSScrollBar FROM tabWRK_Pagina WHERE IDPagina=9020"));
                page = TestSite.Get(url);
                // Reopening the dialog shows the stored width and marks the stored style as
                // selected.
                Assert.Contains("name=\"txtLarg\" id=\"txtLarg\" type=\"text\" value=\"640\"", page);
                Assert.Matches("<option selected=\"selected\" value=\"\\d+\">\\s*Tabella902", page);
            }
            finally
            {
                Remove(db, 902);
                db.CloseConnection();
            }
        }

        [Fact]
        public void NameOfAnotherPageIsSavedOverItOnlyOnceConfirmed()
        {
            string url = Dialogs + "PageProperties.aspx?IdSito=903&Tit=1";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 903, "1", "Contatti");
            try
            {
                // Contatti is already page 1's title, so this save is held back: DuplicaPagina is
                // set, QryRet stays empty and no page is added.
                string page = Save(db, url, TestSite.Get(url), "1", new Dictionary<string, string> { { "txtNome", "Contatti" }, { "hdnContenuto", "nuovi" } });
                Assert.Equal("1", Hidden(page, "DuplicaPagina"));
                Assert.Equal("", Hidden(page, "QryRet"));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=903"));

                // The page's script posts again once the user confirms.
                page = Save(db, url, page, "1", new Dictionary<string, string>());
                Assert.Equal("UPD|903|1|1", Hidden(page, "QryRet"));
                Assert.Equal("nuovi", db.ExecuteScalar("SELECT Contenuto FROM tabWRK_Pagina WHERE IDSito=903 AND IDPagina=1"));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=903"));
            }
            finally
            {
                Remove(db, 903);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PageScriptRefusesNamesWithTheCharactersOfProperty27()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 904);
            try
            {
                string page = TestSite.Get(Dialogs + "PageProperties.aspx?IdSito=904&Tit=1");
                string list = db.GetPropertyValue(27);
                // The expected message is the ChrNotAllowed caption with the property's character
                // list put in place of {0}.
                string message = string.Format((string)db.ExecuteScalar("SELECT L1 FROM tabSUP_Testo WHERE WebForm='ChrNotAllowed'"), list);
                // Both values must appear JavaScript-escaped, exactly as the page's script
                // declares them.
                Assert.Contains("var chrNotAllowed = \"" + HttpUtility.JavaScriptStringEncode(list) + "\";", page);
                Assert.Contains("var errChrNotAllowed = \"" + HttpUtility.JavaScriptStringEncode(message) + "\";", page);
                // The script tests each listed character that isn't empty against the name and
                // alerts instead of posting.
                Assert.Contains("if (chars[i] != '' && name.indexOf(chars[i]) > -1) { alert(errChrNotAllowed); return; }", page);
            }
            finally
            {
                Remove(db, 904);
                db.CloseConnection();
            }
        }

        [Fact]
        public void UploadedImageLandsInTheMediaFolderAndItsPathIsHandedBack()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 910);
            try
            {
                byte[] image = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 0, 1, 0, 0, 0, 0, 0x3b };
                // Type=Img is the upload dialog's image kind; the same bytes are posted again
                // under a second name below.
                string page = Upload(Dialogs + "GetFilePath.aspx?IDSito=910&Type=Img", "Logo.gif", image);

                Assert.Equal("1", Hidden(page, "ClosePage"));
                // The path handed back is relative to the site root, with backslashes, and keeps
                // the file's own name.
                Assert.Equal("..\\File\\S910\\Media\\Logo.gif", Hidden(page, "ReturnPathFile"));
                Assert.Equal("..\\File\\S910\\Media\\LogoFile.gif", Hidden(Upload(Dialogs + "GetFilePath.aspx?IDSito=910&Type=Img", "LogoFile.gif", image), "ReturnPathFile"));
                // The stored file holds exactly the bytes that were posted.
                Assert.Equal(image, File.ReadAllBytes(Path.Combine(SiteFolder(910), "Media", "Logo.gif")));
            }
            finally
            {
                Remove(db, 910);
                db.CloseConnection();
            }
        }

        [Fact]
        public void UploadRefusesAFileWhoseExtensionIsNotOfTheDialogsKind()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 911);
            try
            {
                // A refused file gets ClosePage 2 and the error label, while an accepted one gets
                // 1.
                string page = Upload(Dialogs + "GetFilePath.aspx?IDSito=911&Type=Img", "nota.txt", new byte[] { 1 });
                Assert.Equal("2", Hidden(page, "ClosePage"));
                Assert.Contains("<span id=\"lblError\">Tipo di file non ammesso</span>", page);
                // The Aud kind refuses a .gif but takes an .mp3, so what is allowed depends on the
                // dialog's Type.
                page = Upload(Dialogs + "GetFilePath.aspx?IDSito=911&Type=Aud", "foto.gif", new byte[] { 1 });
                Assert.Equal("2", Hidden(page, "ClosePage"));
                Assert.Equal("1", Hidden(Upload(Dialogs + "GetFilePath.aspx?IDSito=911&Type=Aud", "musica.mp3", new byte[] { 1 }), "ClosePage"));

                // Only the accepted file was written; both refused uploads left nothing in Media.
                Assert.Equal(new[] { "musica.mp3" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(SiteFolder(911), "Media")), Path.GetFileName));
            }
            finally
            {
                Remove(db, 911);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ChosenEmoticonIsCopiedIntoTheSiteAndItsPathHandedBack()
        {
            string url = Dialogs + "Emoticon.aspx?idsite=920";
            // The emoticon carries the site number in its name so it can't be mistaken for one the
            // site already has.
            string folder = Path.Combine(TestSite.Web, "emoticon"), gif = Path.Combine(folder, "sorriso920.gif");
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 920);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(gif, new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 0x3b });
            try
            {
                string page = TestSite.Get(url);
                // The dialog lists every file of the emoticon folder with a click handler that
                // selects it by name.
                Assert.Contains("<img src='../../../emoticon/sorriso920.gif' onclick=\"iuc_selEmoticon('sorriso920.gif');\"", page);
                page = Submit(url, page, new Dictionary<string, string> { { "HdnEmoticonSel", "sorriso920.gif" } });

                Assert.Equal("1", Hidden(page, "HdnEmoticonOk"));
                // Unlike the upload dialog, this path uses forward slashes.
                Assert.Equal("../File/S920/Media/sorriso920.gif", Hidden(page, "HdnPath"));
                Assert.Equal(File.ReadAllBytes(gif), File.ReadAllBytes(Path.Combine(SiteFolder(920), "Media", "sorriso920.gif")));
            }
            finally
            {
                File.Delete(gif);
                // The emoticon folder is removed only if the test left it empty, so emoticons
                // already there stay.
                if (Directory.GetFileSystemEntries(folder).Length == 0)
                    Directory.Delete(folder);
                Remove(db, 920);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ScriptDialogListsTheSnippetsAndHandsBackThePlaceholder()
        {
            // This dialog needs no site rows, so no site is added or removed.
            string url = Dialogs + "ManageJavaScript.aspx?IDSito=930";
            string page = TestSite.Get(url);
            foreach (string name in new[] { "DataOdierna", "Stampa", "UltimaModifica" })
                Assert.Matches("<span id=\"IucTreeSite_\\d+_t\"[^>]*>" + name + "</span>", page);

            // Inserting a snippet hands back a placeholder image named after the chosen node with
            // the _IucWebJavascript suffix.
            page = Submit(url, page, new Dictionary<string, string> { { "hdnInsertJS", "1" }, { "hdnHtml", "1" }, { "hdnNodoSelezionato", "Stampa" } });
            Assert.Equal("<img src=../SymeZaControls/Program/Img/ReadytoUseJavaScripts.gif name=Stampa_IucWebJavascript>", Hidden(page, "hdnScript"));

            // Posting the tab holder switches to the second tab, whose panel Pag2 is then
            // rendered.
            page = Submit(url, page, new Dictionary<string, string> { { "HiddenTabPressed", "TabHolder1" } });
            Assert.Contains("id=\"Pag2\"", page);
        }

        /// <summary>Width and height of a JPEG file, from its frame header.</summary>
        private static int[] JpegSize(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            // Starts after the file's two-byte start marker; each segment has a two-byte marker
            // and then a big-endian length that counts itself but not the marker.
            int i = 2;
            while (b[i + 1] != 0xC0 && b[i + 1] != 0xC2)
                i += 2 + (b[i + 2] << 8 | b[i + 3]);
            // Past the frame marker and its length come one byte and then height and width, two
            // bytes each, big-endian; width is returned first.
            return new[] { b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6] };
        }

        [Fact]
        public void NewsImportFillsTheEditionAndResizesItsPicture()
        {
            string url = Dialogs + "ManageHomePage.aspx?IDSito=940";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 940);
            // Selects this site's editions and any edition of the sample's date from any site, so
            // a leftover of that date can't make the import look like a repeat.
            string editions = "SELECT IDEdizione FROM tabWRK_Edizione WHERE DataNotizia='05/12/2006' OR IDSito=940";
            // News go first because they are found through their editions; deleting the editions
            // first would leave the news unreachable.
            db.ExecuteNonQuery("DELETE FROM tabWRK_Notizie WHERE IDEdizione IN (" + editions + ")");
            db.ExecuteNonQuery("DELETE FROM tabWRK_Edizione WHERE IDEdizione IN (" + editions + ")");
            try
            {
                // This flag asks the dialog to import the sample edition.
                string page = Submit(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnAcquisisciClick", "1" } });

                int edition = (int)db.ExecuteScalar("SELECT IDEdizione FROM tabWRK_Edizione WHERE Notizia='Edizione di dicembre' AND IDSito=940");
                int news = (int)db.ExecuteScalar("SELECT IDNotizia FROM tabWRK_Notizie WHERE FlagPosizione=1 AND Titolo='Aperto il nuovo sito' AND IDEdizione=?", edition);
                // The stored picture is named after the news row's id.
                Assert.Equal("Image" + news + ".jpg", db.ExecuteScalar("SELECT Immagine FROM tabWRK_Notizie WHERE IDNotizia=?", news));
                // The first news' picture fits 220x220: the 320x240 sample becomes 220x165.
                Assert.Equal(new[] { 220, 165 }, JpegSize(Path.Combine(SiteFolder(940), "Media", "HomePage", "Image" + news + ".jpg")));
                Assert.Contains(">05/12/2006 - Edizione di dicembre</span>", page);
                // The edition list carries each edition's id in data-v, followed by a § separator.
                Assert.Contains("data-v=\"" + edition + "§", page);
            }
            finally
            {
                db.ExecuteNonQuery("DELETE FROM tabWRK_Notizie WHERE IDEdizione IN (" + editions + ")");
                db.ExecuteNonQuery("DELETE FROM tabWRK_Edizione WHERE IDEdizione IN (" + editions + ")");
                Remove(db, 940);
                db.CloseConnection();
            }
        }

        [Fact]
        public void AnEditionImportedAgainIsRefusedUnlessItIsToBeReplaced()
        {
            string url = Dialogs + "ManageHomePage.aspx?IDSito=941";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 941);
            string editions = "SELECT IDEdizione FROM tabWRK_Edizione WHERE DataNotizia='05/12/2006' OR IDSito=941";
            db.ExecuteNonQuery("DELETE FROM tabWRK_Notizie WHERE IDEdizione IN (" + editions + ")");
            db.ExecuteNonQuery("DELETE FROM tabWRK_Edizione WHERE IDEdizione IN (" + editions + ")");
            // Counts the news of the sample's date and of this site; the edition added for site
            // 942 has no news, so only imported news are counted.
            string count = "SELECT count(1) FROM tabWRK_Notizie WHERE IDEdizione IN (" + editions + ")";
            // Another site's edition of the same date is neither taken as this site's nor cleared with its list.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Edizione (IDSito, Notizia, DataNotizia) VALUES (?, ?, ?)", 942, "Altra", "05/12/2006");
            string broken = Path.Combine(TestSite.Web, "SymeZaControls", "HomePage", "Rotto941.xml");
            try
            {
                string page = Submit(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnAcquisisciClick", "1" } });
                // The second import of the same edition is refused, and the first import's news
                // stay alone.
                page = Submit(url, page, new Dictionary<string, string> { { "hdnAcquisisciClick", "1" } });
                Assert.Contains("<span id=\"lblError\">L'edizione è già stata acquisita</span>", page);
                Assert.Equal(1, (int)db.ExecuteScalar(count));

                // With chkSovra ticked the edition is replaced: still one news item and a single
                // edition for site 941.
                page = Submit(url, page, new Dictionary<string, string> { { "hdnAcquisisciClick", "1" }, { "chkSovra", "on" } });
                Assert.DoesNotContain("id=\"lblError\"", page);
                Assert.Equal(1, (int)db.ExecuteScalar(count));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Edizione WHERE IDSito=941"));

                // Clearing the list removes this site's editions and leaves site 942's.
                Submit(url, page, new Dictionary<string, string> { { "hdnClearList", "1" } });
                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Edizione WHERE IDSito=941"));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Edizione WHERE IDSito=942"));

                // A news file that can't be read is reported.
                File.WriteAllText(broken, "<ID_NOTIZIA><IDNotizia>20061205_9</IDNotizia>");
                page = Submit(url, page, new Dictionary<string, string> { { "hdnAcquisisciClick", "1" } });
                Assert.Contains("<script type=\"text/javascript\">alert(\"", page);
            }
            finally
            {
                // The unreadable file goes first so it can't disturb any later import.
                File.Delete(broken);
                db.ExecuteNonQuery("DELETE FROM tabWRK_Notizie WHERE IDEdizione IN (" + editions + ")");
                db.ExecuteNonQuery("DELETE FROM tabWRK_Edizione WHERE IDEdizione IN (" + editions + ")");
                Remove(db, 941);
                db.CloseConnection();
            }
        }
    }
}
