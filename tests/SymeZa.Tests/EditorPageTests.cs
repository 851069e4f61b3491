/*
 * Drives the running site over HTTP as a browser would. Get sends a chosen user agent and an
 * optional cookie, follows redirects, and reports where it landed and which cookies were set. Save
 * posts a page's content. OpenEditor and Submit work the document manager dialog with the editor's
 * cookie. Each test seeds its own site through AddSite and removes it in finally, together with
 * any property, file or tools-file text it changed. Acknowledge sets the demo notice state that
 * the save and the notice page read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The editor page (006) and its gates, saving a page's content (ContentSave), the custom-link
    /// dialog (002 ManageLink), and the editor's example page with its document manager and page rotator.
    /// Sites 1000-1049, pages 100000-104999.</summary>
    public class EditorPageTests
    {
        /// <summary>
        /// The three user agents steer the site's browser checks: this one passes the editor page's
        /// gates, Firefox is sent to browser.aspx, and Gecko is used for the example page.
        /// </summary>
        private const string InternetExplorer = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";
        private const string Gecko = "Mozilla/5.0 (Windows; U; Windows NT 5.1; it; rv:1.9.2.3) Gecko/20100401 Firefox/3.6.3";
        private const string Firefox = "Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0";
        private const string ContentSave = "/Page/Script/ContentSave.aspx?Type=ContentSave";
        private const string Links = "/SymeZaControls/Program/Dialogs/Collegamenti.aspx";

        /// <summary>
        /// Runs once, before the first test of the class, so the editor page's captions and menu
        /// rows exist when any test requests the editor page or the menu.
        /// </summary>
        static EditorPageTests()
        {
            TestSite.LoadSchemaBlock("-- Captions of the editor page");
            TestSite.LoadSchemaBlock("-- The editor page's menu");
        }

        /// <summary>A site (FlagModifica 0, one queued FTP command) with its pages id*100+i, without its earlier rows.</summary>
        private static void AddSite(ManageDatabase db, int id, params string[] titles)
        {
            // Removes the site first, so rows or files left by an earlier failed run cannot clash
            // with the new ids.
            Remove(db, id);
            // The home page id is id*100, the id of the first page inserted below; for example,
            // site 1001 has home page 100100.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica, Larghezza, StileCSSLink, StileTabelle) VALUES (?, ?, ?, 0, '780', 0, 0)", id, "Sito" + id, id * 100);
            // One queued FTP command lets the tests see whether a save clears the queue.
            db.ExecuteNonQuery("INSERT INTO tabWRK_FTP (IDSito, Comando) VALUES (?, 'Upload')", id);
            // Page i gets id*100+i and the content <p>Pagina i</p>, so site 1008 with four titles
            // has pages 100800 to 100803.
            for (int i = 0; i < titles.Length; i++)
                db.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, Larghezza, StileCSSLink, StileTabelle, IDtrnsIn, IDtrnsOut) VALUES ("
                    + "?, ?, ?, ?, 0, '780', 0, 0, 0, 0)", id * 100 + i, id, titles[i], "<p>Pagina " + i + "</p>");
        }

        private static void Remove(ManageDatabase db, int id)
        {
            // Deletes the site's rows from the three tables, then its folder File/S<id> under the
            // web root with everything in it.
            foreach (string table in new[] { "tabWRK_Sito", "tabWRK_Pagina", "tabWRK_FTP" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE IDSito=?", id);
            if (Directory.Exists(Path.Combine(TestSite.Web, "File", "S" + id)))
                Directory.Delete(Path.Combine(TestSite.Web, "File", "S" + id), true);
        }

        private static string Hidden(string page, string name)
        {
            // Finds a hidden input by name and id in the form ASP.NET renders, and HTML-decodes
            // its value. When there is no such input, the failed match gives an empty string.
            return WebUtility.HtmlDecode(Regex.Match(page, "name=\"" + name + "\" id=\"" + name + "\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>GET with a browser's user agent (and a cookie), following redirects: the page, where it landed and the cookies it set.</summary>
        private static string Get(string path, string userAgent, string cookie, out string landedOn, out string setCookie)
        {
            // UseCookies false means a cookie is sent only when one is given, and each Get starts
            // with none.
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }))
            {
                client.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
                if (cookie != null)
                    client.DefaultRequestHeaders.Add("Cookie", cookie);
                HttpResponseMessage response = client.GetAsync(TestSite.Url + path).Result;
                // After redirects, RequestMessage is the last request made, so its path and query
                // tell where the browser landed.
                landedOn = response.RequestMessage.RequestUri.PathAndQuery;
                IEnumerable<string> cookies;
                // Several Set-Cookie headers are joined with newlines; when there is none the
                // result is an empty string.
                setCookie = response.Headers.TryGetValues("Set-Cookie", out cookies) ? string.Join("\n", cookies) : string.Empty;
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>The demo edition saves only once its notice is acknowledged (property 45), and shows the notice
        /// again property 43 minutes after property 42: acknowledged just now.</summary>
        private static void Acknowledge(ManageDatabase db, string notice)
        {
            db.SetPropertyValue(45, notice);
            // The moment is stored as DateTime ticks in text form.
            db.SetPropertyValue(42, DateTime.Now.Ticks.ToString());
        }

        /// <summary>Posts a page's content to ContentSave as the editor's window DBwindowSave does.</summary>
        private static string Save(int site, int page, string content)
        {
            // The form carries the site id, the page id and the raw content. The reply is the
            // page's HTML, from which the tests read hdnRetToCaller.
            using (HttpClient client = new HttpClient())
                return client.PostAsync(TestSite.Url + ContentSave, new FormUrlEncodedContent(new Dictionary<string, string>
                    { { "__EVENTTARGET", "" }, { "hdnIDSito", site.ToString() }, { "hdnIDPagina", page.ToString() }, { "hdnContenuto", content } })).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The example page's editor on a site's page, set up as the editor page sets it: the URL of its
        /// document manager and the cookie by which the dialog finds the editor's folders.</summary>
        private static string OpenEditor(int site, out string dialog)
        {
            string landedOn, setCookie;
            // The example page writes pageGuid and documentFilters into its client script. They
            // become SessionID2 and DocumentFilters of the dialog URL, with the filters escaped
            // for a query string.
            string page = Get("/examples/Editor.aspx?IDSito=" + site + "&IDPagina=" + site * 100, Gecko, null, out landedOn, out setCookie);
            dialog = "/SymeZaControls/Editor/Dialog.aspx?dialog=DocumentManager&editorID=Editor&SessionID2=" + Regex.Match(page, "pageGuid: '([^']*)'").Groups[1].Value
                + "&useSession=false&DocumentFilters=" + Uri.EscapeDataString(Regex.Match(page, "documentFilters: '([^']*)'").Groups[1].Value);
            // Keeps only the name=value of the SydaTia cookie, without its attributes; when the
            // cookie was not set the result is empty.
            return Regex.Match(setCookie, "SydaTia:[^;]*").Value;
        }

        /// <summary>Posts the dialog's form (multipart, as it is) with its hidden fields, the given ones and a file.</summary>
        private static string Submit(string dialog, string cookie, string page, Dictionary<string, string> fields, string fileName)
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            // Copies every hidden input of the current page, HTML-decoded, unless the caller gives
            // that field, so the dialog receives a postback of its own form.
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!fields.ContainsKey(m.Groups[1].Value))
                    content.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), "\"" + m.Groups[1].Value + "\"");
            foreach (KeyValuePair<string, string> field in fields)
                content.Add(new StringContent(field.Value), "\"" + field.Key + "\"");
            if (fileName != null)
            {
                // The uploaded bytes are always the same; only the file name changes, and its
                // extension decides whether the upload is accepted.
                ByteArrayContent file = new ByteArrayContent(Encoding.ASCII.GetBytes("%PDF-1.4"));
                // The field name and the file name are quoted by hand, as a browser's form-data
                // part quotes them.
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"ctl00$fileUploader$FileUpload\"", FileName = "\"" + fileName + "\"" };
                content.Add(file);
            }
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }))
            {
                // Because the handler keeps no cookies, the editor's cookie has to go on every
                // post as a header.
                client.DefaultRequestHeaders.Add("Cookie", cookie);
                return client.PostAsync(TestSite.Url + dialog, content).Result.Content.ReadAsStringAsync().Result;
            }
        }

        private static Dictionary<string, string> Delete(string path)
        {
            // The file browser's postback for its Delete command, with the site-relative path of
            // the file as the selection.
            return new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$fileBrowser" }, { "__EVENTARGUMENT", "Delete" }, { "ctl00$fileBrowser$selected", path } };
        }

        [Fact]
        public void EditorPageRunsItsGatesAndLandsOnTheLicencePage()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1000, "Home");
            string css = Path.Combine(TestSite.Web, "SymeZaControls", "Program", "Temp", "S1000.css");
            File.Delete(css);
            try
            {
                string landedOn, cookies;
                // Firefox fails the browser gate, so the request lands on browser.aspx and the
                // site's last opening stays unset.
                Get("/Page/Editor.aspx?IDSito=1000&IDPagina=100000", Firefox, null, out landedOn, out cookies);
                Assert.Equal("/Page/browser.aspx", landedOn);
                // ?? maps a null scalar to DBNull.Value, so a missing row and a null column both
                // pass.
                Assert.Equal(DBNull.Value, db.ExecuteScalar("SELECT DataUltimaApertura FROM tabWRK_Sito WHERE IDSito=1000") ?? DBNull.Value);

                // Internet Explorer passes the browser and mshtml gates, the page is set up (last opening, site
                // stylesheet) and, with no valid licence, the demo edition lands on the licence page.
                string page = Get("/Page/Editor.aspx?IDSito=1000&IDPagina=100000", InternetExplorer, null, out landedOn, out cookies);
                // RND varies from one request to the next, so only the start of the licence URL,
                // which carries the site and page ids, is compared.
                Assert.StartsWith("/SymeZaControls/Program/Dialogs/Licence.aspx?CF=1&PG=1&IDS=1000&IDP=100000&RND=", landedOn);
                Assert.Contains("<span id=\"lblMsgTr0\">Questa copia non ha una licenza valida.</span>", page);
                // The last opening is stored as text that begins with today's date in dd/MM/yyyy.
                Assert.StartsWith(DateTime.Now.ToString("dd/MM/yyyy"), (string)db.ExecuteScalar("SELECT DataUltimaApertura FROM tabWRK_Sito WHERE IDSito=1000"));
                // The stylesheet was deleted before the request, so its existence shows that the
                // editor page created it.
                Assert.True(File.Exists(css));
            }
            finally
            {
                File.Delete(css);
                Remove(db, 1000);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ContentPostedToContentSaveIsStoredAndShownByThePublicPage()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1001, "Home");
            Acknowledge(db, "1");
            try
            {
                // The content mixes an apostrophe, a percent sign, an ampersand and double quotes,
                // and all of them must pass through the post and the database unchanged.
                string content = "<p>L'ultima versione: 100% & \"nuova\"</p>";
                string page = Save(1001, 100100, content);

                // hdnRetToCaller 1 reports a stored save to the calling window.
                Assert.Equal("1", Hidden(page, "hdnRetToCaller"));
                Assert.Equal(content, db.ExecuteScalar("SELECT Contenuto FROM tabWRK_Pagina WHERE IDPagina=100100"));
                // FlagModifica becomes 1 on both the page and its site.
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Pagina WHERE IDPagina=100100"));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Sito WHERE IDSito=1001"));
                // The FTP command queued by AddSite is gone after the save.
                Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM tabWRK_FTP WHERE IDSito=1001")));
                // The public page shows the content exactly as stored.
                Assert.Contains(content, TestSite.Get("/Public/Default.aspx?IDSito=1001&IDPagina=100100"));
            }
            finally
            {
                // Sets the notice back to unacknowledged, the state the other tests expect.
                Acknowledge(db, "0");
                Remove(db, 1001);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ContentForAPageThatDoesNotExistChangesNothingAndAnswersZero()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1002, "Home");
            Acknowledge(db, "1");
            try
            {
                // Only page 100200 exists for site 1002, so 100299 is missing.
                string page = Save(1002, 100299, "<p>Persa</p>");

                Assert.Equal("0", Hidden(page, "hdnRetToCaller"));
                // No row is created for the missing page.
                Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM tabWRK_Pagina WHERE IDSito=1002 AND IDPagina<>100200")));
                Assert.Equal(0, (int)db.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Sito WHERE IDSito=1002"));
                // The site is not flagged as modified, and its FTP command stays queued.
                Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT COUNT(*) FROM tabWRK_FTP WHERE IDSito=1002")));
            }
            finally
            {
                Acknowledge(db, "0");
                Remove(db, 1002);
                db.CloseConnection();
            }
        }

        [Fact]
        public void DemoEditionSavesNoContentUntilItsNoticeIsAcknowledged()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1003, "Home");
            Acknowledge(db, "0");
            try
            {
                string page = Save(1003, 100300, "<p>Nuova</p>");

                // Because the notice is not acknowledged, the reply answers 0 and asks the parent
                // window to show the demo notice, and the content stays as AddSite wrote it.
                Assert.Equal("0", Hidden(page, "hdnRetToCaller"));
                Assert.Contains("parent.iuc_openDemo();", page);
                Assert.Equal("<p>Pagina 0</p>", db.ExecuteScalar("SELECT Contenuto FROM tabWRK_Pagina WHERE IDPagina=100300"));
            }
            finally
            {
                Remove(db, 1003);
                db.CloseConnection();
            }
        }

        [Fact]
        public void DemoNoticeShowsTheDaysLeftAndItsButtonAcknowledgesIt()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // Property 31 is saved to be restored in finally; while it is 12, the notice shows 12
            // days left.
            string days = db.GetPropertyValue(31);
            db.SetPropertyValue(31, "12");
            Acknowledge(db, "0");
            try
            {
                string page = TestSite.Get("/Page/alertWindow.aspx");
                Assert.Contains("Questa è la versione di prova.<table><tr>", page);
                Assert.Contains("Giorni rimasti: 12</font>", page);

                // Posting the Continua button makes the reply close the notice in the parent
                // window and sets property 45 to 1.
                page = TestSite.PostBack("/Page/alertWindow.aspx", page, new Dictionary<string, string> { { "btn", "Continua" } });
                Assert.Contains("parent.iuc_closeDemo();", page);
                Assert.Equal("1", db.GetPropertyValue(45));
            }
            finally
            {
                db.SetPropertyValue(31, days);
                Acknowledge(db, "0");
                db.CloseConnection();
            }
        }

        [Fact]
        public void LinkDialogAddsRenamesAndDeletesACustomLinkOfTheToolsFile()
        {
            string toolsFile = Path.Combine(TestSite.Web, "SymeZaControls", "Editor", "ToolsFile.xml");
            // The tools file is read first and written back in finally, so the editor's links end
            // up as they were.
            string original = File.ReadAllText(toolsFile);
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1004, "Home");
            try
            {
                // New on the root: a node "Nuovo collegamento" under it.
                string page = TestSite.Get(Links);
                // A context-menu click with the Nuovo command on the root node IucTreeSite_0 adds
                // a child node, whose id is then read from the reply.
                page = TestSite.PostBack(Links, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreeSite" }, { "__EVENTARGUMENT", "ContextMenuClick#IucTreeSite_0:Nuovo:" } });
                // A child's id extends the root's id with _ and a number, which the pattern
                // captures.
                string node = Regex.Match(page, "<div id=\"(IucTreeSite_0_\\d+)\"[^>]*><span[^>]*>Nuovo collegamento</span>").Groups[1].Value;
                Assert.NotEqual(string.Empty, node);

                // Renamed in place, then saved with its address as the selected node.
                page = TestSite.PostBack(Links, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreeSite" }, { "__EVENTARGUMENT", "NodeEdit#" + node + ":Contatti" } });
                // hdnSave 1 writes the tree to the tools file, together with the selection and the
                // address posted in txtURL.
                page = TestSite.PostBack(Links, page, new Dictionary<string, string> { { "hdnSave", "1" }, { "IucTreeSite_selected", "01" }, { "txtURL", "http://esempio.it/contatti" } });
                Assert.Contains("<link name=\"Contatti\" href=\"http://esempio.it/contatti\" />", File.ReadAllText(toolsFile));
                string landedOn, cookies;
                // The example editor then lists the new link as a name and address pair in its
                // client script.
                Assert.Contains("'Contatti','http://esempio.it/contatti'", Get("/examples/Editor.aspx?IDSito=1004&IDPagina=100400", Gecko, null, out landedOn, out cookies));

                // Deleted, then saved.
                node = Regex.Match(page, "<div id=\"(IucTreeSite_0_\\d+)\"[^>]*><span[^>]*>Contatti</span>").Groups[1].Value;
                // The node's id is read again from the latest reply, and then Elimina deletes that
                // node.
                page = TestSite.PostBack(Links, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreeSite" }, { "__EVENTARGUMENT", "ContextMenuClick#" + node + ":Elimina:" } });
                TestSite.PostBack(Links, page, new Dictionary<string, string> { { "hdnSave", "1" } });
                // After the second save, no trace of the link is left in the file.
                Assert.DoesNotContain("Contatti", File.ReadAllText(toolsFile));
            }
            finally
            {
                File.WriteAllText(toolsFile, original);
                Remove(db, 1004);
                db.CloseConnection();
            }
        }

        [Fact]
        public void LinkChosenInTheLinkDialogShowsItsAddress()
        {
            string toolsFile = Path.Combine(TestSite.Web, "SymeZaControls", "Editor", "ToolsFile.xml");
            string original = File.ReadAllText(toolsFile);
            // Both links go in at the start of the links element, so Listino is the second node,
            // IucTreeSite_0_1.
            File.WriteAllText(toolsFile, original.Replace("<links>", "<links><link name=\"Contatti\" href=\"http://esempio.it/contatti\" /><link name=\"Listino\" href=\"http://esempio.it/listino\" />"));
            try
            {
                // The tree posts a click on the second link with that node selected.
                string page = TestSite.Get(Links);
                page = TestSite.PostBack(Links, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreeSite" }, { "__EVENTARGUMENT", "NodeClick#IucTreeSite_0_1" }, { "IucTreeSite_selected", "001" } });
                // The address of the clicked link is filled into txtURL.
                Assert.Contains("<input name=\"txtURL\" id=\"txtURL\" type=\"text\" value=\"http://esempio.it/listino\" />", page);
            }
            finally
            {
                File.WriteAllText(toolsFile, original);
            }
        }

        [Fact]
        public void DocumentManagerListsUploadsIntoAndDeletesFromTheSitesLinkFolder()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1005, "Home");
            string link = Path.Combine(TestSite.Web, "File", "S1005", "Link");
            // The site's document folder is File/S1005/Link under the web root, seeded with one
            // PDF.
            Directory.CreateDirectory(link);
            File.WriteAllText(Path.Combine(link, "listino.pdf"), "%PDF-1.4");
            try
            {
                string dialog, landedOn, cookies;
                // The dialog needs both the URL and the cookie from OpenEditor to find the site's
                // folder.
                string cookie = OpenEditor(1005, out dialog);
                string page = Get(dialog, Gecko, cookie, out landedOn, out cookies);
                Assert.Contains(">listino.pdf</a>", page);

                // An upload with no extra fields lands in the Link folder and shows up in the
                // refreshed list.
                page = Submit(dialog, cookie, page, new Dictionary<string, string>(), "orari.pdf");
                Assert.True(File.Exists(Path.Combine(link, "orari.pdf")));
                Assert.Contains(">orari.pdf</a>", page);

                // An extension that is not among the document filters is refused with its message.
                page = Submit(dialog, cookie, page, new Dictionary<string, string>(), "orari.exe");
                Assert.Contains("localization.showText('InvalidFileExtension')", page);
                Assert.False(File.Exists(Path.Combine(link, "orari.exe")));

                // Deletes the seeded file by its site-relative path.
                page = Submit(dialog, cookie, page, Delete("/File/S1005/Link/listino.pdf"), null);
                Assert.False(File.Exists(Path.Combine(link, "listino.pdf")));
                Assert.DoesNotContain(">listino.pdf</a>", page);
            }
            finally
            {
                Remove(db, 1005);
                db.CloseConnection();
            }
        }

        [Fact]
        public void FileDialogsActOnlyInTheFoldersTheEditorHandsThem()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1006, "Home");
            AddSite(db, 1007, "Home");
            // One file sits in the site's own Link folder, one in the sibling Link2 folder, and
            // one in another site's Link folder.
            string[] files = { Path.Combine("S1006", "Link", "mio.pdf"), Path.Combine("S1006", "Link2", "vicino.pdf"), Path.Combine("S1007", "Link", "altro.pdf") };
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(TestSite.Web, "File", file)));
                File.WriteAllText(Path.Combine(TestSite.Web, "File", file), "%PDF-1.4");
            }
            try
            {
                string dialog, landedOn, cookies;
                string cookie = OpenEditor(1006, out dialog);

                // Without the editor's cookie the dialog has no folders.
                string page = Get(dialog, Gecko, null, out landedOn, out cookies);
                // Without the cookie, the dialog reports SessionExpired and lists nothing.
                Assert.Contains("localization.showText('SessionExpired')", page);
                Assert.DoesNotContain("mio.pdf", page);

                // With it: the site's Link folder only, not a folder beside it nor another site's.
                page = Get(dialog, Gecko, cookie, out landedOn, out cookies);
                Assert.Contains(">mio.pdf</a>", page);
                Assert.DoesNotContain("vicino.pdf", page);
                // Delete requests for a file in the sibling folder and for one in the other site's
                // folder.
                page = Submit(dialog, cookie, page, Delete("/File/S1006/Link2/vicino.pdf"), null);
                page = Submit(dialog, cookie, page, Delete("/File/S1007/Link/altro.pdf"), null);
                // An upload that names Link2 in both the browser's and the uploader's folder
                // fields still does not put the file in Link2.
                page = Submit(dialog, cookie, page, new Dictionary<string, string> { { "ctl00$fileBrowser$folder", "/File/S1006/Link2/" }, { "ctl00$fileUploader$fileDir", "/File/S1006/Link2/" } }, "nuovo.pdf");
                Assert.False(File.Exists(Path.Combine(TestSite.Web, "File", "S1006", "Link2", "nuovo.pdf")));
                // All three seeded files are still there after the deletes.
                foreach (string file in files)
                    Assert.True(File.Exists(Path.Combine(TestSite.Web, "File", file)));
            }
            finally
            {
                Remove(db, 1006);
                Remove(db, 1007);
                db.CloseConnection();
            }
        }

        [Fact]
        public void RotatorListsTheSitesPages()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1008, "Home", "Una pagina dal titolo molto lungo", "Chi siamo", "Vecchia");
            // FlagModifica -1 marks page 100803, "Vecchia", as deleted, so the rotator leaves it
            // out.
            db.ExecuteNonQuery("UPDATE tabWRK_Pagina SET FlagModifica=-1 WHERE IDPagina=100803");
            try
            {
                string landedOn, cookies;
                // The Pages_n spans are numbered in their sorted order.
                string page = Get("/examples/Editor.aspx?IDSito=1008&IDPagina=100800", Gecko, null, out landedOn, out cookies);

                // By title, a long one cut at 20 characters, without the deleted page.
                Assert.Contains("<span id=\"Pages_0\" style=\"display:inline-block;\">Chi siamo</span><span id=\"Pages_1\" style=\"display:inline-block;\">Home</span>"
                    + "<span id=\"Pages_2\" style=\"display:inline-block;\">Una pagina dal titol...</span><script", page);
            }
            finally
            {
                Remove(db, 1008);
                db.CloseConnection();
            }
        }

        [Fact]
        public void EditorMenuItemsOpenTheEditorsWindowsOnlyInTheEditor()
        {
            // A page that only hosts TesterMenu inside a server form, rendered once with IDSito
            // and once without.
            string menu = "<%@ Page Language=\"C#\" %>\n<%@ Register TagPrefix=\"uc\" TagName=\"TesterMenu\" Src=\"~/TesterMenu.ascx\" %>\n"
                + "<html><body><form runat=\"server\"><uc:TesterMenu ID=\"TesterMenu1\" runat=\"server\" /></form></body></html>";

            // The item's client data (NormeLor.js): its text, Enabled, and the script that opens the window.
            string item = "\"Faccina\",(\"\",){16}null,null,0,{0},1,1,0,null,\"\",\"\",\"\",null,null,null,\"iucOpen\\('Emoticon', 'idsite'\\);\"";
            // {0} is the Enabled slot: 1 with IDSito=1 and 0 without a site. Replace touches only
            // {0} and leaves the pattern's {16} quantifier, which skips sixteen empty strings.
            Assert.Matches(item.Replace("{0}", "1"), TestSite.GetPage(menu, "?IDSito=1"));
            Assert.Matches(item.Replace("{0}", "0"), TestSite.GetPage(menu));
        }

        [Fact]
        public void ExamplePageShowsThePageEncodedAndDecodesAPostedChange()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 1009, "Home");
            // The doubled apostrophe is the SQL escape, so the stored content holds a single
            // apostrophe.
            db.ExecuteNonQuery("UPDATE tabWRK_Pagina SET Contenuto='<p>L''offerta: 50% & {più}</p>' WHERE IDPagina=100900");
            string url = "/examples/Editor.aspx?IDSito=1009&IDPagina=100900";
            try
            {
                string landedOn, cookies;
                string page = Get(url, Gecko, null, out landedOn, out cookies);
                Assert.Contains("<td id=\"RadEToolbarEditor\"></td>", page);
                Assert.Contains("var EditorToolbars = [['Format'", page);
                // The textarea holds the content URL-encoded with lowercase hex escapes, while the
                // accented letter stays as it is.
                Assert.Contains("name=\"Editor\">%3cp%3eL%27offerta%3a 50%25 %26 %7bpiù%7d%3c/p%3e</textarea>", page);

                // The change comes back decoded in Html (TextChanged shows it); this client is no supported browser.
                string posted = TestSite.PostBack(url, page, new Dictionary<string, string> { { "Editor", "%3cp%3eL%27offerta%3a 40%25 %26 %7bpiù%7d%3c/p%3e" } });
                // The Changed span shows the decoded value HTML-encoded, with the apostrophe as
                // &#39; and ù as &#249;.
                Assert.Contains("<span id=\"Changed\">&lt;p&gt;L&#39;offerta: 40% &amp; {pi&#249;}&lt;/p&gt;</span>", posted);
                // After the postback the reply renders the source textarea.
                Assert.Contains("<textarea id=\"RadESourceEditor\"", posted);
            }
            finally
            {
                Remove(db, 1009);
                db.CloseConnection();
            }
        }
    }
}
