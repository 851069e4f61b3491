/*
 * Drives the site-management dialogs of the running site over HTTP and checks their effects in the
 * site database, on disk and in the returned HTML. Each test seeds its own sites in the 500-599
 * range with AddSite, which first calls Remove for that id to clear earlier rows and the site
 * folder. It then fetches a dialog and posts its form back with Submit, so hidden fields and
 * chosen options are sent along as a browser would send them. Remove runs again in finally, where
 * the connection from TestSite.SiteDatabase is also closed. Tree and list entries carry data-v
 * values whose parts are joined by character 3. The mail-form test reuses
 * SendMailTests.ReceiveOneMail through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The site dialogs of 002 on the running site: create and modify a site, recycle bin,
    /// broken-link report, mail form, pickers. Sites 500-599.</summary>
    public class SiteDialogsTests
    {
        /// <summary>
        /// Character 3 separates the parts of data-v values and of the entries in hdnElements.
        /// Character 1 separates the entries themselves.
        /// </summary>
        private static readonly string Sep = ((char)3).ToString();
        private const string Dialogs = "/SymeZaControls/Program/Dialogs/";
        /// <summary>
        /// Shared by all posts in the class.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        static SiteDialogsTests()
        {
            // Runs once, before any test in the class, because the assertions compare against
            // dialog captions read from tabSUP_Testo.
            TestSite.LoadSchemaBlock("-- Captions of the site dialogs");
        }

        /// <summary>Posts a page's form as a browser does (its inputs, ticked boxes only and no buttons,
        /// each select's chosen option, each textarea), then the given fields.</summary>
        private static string Submit(string path, string page, Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Parses raw HTML with a regular expression, so only attributes in the form
            // TestSite.Attr reads are picked up.
            foreach (Match m in Regex.Matches(page, "<input ([^>]*)>"))
            {
                string a = m.Groups[1].Value, name = TestSite.Attr(a, "name"), type = TestSite.Attr(a, "type") ?? "text";
                bool box = type == "checkbox" || type == "radio";
                // Skips unnamed, disabled, submit and button inputs. Checkboxes and radios are
                // sent only when they carry checked=.
                if (name != null && !a.Contains("disabled=") && type != "submit" && type != "button" && (!box || a.Contains("checked=")))
                    form[name] = TestSite.Attr(a, "value") ?? (box ? "on" : "");
            }
            foreach (Match m in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only one of the two groups captures, so joining them gives the matched option's
                // value.
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"|<option value=\"([^\"]*)\"");
                if (o.Success)
                    form[m.Groups[1].Value] = o.Groups[1].Value + o.Groups[2].Value;
            }
            foreach (Match m in Regex.Matches(page, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
            // The caller's fields override anything read from the page, such as the hidden action
            // flags.
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            return http.PostAsync(TestSite.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The texts of a combo's options in their order, and the chosen one.</summary>
        private static List<string> Options(string page, string combo, out string selected)
        {
            // Finds the select by id up to the first </select>. Options whose value is not all
            // digits are ignored.
            Match select = Regex.Match(page, "<select id=\"" + combo + "\".*?</select>", RegexOptions.Singleline);
            List<string> texts = new List<string>();
            selected = null;
            foreach (Match o in Regex.Matches(select.Value, "<option( selected=\"selected\")? value=\"\\d+\">(.*?)</option>", RegexOptions.Singleline))
            {
                texts.Add(WebUtility.HtmlDecode(o.Groups[2].Value.Trim()));
                // If more than one option is marked selected, the last one wins. If none is,
                // selected stays null.
                if (o.Groups[1].Success)
                    selected = texts[texts.Count - 1];
            }
            return texts;
        }

        /// <summary>The posted fields of a combo whose item with this text is chosen: its index and its text.</summary>
        private static void Choose(Dictionary<string, string> fields, string page, string combo, string text)
        {
            string selected;
            // The combo's value is the option's position in the list, and its text goes into
            // combo_Input. For example, the third option sends "2". A text that is not listed
            // sends "-1".
            fields[combo] = Options(page, combo, out selected).IndexOf(text).ToString();
            fields[combo + "_Input"] = text;
        }

        private static string Hidden(string page, string name)
        {
            // Expects the attributes in exactly the order name, id, type, value. With no match, a
            // failed group gives an empty string.
            return Regex.Match(page, "name=\"" + name + "\" id=\"" + name + "\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        private static string SiteFolder(object id)
        {
            return Path.Combine(TestSite.Web, "File", "S" + id);
        }

        /// <summary>A site with its pages (id, title, content), without its earlier rows and folder.</summary>
        private static void AddSite(ManageDatabase db, int id, string name, int flag, params string[] pages)
        {
            // Starts from a clean slate, so a rerun after a failed test does not collide with
            // leftover rows or files.
            Remove(db, id);
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, Larghezza, Allineamento, IDHomePage, FlagModifica, DataModifica, DataUltimaApertura) VALUES ("
                + "?, ?, '780', 'center', -1, ?, '', '')", id, name, flag);
            // pages holds triples of id, title and content, so "5600", "Home 560", "" is one page.
            // Every page gets the site's FlagModifica, so a site added with -1 has deleted pages.
            for (int i = 0; i < pages.Length; i += 3)
                db.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, FlagPubblicazione) VALUES ("
                    + "?, ?, ?, ?, ?, 0)", pages[i], id, pages[i + 1], pages[i + 2], flag);
        }

        private static void Remove(ManageDatabase db, object id)
        {
            // Child rows are deleted first, through subqueries that still need the site's
            // tabWRK_CSS and tabWRK_Menu rows. The site's own tables follow, with tabWRK_Sito
            // last.
            db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS IN (SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=?)", id);
            db.ExecuteNonQuery("DELETE FROM tabWRK_VoceMenu WHERE IDMenu IN (SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=?)", id);
            foreach (string table in new[] { "tabWRK_CSS", "tabWRK_Menu", "tabWRK_Pagina", "tabWRK_Sito" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE IDSito=?", id);
            if (Directory.Exists(SiteFolder(id)))
                Directory.Delete(SiteFolder(id), true);
        }

        [Fact]
        public void NewSitesAppearInTheOpenSiteTreeWithTheirFoldersAndStyles()
        {
            string url = Dialogs + "CreateModifySite.aspx?Type=New";
            string menuScheme = Path.Combine(TestSite.Web, "SymeZaControls", "Menu", "Schemes", "Menu552");
            ManageDatabase db = TestSite.SiteDatabase();
            List<string> ids = new List<string>();
            // A new site takes the highest id plus one: a deleted site 550 puts them in 551-552 unless higher ids exist.
            AddSite(db, 550, "Ancora550", -1);
            // Shared styles flagged FlagNewSite 1 are expected to be copied into each new site's
            // tabWRK_CSS, two rows per site. 552 is of type 4, and its title names the menu scheme
            // folder checked below.
            db.ExecuteNonQuery("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS IN (551, 552)");
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSSCondivisi (IDCSS, TitoloCSS, IDSito, FlagModifica, DataModifica, FlagTipoCSS, FlagNewSite) VALUES (551, 'Tabella551', 0, 0, '', 1, 1)");
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSSCondivisi (IDCSS, TitoloCSS, IDSito, FlagModifica, DataModifica, FlagTipoCSS, FlagNewSite) VALUES (552, 'Menu552', 0, 0, '', 4, 1)");
            try
            {
                foreach (string name in new[] { "Cinquecentouno", "Cinquecentodue" })
                {
                    // Each GET of the New dialog puts the id for the next site into hdnSiteID. The
                    // second GET happens after the first save, so the two ids differ.
                    string page = TestSite.Get(url);
                    ids.Add(Hidden(page, "hdnSiteID"));
                    Submit(url, page, new Dictionary<string, string> { { "txtNomed", name }, { "txtLarg", "800" }, { "SalvaPg", "1" } });

                    // A newly saved site is expected to have FlagModifica 2 and the posted width.
                    Assert.Equal(name, db.ExecuteScalar("SELECT Nome FROM tabWRK_Sito WHERE FlagModifica=2 AND Larghezza='800' AND IDSito=?", ids[ids.Count - 1]));
                    foreach (string folder in new[] { "Link", "Media", "Templates" })
                        Assert.True(Directory.Exists(Path.Combine(SiteFolder(ids[ids.Count - 1]), folder)));
                    Assert.Equal(2, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_CSS WHERE TitoloCSS IN ('Tabella551', 'Menu552') AND IDSito=?", ids[ids.Count - 1]));
                }
                // The type-4 shared style Menu552 is expected to produce a menu scheme folder of
                // the same name.
                Assert.True(File.Exists(Path.Combine(menuScheme, "NormeLor", "styles", "menu.css")));
                string tree = TestSite.Get("/WindowOpenSite.aspx");
                // The open-site tree lists each site as id, SITE and name, joined by character 3.
                Assert.Contains("data-v=\"" + ids[0] + Sep + "SITE" + Sep + "Cinquecentouno", tree);
                Assert.Contains("data-v=\"" + ids[1] + Sep + "SITE" + Sep + "Cinquecentodue", tree);
            }
            finally
            {
                // The new sites, the blocker 550, the shared styles and the scheme folder are all
                // removed, because the next run computes new ids from what remains.
                foreach (string id in ids)
                    Remove(db, id);
                Remove(db, 550);
                db.ExecuteNonQuery("DELETE FROM tabWRK_CSSCondivisi WHERE IDCSS IN (551, 552)");
                if (Directory.Exists(menuScheme))
                    Directory.Delete(menuScheme, true);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PageScriptRefusesNamesWithTheCharactersOfProperty27AndCancelRemovesTheFolders()
        {
            string url = Dialogs + "CreateModifySite.aspx?Type=New";
            ManageDatabase db = TestSite.SiteDatabase();
            // Opening the New dialog already creates the folder for the reserved id, which is
            // checked before cancelling.
            string page = TestSite.Get(url);
            string id = Hidden(page, "hdnSiteID");
            try
            {
                // Property 27 holds the characters a site name may not contain. The message embeds
                // that list with ;" appended, and both are expected in the script as JavaScript
                // string literals.
                string list = db.GetPropertyValue(27);
                string message = string.Format((string)db.ExecuteScalar("SELECT L1 FROM tabSUP_Testo WHERE WebForm='ChrNotAllowed'"), list + ";\"");
                Assert.Contains("var chrNotAllowed = \"" + HttpUtility.JavaScriptStringEncode(list) + "\";", page);
                Assert.Contains("var errChrNotAllowed = \"" + HttpUtility.JavaScriptStringEncode(message) + "\";", page);
                Assert.Contains("if (chars[i] != '' && name.indexOf(chars[i]) > -1) { alert(errChrNotAllowed); return; }", page);
                Assert.True(Directory.Exists(SiteFolder(id)));

                // Posting DeletePath and ClosePage together cancels the dialog: the folder goes
                // and no site row is written.
                Submit(url, page, new Dictionary<string, string> { { "DeletePath", "1" }, { "ClosePage", "1" } });
                Assert.False(Directory.Exists(SiteFolder(id)));
                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Sito WHERE IDSito=?", id));
            }
            finally
            {
                Remove(db, id);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ModifiedWidthAlignmentAndHomePageAreStoredAndShownAgain()
        {
            string url = Dialogs + "CreateModifySite.aspx?Type=Modify";
            ManageDatabase db = TestSite.SiteDatabase();
            // No transition times stored: the save falls back on property 11.
            AddSite(db, 560, "Cinquecentosessanta", 0, "5600", "Home 560", "", "5601", "Contatti 560", "");
            try
            {
                // Choosing the site in the tree posts its id.
                string page = Submit(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnSiteID", "560" }, { "ChangeSiteID", "1" } });
                // Choosing site 560 reloads the dialog with its stored name.
                Assert.Contains("value=\"Cinquecentosessanta\"", page);
                Dictionary<string, string> fields = new Dictionary<string, string> { { "txtLarg", "900" }, { "SalvaPg", "1" } };
                Choose(fields, page, "drpAlign", "Destra");
                // The home-page combo lists pages by title, so choosing Contatti 560 should store
                // 5601.
                Choose(fields, page, "drpHomePage", "Contatti 560");
                Submit(url, page, fields);

                Assert.Equal("900", db.ExecuteScalar("SELECT Larghezza FROM tabWRK_Sito WHERE IDSito=560"));
                Assert.Equal("right", db.ExecuteScalar("SELECT Allineamento FROM tabWRK_Sito WHERE IDSito=560"));
                Assert.Equal(5601, (int)db.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=560"));
                Assert.Equal(int.Parse(db.GetPropertyValue(11)), (int)db.ExecuteScalar("SELECT TimetrnsEnter FROM tabWRK_Sito WHERE IDSito=560"));
                // Saving also gives the site's menu row the chosen home page's title as its name.
                Assert.Equal("Contatti 560", db.ExecuteScalar("SELECT Nome FROM tabWRK_Menu WHERE IDSito=560"));

                // Reopening the site must show the stored width and, as selected options, the
                // stored alignment and home page.
                page = Submit(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnSiteID", "560" }, { "ChangeSiteID", "1" } });
                string selected;
                Assert.Contains("name=\"txtLarg\" id=\"txtLarg\" type=\"text\" value=\"900\"", page);
                Options(page, "drpAlign", out selected);
                Assert.Equal("Destra", selected);
                Options(page, "drpHomePage", out selected);
                Assert.Equal("Contatti 560", selected);
            }
            finally
            {
                Remove(db, 560);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PageDeletedWithTheDeleteDialogIsRestoredFromTheRecycleBin()
        {
            string bin = Dialogs + "RestorePage.aspx";
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 570, "Cinquecentosettanta", 0, "5700", "Home 570", "", "5701", "Contatti 570", "");
            try
            {
                string delete = Dialogs + "DeletePage.aspx";
                // DeletePage is posted through TestSite.PostBack. Page 5701 then appears in
                // RestorePage's list as site id, page id, site flag 0 and site name.
                TestSite.PostBack(delete, TestSite.Get(delete), new Dictionary<string, string> { { "hdnIsSelectedPageToCancel", "1" }, { "hdnSiteID", "570" }, { "hdnPageID", "5701" } });
                string page = TestSite.Get(bin);
                Assert.Contains("data-v=\"570" + Sep + "5701" + Sep + "0" + Sep + "Cinquecentosettanta\"", page);

                // The restore post names the page and its site. Afterwards the page's FlagModifica
                // is expected to be 2, and the returned list no longer holds it.
                page = Submit(bin, page, new Dictionary<string, string> { { "hdnIsSelectedPageToRestore", "1" }, { "hdnSiteID", "570" }, { "hdnPageID", "5701" },
                    { "hdnSiteFlag", "0" }, { "hdnNameSiteToRestore", "Cinquecentosettanta" }, { "hdnNamePageToRestore", "Contatti 570" } });
                Assert.Equal(2, (int)db.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Pagina WHERE IDPagina=5701"));
                Assert.DoesNotContain("data-v=\"570" + Sep + "5701", page);
            }
            finally
            {
                Remove(db, 570);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PurgeRemovesADeletedSiteWithItsPagesAndFolders()
        {
            string bin = Dialogs + "RestorePage.aspx";
            ManageDatabase db = TestSite.SiteDatabase();
            // Site 571 is itself deleted (-1) and gets a Media file, to show the whole folder is
            // removed too.
            AddSite(db, 571, "Cinquecentosettantuno", -1, "5710", "Home 571", "");
            Directory.CreateDirectory(Path.Combine(SiteFolder(571), "Media"));
            File.WriteAllText(Path.Combine(SiteFolder(571), "Media", "foto.gif"), "GIF");
            try
            {
                string page = TestSite.Get(bin);
                // A deleted site is listed as id, SITE and flag -1, with an empty last part.
                Assert.Contains("data-v=\"571" + Sep + "SITE" + Sep + "-1" + Sep + "\"", page);
                page = Submit(bin, page, new Dictionary<string, string> { { "hdnIsSelectedSiteToCancel", "1" }, { "hdnSiteID", "571" }, { "hdnSiteFlag", "-1" } });

                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Sito WHERE IDSito=571"));
                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=571"));
                Assert.False(Directory.Exists(SiteFolder(571)));
                Assert.DoesNotContain("Cinquecentosettantuno", page);
            }
            finally
            {
                Remove(db, 571);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PageOfADeletedSiteRestoredIntoALiveSiteOfTheSameNameTakesItsNextIdAndItsFolder()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // Two sites share one name, and 580 is deleted. Restoring its page 5800 moves it into
            // the live site 581 as 5811, one above 581's highest page 5810, and rewrites
            // /File/S580/ paths to /File/S581/.
            AddSite(db, 580, "Cinquecentottanta", -1, "5800", "Foto 580", "<img src=\"/File/S580/Media/a.gif\">");
            AddSite(db, 581, "Cinquecentottanta", 0, "5810", "Home 581", "");
            try
            {
                string bin = Dialogs + "RestorePage.aspx";
                Submit(bin, TestSite.Get(bin), new Dictionary<string, string> { { "hdnIsSelectedPageToRestore", "1" }, { "hdnSiteID", "580" }, { "hdnPageID", "5800" },
                    { "hdnSiteFlag", "-1" }, { "hdnNameSiteToRestore", "Cinquecentottanta" }, { "hdnNamePageToRestore", "Foto 580" } });

                Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDPagina=5800"));
                Assert.Equal(581, (int)db.ExecuteScalar("SELECT IDSito FROM tabWRK_Pagina WHERE FlagModifica=2 AND IDPagina=5811"));
                Assert.Equal("<img src=\"/File/S581/Media/a.gif\">", db.ExecuteScalar("SELECT Contenuto FROM tabWRK_Pagina WHERE IDPagina=5811"));
            }
            finally
            {
                Remove(db, 580);
                Remove(db, 581);
                db.CloseConnection();
            }
        }

        /// <summary>The report's grid of broken links, or of external media files.</summary>
        private static string Grid(string page, string id)
        {
            // Returns an empty string when the table is missing, so Contains fails and
            // DoesNotContain passes.
            Match grid = Regex.Match(page, "<table[^>]* id=\"" + id + "\".*?</table>", RegexOptions.Singleline);
            return grid.Success ? grid.Value : string.Empty;
        }

        [Fact]
        public void BrokenLinkReportListsAMissingFileAndNotALinkThatResolves()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // Buona points at a file created below, and Rotta at a Link file that does not exist.
            AddSite(db, 590, "Cinquecentonovanta", 0, "5900", "Buona", "<img src=\"/File/S590/Media/ok.gif\">",
                "5901", "Rotta", "<p><a href=\"/File/S590/Link/manca.pdf\">doc</a></p>");
            Directory.CreateDirectory(Path.Combine(SiteFolder(590), "Media"));
            File.WriteAllText(Path.Combine(SiteFolder(590), "Media", "ok.gif"), "GIF");
            try
            {
                // RepGreed is the broken-link grid.
                string broken = Grid(TestSite.Get(Dialogs + "ReportPage.aspx?IDSite=590"), "RepGreed");
                Assert.Contains("<td>Rotta</td>", broken);
                Assert.Contains("<td>manca.pdf</td>", broken);
                Assert.DoesNotContain("Buona", broken);
                Assert.DoesNotContain("ok.gif", broken);
            }
            finally
            {
                Remove(db, 590);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ReportFlagsLinksIntoAnotherSiteAndListsExternalMediaApart()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // One image lies under another site's folder S592, one image is external, and one
            // anchor links to an external page.
            AddSite(db, 591, "Cinquecentonovantuno", 0, "5910", "Collegamenti",
                "<img src=\"/File/S592/Media/altrui.gif\"><img src=\"http://example.org/foto.jpg\"><a href=\"http://example.org/pagina.html\">x</a>");
            try
            {
                string page = TestSite.Get(Dialogs + "ReportPage.aspx?IDSite=591");
                // An image in another site's folder counts as broken.
                Assert.Contains("<td>altrui.gif</td>", Grid(page, "RepGreed"));
                string external = Grid(page, "RepGreedExFile");
                Assert.Contains("<td>foto.jpg</td>", external);
                // External page links are not expected anywhere in the report, not even in the
                // external-media grid.
                Assert.DoesNotContain("pagina.html", page);
            }
            finally
            {
                Remove(db, 591);
                db.CloseConnection();
            }
        }

        [Fact]
        public void MailFormDialogWritesTheXmlThePlugInSendsWith()
        {
            // Site 595 has no rows. The dialog only writes the plug-in XML into File\S595.
            string url = Dialogs + "ManageMailElement.aspx?idsite=595&idpage=1";
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The page's script posts the field list of the opener's form.
                string page = Submit(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnElements",
                    "mittente" + Sep + "text" + (char)1 + "oggetto" + Sep + "text" + (char)1 + "messaggio" + Sep + "textarea" + (char)1 + "invia" + Sep + "button" } });
                string selected;
                // hdnElements holds name and type entries. Text and textarea fields fill the From
                // combo after '(nessuno)', while button fields fill the Submit combo.
                Assert.Equal(new List<string> { "(nessuno)", "mittente", "oggetto", "messaggio" }, Options(page, "m_cbo_From", out selected));
                Assert.Equal(new List<string> { "(nessuno)", "invia" }, Options(page, "m_cbo_Submit", out selected));
                // The body template refers to a field as #messaggio#, and the mail is expected to
                // carry the field's value there. m_txt_Port is the listener's port.
                Dictionary<string, string> fields = new Dictionary<string, string> { { "m_txt_To", "redazione@example.org" }, { "m_txt_Smtp", "127.0.0.1" },
                    { "m_txt_Port", ((IPEndPoint)listener.LocalEndpoint).Port.ToString() }, { "m_txt_Body", "Testo: #messaggio#" }, { "chk_messaggio", "on" }, { "ButtonConfirms", "Salva" } };
                Choose(fields, page, "m_cbo_From", "mittente");
                Choose(fields, page, "m_cbo_Subject", "oggetto");
                Choose(fields, page, "m_cbo_Submit", "invia");
                page = Submit(url, page, fields);
                // The page writes character 1 as &#1;, so the Replace turns it back before the
                // saved value is matched.
                Assert.Contains("value=\"mittente" + (char)1 + "(nessuno)", page.Replace("&#1;", ((char)1).ToString()));

                // ReceiveOneMail is private to SendMailTests, hence reflection. It starts waiting
                // before the form is posted.
                Task<string> mail = (Task<string>)typeof(SendMailTests).GetMethod("ReceiveOneMail", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { listener });
                FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { { "mittente", "mario@example.org" }, { "oggetto", "Richiesta" }, { "messaggio", "Vorrei informazioni" } });
                // ids=595 and idp=1 make the plug-in read the XML the dialog has just written.
                Assert.Contains("alert(\"Messaggio inviato\")", http.PostAsync(TestSite.Url + "/PlugIns/SendMail/SendMail.aspx?ids=595&idp=1", form).Result.Content.ReadAsStringAsync().Result);
                Assert.True(mail.Wait(TimeSpan.FromSeconds(30)));
                Assert.Contains("redazione@example.org", mail.Result);
                Assert.Contains("mario@example.org", mail.Result);
                Assert.Contains("Subject: Richiesta", mail.Result);
                Assert.Contains("Testo: Vorrei informazioni", mail.Result);
            }
            finally
            {
                listener.Stop();
                if (Directory.Exists(SiteFolder(595)))
                    Directory.Delete(SiteFolder(595), true);
            }
        }

        [Fact]
        public void PickersListTheirItemsWithTheValuesTheyHandBack()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            AddSite(db, 596, "Cinquecentonovantasei", 0, "5960", "Home 596", "", "5961", "Contatti 596", "");
            try
            {
                string selected;
                // InsertIucPage lists the site's pages other than the current 5960. Their values
                // in the script array take the site|page form used by _IucWebPage placeholders.
                string page = TestSite.Get(Dialogs + "InsertIucPage.aspx?idsite=596&idpage=5960");
                Assert.Equal(new List<string> { "Contatti 596" }, Options(page, "cboPgName", out selected));
                Assert.Contains("var pages = [\"596|5961\",];", page);

                page = TestSite.Get(Dialogs + "ManageIframe.aspx?idsite=596&idpage=5960");
                Assert.Equal(new List<string> { "Contatti 596" }, Options(page, "cboPgName", out selected));
                // ManageIframe lists the same pages, with public page URLs as values, encoded as a
                // JavaScript string.
                Assert.Contains("var pages = [\"" + HttpUtility.JavaScriptStringEncode("../Public/Default.aspx?idpagina=5961&idsito=596") + "\",];", page);
                Assert.Equal(new List<string> { "Sì", "No", "Automatico" }, Options(page, "cboScroll", out selected));

                page = TestSite.Get(Dialogs + "FormatoCarattere.aspx");
                // The font dialog offers fonts and sizes as data-v items and hands its result back
                // through iucReturn.
                Assert.Contains("data-v=\"Verdana\"", page);
                Assert.Contains("data-v=\"12pt\"", page);
                Assert.Contains("iucReturn('FormatoCarattere', css)", page);
                Assert.Contains("iucReturn('ShowColor', code)", TestSite.Get(Dialogs + "VisualizzaColore.aspx"));
            }
            finally
            {
                Remove(db, 596);
                db.CloseConnection();
            }
        }

        [Fact]
        public void IframeDialogOffersThePlugInsOfPlugInXml()
        {
            string selected;
            // PlugIn.xml is expected to name only SendMail.
            List<string> plugIns = Options(TestSite.Get(Dialogs + "ManageIframe.aspx?idsite=597&idpage=1"), "cboPlugIn", out selected);
            Assert.Equal(new List<string> { "SendMail" }, plugIns);
            // The dialog's script frames ../PlugIns/<name>/<name>.aspx.
            TestSite.Get("/PlugIns/" + plugIns[0] + "/" + plugIns[0] + ".aspx");
        }

        [Fact]
        public void AboutBoxShowsVersionEditionAndKey()
        {
            ManageDatabase db = TestSite.SiteDatabase();
            string page = TestSite.Get(Dialogs + "ppp.aspx");
            // Expected captions come from the L1 column of tabSUP_Testo for Default.aspx, so the
            // assertions follow whatever text the database holds.
            string caption = "SELECT L1 FROM tabSUP_Testo WHERE WebForm='Default.aspx' AND NomeControllo=";
            // Caption LabelInfo1, a space, then property 20, in bold italics.
            Assert.Contains("<b><i>" + db.ExecuteScalar(caption + "'LabelInfo1'") + " " + db.GetPropertyValue(20) + "</i></b>", page);
            // No licence: the demo edition.
            Assert.Contains("<span id=\"LabelEdition\">" + db.ExecuteScalar(caption + "'strEdizDemo'") + "</span>", page);
            // Property 16 is expected to be shown as the key.
            Assert.Contains("<span id=\"LicenceNumberActivationKey\">" + db.GetPropertyValue(16) + "</span>", page);
            db.CloseConnection();
        }
    }
}
