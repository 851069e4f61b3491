/*
 * Drives the editor dialogs on the running test site over HTTP and checks both the rendered HTML
 * and the database rows they leave. AddSite resets a site to three pages. PostBack resends a
 * page's hidden inputs plus chosen fields, and Drop, MenuEvent and Save use it to build the tree
 * control's postback arguments. Each test works on its own site id, so their rows do not collide.
 * The collection runs these tests without parallelism. PublicPage may publish a copy of the
 * database for a single request and removes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The skin and language change touches every page: these tests run alone, after the others.</summary>
    [CollectionDefinition("MenuSkinDialogs", DisableParallelization = true)]
    public class MenuSkinDialogsCollection
    {
    }

    /// <summary>
    /// The editor's menu, skin and language, banner, rotator, help, support and broken-link dialogs
    /// (005, 008, 009) on the running site, with the sites 950-999.
    /// </summary>
    [Collection("MenuSkinDialogs")]
    public class MenuSkinDialogsTests
    {
        /// <summary>
        /// Base path of the dialog pages on the test site.
        /// </summary>
        private const string Dialogs = "/SymeZaControls/Program/Dialogs/";

        /// <summary>A site with the pages Uno, Due and Tre (ids site*10, +1, +2) and no menu.</summary>
        private static ManageDatabase AddSite(int idSito)
        {
            // Rows are removed from menu items up to the site, so no item is left pointing at a
            // deleted menu and every run starts from the same rows.
            ManageDatabase db = TestSite.SiteDatabase();
            db.ExecuteNonQuery("DELETE FROM tabWRK_VoceMenu WHERE IDMenu IN (SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=?)", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_Menu WHERE IDSito=?", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_Pagina WHERE IDSito=?", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_Sito WHERE IDSito=?", idSito);
            // The site starts with home page -1, the same value the second test expects once its
            // menu is emptied.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica) VALUES (?, ?, -1, 0)", idSito, "Sito" + idSito);
            string[] titles = { "Uno", "Due", "Tre" };
            // Page ids are idSito*10+i, so site 950 gets pages 9500, 9501 and 9502.
            for (int i = 0; i < 3; i++)
                db.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES ("
                    + "?, ?, ?, ?, 0, 0, 0)", idSito * 10 + i, idSito, titles[i], "pagina " + titles[i]);
            return db;
        }

        /// <summary>A postback that also carries the hidden inputs written name first (HtmlInputHidden).</summary>
        private static string PostBack(string url, string page, Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden inputs written name, id, type in that order are matched. Values are
            // HTML-decoded because they come from attributes, and an input without a value posts
            // an empty string.
            foreach (Match m in Regex.Matches(page, "<input name=\"([^\"]+)\" id=\"[^\"]*\" type=\"hidden\"(?: value=\"([^\"]*)\")?"))
                form[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value);
            // Fields passed by the caller override hidden inputs of the same name.
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            return TestSite.PostBack(url, page, form);
        }

        private static string Node(string page, string tree, string value)
        {
            // Finds a node's div by its data-v value and returns the client id, for example
            // IucTreeMenu_0_1. With no match the result is an empty string, which the tests use to
            // show that a node is absent.
            return Regex.Match(page, "<div id=\"(" + tree + "_[0-9_]+)\" data-i=\"\\d+\" data-v=\"" + Regex.Escape(value) + "\"").Groups[1].Value;
        }

        /// <summary>The tree's client posts: a page dragged onto a menu item, or an event of the menu tree.</summary>
        private static string Drop(string url, string page, int idPagina, string menuValue)
        {
            // The page node, found by page id in IucTreePagine, is the source. The menu node,
            // found by its value in IucTreeMenu, is the destination.
            return PostBack(url, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreePagine" },
                { "__EVENTARGUMENT", "NodeDrop#IucTreePagine#" + Node(page, "IucTreePagine", idPagina.ToString()) + "#IucTreeMenu#" + Node(page, "IucTreeMenu", menuValue) } });
        }

        private static string MenuEvent(string url, string page, string argument)
        {
            return PostBack(url, page, new Dictionary<string, string> { { "__EVENTTARGET", "IucTreeMenu" }, { "__EVENTARGUMENT", argument } });
        }

        private static string Save(string url, string page, Dictionary<string, string> fields)
        {
            // Adds the save button to the caller's own dictionary before posting.
            fields["btnSalva"] = "Salva";
            return PostBack(url, page, fields);
        }

        /// <summary>The public page of a site; without the editor's pages it reads a published copy of the database.</summary>
        private static string PublicPage(int idSito)
        {
            string web = TestSite.Web, dbPath = Path.Combine(web, "db_path"), published = Path.Combine(web, "App_Data", "data0.mdb");
            // The editor counts as present only when its folder and both pages exist.
            bool editor = Directory.Exists(Path.Combine(web, "SymeZaControls", "Editor")) && File.Exists(Path.Combine(web, "Page", "Editor.aspx")) && File.Exists(Path.Combine(web, "Page", "DBwindowSave.aspx"));
            // Publishes only when the editor is absent and no db_path file exists yet, so the
            // finally block deletes only files created here.
            bool publish = !editor && !File.Exists(dbPath);
            if (publish)
            {
                // The marker file names the App_Data folder. The copy of data.mdb becomes the
                // published data0.mdb.
                File.WriteAllText(dbPath, "App_Data\n");
                File.Copy(Path.Combine(web, "App_Data", "data.mdb"), published, true);
            }
            try { return TestSite.Get("/Public/Default.aspx?IDSito=" + idSito); }
            finally
            {
                // Both files are removed in finally, even when the request throws.
                if (publish) { File.Delete(dbPath); File.Delete(published); }
            }
        }

        [Fact]
        public void MenuOfThreePagesOneUnderAnotherIsStoredAndShowsOnThePublicPage()
        {
            ManageDatabase db = AddSite(950);
            string url = Dialogs + "ManageMenu.aspx?IDSito=950";
            string page = TestSite.Get(url);
            // An empty menu shows only the drop hint.
            Assert.Contains(">Trascinare qui la pagina iniziale</span>", page);

            // The first drop onto rootMenu makes page 9500 the root item. Later drop targets are
            // "0+" plus the page id, so 9501 goes under 9500 and 9502 under 9501.
            page = Drop(url, page, 9500, "rootMenu");
            page = Drop(url, page, 9501, "0+9500");
            page = Drop(url, page, 9502, "0+9501");
            // The middle item is renamed Servizi. The next rename contains '/' and is refused with
            // an alert, so Servizi is what gets saved.
            page = MenuEvent(url, page, "NodeEdit#" + Node(page, "IucTreeMenu", "0+9501") + ":Servizi");
            page = MenuEvent(url, page, "NodeEdit#" + Node(page, "IucTreeMenu", "0+9501") + ":a/b");
            Assert.Contains("alert(\" Il nome non può contenere", page);
            // The query below finds the saved menu by the flag values these hidden fields are
            // expected to produce.
            Save(url, page, new Dictionary<string, string> { { "hdnIsChecked", "2" }, { "hdnIsCheckedToolTip", "1" }, { "hdnIsCheckedInserisciAutomatic", "1" } });

            object idMenu = db.ExecuteScalar("SELECT IDMenu FROM tabWRK_Menu WHERE IDSito=950 AND FlagTendina=1 AND Orientamento=0 AND FlagTooltip=1 AND FlagInserisciAutomaticamente=1");
            Assert.NotNull(idMenu);
            string items = "SELECT IDNode FROM tabWRK_VoceMenu WHERE IDMenu=? AND ";
            // Checks the parent chain: Uno has no parent, Servizi sits under Uno, and Tre sits
            // under Servizi.
            object root = db.ExecuteScalar(items + "VoceNode='Uno' AND IDPagina=9500 AND IDNodePadre IS NULL", idMenu);
            object second = db.ExecuteScalar(items + "VoceNode='Servizi' AND IDPagina=9501 AND IDNodePadre=?", idMenu, root);
            Assert.NotNull(db.ExecuteScalar(items + "VoceNode='Tre' AND IDPagina=9502 AND IDNodePadre=?", idMenu, second));
            // The page dropped first becomes the site's home page.
            Assert.Equal(9500, Convert.ToInt32(db.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=950")));
            db.CloseConnection();

            string site = PublicPage(950);
            // The public page shows the renamed item in a cell and names Tre in a quoted string.
            Assert.Contains("nowrap;\">Servizi</td>", site);
            Assert.Contains("\"Tre\"", site);
        }

        [Fact]
        public void SavingAgainReplacesTheItemsAndAnEmptiedMenuIsDropped()
        {
            ManageDatabase db = AddSite(951);
            string url = Dialogs + "ManageMenu.aspx?IDSito=951";
            string page = Drop(url, TestSite.Get(url), 9510, "rootMenu");
            page = Drop(url, page, 9511, "0+9510");
            Save(url, page, new Dictionary<string, string>());

            // Opened again, the stored tree is shown and its pages are no longer offered.
            page = TestSite.Get(url);
            // A reopened menu shows stored items with values of the form id+page+0, for example
            // ending in +9511+0.
            Assert.Matches("data-v=\"\\d+\\+9511\\+0\"", page);
            // An empty result shows page 9511 is no longer offered in the pages tree.
            Assert.Equal("", Node(page, "IucTreePagine", "9511"));
            // Saving again without changes still leaves one menu with two items, so the items are
            // replaced rather than duplicated.
            page = Save(url, page, new Dictionary<string, string>());
            Assert.Equal(1, Convert.ToInt32(db.ExecuteScalar("SELECT count(1) FROM tabWRK_Menu WHERE IDSito=951")));
            Assert.Equal(2, Convert.ToInt32(db.ExecuteScalar("SELECT count(1) FROM tabWRK_VoceMenu v, tabWRK_Menu m WHERE v.IDMenu=m.IDMenu AND m.IDSito=951")));

            // Deleting the home item gives its pages back; saving the empty menu removes it.
            page = MenuEvent(url, page, "ContextMenuClick#" + Node(page, "IucTreeMenu", Regex.Match(page, "data-v=\"(\\d+\\+9510\\+0)\"").Groups[1].Value) + ":Elimina:");
            // Deleting the home item puts its pages back in the pages tree.
            Assert.NotEqual("", Node(page, "IucTreePagine", "9511"));
            Save(url, page, new Dictionary<string, string>());
            // Saving the emptied menu removes the menu and its items and resets the home page to
            // -1.
            Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("SELECT count(1) FROM tabWRK_Menu WHERE IDSito=951")));
            Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("SELECT count(1) FROM tabWRK_VoceMenu WHERE IDPagina IN (9510, 9511)")));
            Assert.Equal(-1, Convert.ToInt32(db.ExecuteScalar("SELECT IDHomePage FROM tabWRK_Sito WHERE IDSito=951")));
            db.CloseConnection();
        }

        [Fact]
        public void LanguageAndSkinChangeIsStoredAndTheNextPageShowsThem()
        {
            AddSite(952).CloseConnection();
            // A skin folder named IUC_en-prova makes "prova" appear in the skin list after the
            // language changes. The finally block deletes it.
            string skin = Path.Combine(TestSite.Web, "SymeZaControls", "Editor", "Schemes", "IUC_en-prova");
            Directory.CreateDirectory(skin);
            ManageDatabase db = TestSite.SiteDatabase();
            try
            {
                string url = Dialogs + "ManageSkinLanguage.aspx";
                string page = TestSite.Get(url);
                // The dialog opens with Italiano (value 1) selected and "blue" as the only skin.
                Assert.Matches("<option selected=\"selected\" value=\"1\">\\s*Italiano\\s*</option>", page);
                Assert.Matches("<select id=\"DDLSkin\"[^>]*>\\s*<option selected=\"selected\" value=\"0\">\\s*blue\\s*</option>\\s*</select>", page);

                // Changing DDLLanguage to 0 posts back and rebuilds the skin list for that
                // language.
                page = PostBack(url, page, new Dictionary<string, string> { { "__EVENTTARGET", "DDLLanguage" }, { "DDLLanguage", "0" } });
                List<string> skins = new List<string>();
                // Reads the option texts after DDLSkin. The index of "prova" is posted as its
                // value, matching "blue" having value 0 at position 0.
                foreach (Match m in Regex.Matches(page.Substring(page.IndexOf("id=\"DDLSkin\"")), "<option[^>]*>\\s*(\\S+)\\s*</option>"))
                    skins.Add(m.Groups[1].Value);
                PostBack(url, page, new Dictionary<string, string> { { "DDLSkin", skins.IndexOf("prova").ToString() }, { "blUpdateSkin", "1" } });

                // Property 3 holds the stored language and property 2 the skin name. The next page
                // shows both the English label and the prova stylesheet.
                Assert.Equal("2", db.GetPropertyValue(3));
                Assert.Equal("prova", db.GetPropertyValue(2));
                page = TestSite.Get(Dialogs + "ManageMenu.aspx?IDSito=952");
                Assert.Contains(">Menu structure</span>", page);
                Assert.Contains("/TreeView/Schemes/IUC_en-prova/style.css", page);
            }
            finally
            {
                // Restores the original language and skin, so later tests see Italiano and blue
                // again.
                db.SetPropertyValue(3, "1");
                db.SetPropertyValue(2, "blue");
                db.CloseConnection();
                Directory.Delete(skin);
            }
        }

        [Fact]
        public void BannerAndRotatorDialogsOpenWithTheSiteStylesAndTheirLists()
        {
            ManageDatabase db = AddSite(953);
            // A single style sheet row for the site, which the style lists must show right after
            // "Nessuno".
            db.ExecuteNonQuery("DELETE FROM tabWRK_CSS WHERE IDSito=953");
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (9530, 'Testo953', 953, 0)");
            db.CloseConnection();

            string banner = TestSite.Get(Dialogs + "ManageBanner.aspx?idsite=953");
            Assert.Matches("<select id=\"cboStile\"[^>]*>\\s*<option selected=\"selected\" value=\"0\">\\s* Nessuno\\s*</option><option value=\"1\">\\s*Testo953", banner);
            // The overflow list has exactly five options.
            Assert.Matches("<select id=\"cboOverflowY\"[^>]*>(\\s*<option[^>]*>[^<]*</option>){5}\\s*</select>", banner);
            Assert.DoesNotContain("Ereditato", banner);

            string rotator = TestSite.Get(Dialogs + "ManageRotator.aspx?IDSito=953");
            Assert.Matches("<select id=\"comboFoglioStile\"[^>]*>\\s*<option selected=\"selected\" value=\"0\">\\s* Nessuno\\s*</option><option value=\"1\">\\s*Testo953", rotator);
            Assert.Contains("id=\"txtLarghezza\" value=\"200\"", rotator);
        }

        [Fact]
        public void HelpLoadsThePageOfTheLanguageAndSupportOpens()
        {
            string help = TestSite.Get(Dialogs + "Help.aspx");
            Assert.Contains("<title>Guida</title>", help);
            // The help page's iframe points two folders up, to the help page localised for it-IT.
            string src = Regex.Match(help, "<iframe src=\"\\.\\./\\.\\./([^\"]+)\"").Groups[1].Value;
            Assert.Equal("Editor/Localization/it-IT/Help.aspx", src);
            Assert.Contains("<h3>Guida</h3>", TestSite.Get("/SymeZaControls/" + src));

            Assert.Contains("<span id=\"strText\">Per assistenza", TestSite.Get(Dialogs + "TechnicalSupport.aspx"));
        }

        [Fact]
        public void BrokenLinkDialogOpensTheReportOfTheChosenSite()
        {
            AddSite(954).CloseConnection();
            string page = TestSite.Get("/SymeZaControls/Program/BrokenLink.aspx?pt=NEW");

            List<string> names = new List<string>();
            foreach (Match m in Regex.Matches(page, "<option[^>]*>\\s*([^<]*?)\\s*</option>"))
                names.Add(m.Groups[1].Value);
            // The JavaScript array of site ids follows the option order, so the id sits at the
            // same index as the site's name.
            string[] sites = Regex.Match(page, "var sites = \\[\"(.*)\",\\];").Groups[1].Value.Split(new[] { "\",\"" }, StringSplitOptions.None);
            Assert.Equal("954", sites[names.IndexOf("Sito954")]);
            // Choosing a site opens ReportPage with that site's id.
            Assert.Contains("location.href = 'Dialogs/ReportPage.aspx?IDSite=' + site;", page);

            Assert.Contains("Sito954", TestSite.Get("/SymeZaControls/Program/Dialogs/ReportPage.aspx?IDSite=954"));
        }
    }
}
