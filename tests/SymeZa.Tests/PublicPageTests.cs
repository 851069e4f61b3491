/*
 * Sets up a database holding test sites 600-603 and checks, over HTTP against the running site,
 * what the public page renders for them: the menu, breadcrumb, expanded placeholders, styles,
 * deleted pages and missing pages. PublicPageSite is an xUnit class fixture, so its constructor
 * runs before the tests of PublicPageTests and its Dispose runs after them. The constructor
 * chooses between the editor's database and a published data0.mdb, deletes rows left in the
 * fixture id ranges, and inserts the rows in Rows. Each test fetches Public/Default.aspx with a
 * query string and asserts on substrings or regular expressions of the returned HTML. A few
 * expected texts depend on the fixture's Editor flag.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The database the public page reads, holding the test sites 600-603. In the editor (the folder
    /// SymeZaControls\Editor, Page\Editor.aspx and Page\DBwindowSave.aspx exist) that is
    /// App_Data\data.mdb; otherwise the page runs as a published site and reads the data0.mdb that
    /// db_path names: without a db_path, one naming App_Data is written and that data0.mdb is made
    /// from the schema, and both go away at the end.
    /// </summary>
    public class PublicPageSite : IDisposable
    {
        /// <summary>
        /// True only when the editor folder and both editor pages exist. Tests read it to pick the
        /// expected menu scheme folder and the text shown for a deleted page.
        /// </summary>
        public readonly bool Editor;
        /// <summary>
        /// Whether this file already exists decides whether the constructor builds its own
        /// published database or uses the existing setup.
        /// </summary>
        private readonly string dbPath = Path.Combine(TestSite.Web, "db_path");
        private readonly string published = Path.Combine(TestSite.Web, "App_Data", "data0.mdb");
        /// <summary>
        /// Set only when the constructor wrote db_path and created data0.mdb, so Dispose never
        /// deletes a setup that existed before the run.
        /// </summary>
        private readonly bool ownDbPath;

        /// <summary>
        /// Run in array order on every construction. The DELETEs first remove rows from an earlier
        /// run in the same id ranges, so repeated runs start from the same data; the INSERTs then
        /// build the sites. The tabWRK_VoceMenu and tabSUP_ProprietaCSS inserts give no column
        /// list, so they depend on each table's column order. Page 6001 points its scrollbar, link
        /// and text styles at CSS rows 6010-6012, which the tests trace into the rendered CSS.
        /// </summary>
        private static readonly string[] Rows =
        {
            "DELETE FROM tabWRK_Sito WHERE IDSito BETWEEN 600 AND 699",
            "DELETE FROM tabWRK_Pagina WHERE IDSito BETWEEN 600 AND 699",
            "DELETE FROM tabWRK_Menu WHERE IDSito BETWEEN 600 AND 699",
            "DELETE FROM tabWRK_VoceMenu WHERE IDMenu BETWEEN 600 AND 699",
            "DELETE FROM tabWRK_CSS WHERE IDSito BETWEEN 600 AND 699",
            "DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS BETWEEN 6000 AND 6999",
            "DELETE FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS BETWEEN 600 AND 699",
            "DELETE FROM tabSUP_Javascript WHERE IDJavascript=600",
            // Site 600: home page, a page with its own styles, a page of placeholders, a deleted page, pages that include pages.
            "INSERT INTO tabWRK_Sito (IDSito, Nome, Descrizione, IDHomePage, FlagModifica) VALUES (600, 'Seicento', 'Il sito di prova', 6000, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6000, 600, 'Pagina iniziale', 'Benvenuti nella home', 0, 0, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut, StileCSSScrollBar, StileCSSLink, TextFont) VALUES (6001, 600, 'I prodotti', '<p>Elenco prodotti</p>', 0, 0, 0, 6010, 6011, 6012)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6002, 600, 'Contatti', 'A: <img src=m.gif name=600_IucWebMenu> B: <img src=b.gif name=600_IucWebBread> C: <img src=j.gif name=Orologio600_IucWebJavascript> D: <img src=p.gif name=600|6001_IucWebPage>', 0, 0, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6003, 600, 'Vecchia', 'Pagina eliminata', -1, 0, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6004, 600, 'Esterna', 'X<img src=p.gif name=600|6005_IucWebPage>Y<img src=p.gif name=600|6004_IucWebPage>Z', 0, 0, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6005, 600, 'Interna', '[<img src=p.gif name=600|6001_IucWebPage>]', 0, 0, 0)",
            "INSERT INTO tabWRK_Menu (IDMenu, IDSito, Nome, StileMenu, Orientamento, FlagTendina, FlagTooltip, FlagInserisciAutomaticamente) VALUES (600, 600, 'Menu', 'Stile600', 0, 1, 1, 1)",
            "INSERT INTO tabWRK_VoceMenu VALUES (6000, 600, 'Home', NULL, 6000, 'window.location(\"Default.aspx?IDSito=600&IDPagina=6000\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6001, 600, 'Prodotti', 6000, 6001, 'window.location(\"Default.aspx?IDSito=600&IDPagina=6001\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6002, 600, 'Contatti', 6001, 6002, 'window.location(\"Default.aspx?IDSito=600&IDPagina=6002\");', '')",
            "INSERT INTO tabSUP_Javascript (IDJavascript, NomeJavascript, Script, Campo) VALUES (600, 'Orologio600', '<script type=\"text/javascript\">var ora = new Date();</script>', NULL)",
            "INSERT INTO tabSUP_ProprietaCSS VALUES (600, 'color')",
            "INSERT INTO tabSUP_ProprietaCSS VALUES (601, 'background-color')",
            "INSERT INTO tabSUP_ProprietaCSS VALUES (602, 'margin-top')",
            "INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (6010, 'Sfondo600', 600, 1)",
            "INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (6011, 'Link600', 600, 2)",
            "INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (6012, 'Testo600', 600, 3)",
            "INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagTipoCSS) VALUES (6013, 'Stile600', 600, 4)",
            "INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagStatoLink, FlagTipoCss) VALUES (601, 6010, 'yellow', 0, 1)",
            "INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagStatoLink, FlagTipoCss) VALUES (602, 6010, '5px', 0, 1)",
            "INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagStatoLink, FlagTipoCss) VALUES (600, 6011, 'green', 1, 2)",
            "INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagStatoLink, FlagTipoCss) VALUES (600, 6011, 'red', 3, 2)",
            "INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagStatoLink, FlagTipoCss) VALUES (600, 6012, 'blue', 0, 3)",
            // Site 601: no home page.
            "INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica) VALUES (601, 'Senza home', -1, 0)",
            // Site 602: a vertical drop-down menu without tooltips, an item opening a new window, a sub-group.
            "INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica) VALUES (602, 'Albero', 6020, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6020, 602, 'Home', 'h', 0, 0, 0)",
            "INSERT INTO tabWRK_Menu (IDMenu, IDSito, Nome, StileMenu, Orientamento, FlagTendina, FlagTooltip, FlagInserisciAutomaticamente) VALUES (602, 602, 'Menu', 'Default', 1, 1, 0, 1)",
            "INSERT INTO tabWRK_VoceMenu VALUES (6020, 602, 'Home', NULL, 6020, 'window.location(\"Default.aspx?IDSito=602&IDPagina=6020\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6021, 602, 'Esterno', 6020, 6021, 'window.location(\"Default.aspx?IDSito=602&IDPagina=6021\");', '_blank')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6022, 602, 'Servizi', 6020, 6022, 'window.location(\"Default.aspx?IDSito=602&IDPagina=6022\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6023, 602, 'Assistenza', 6022, 6023, 'window.location(\"Default.aspx?IDSito=602&IDPagina=6023\");', '')",
            // Site 603: a one-level menu (no drop-down) over three pages in a line.
            "INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica) VALUES (603, 'Livello', 6030, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6030, 603, 'Home', 'h', 0, 0, 0)",
            "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, IDtrnsIn, IDtrnsOut) VALUES (6032, 603, 'Due', 'd', 0, 0, 0)",
            "INSERT INTO tabWRK_Menu (IDMenu, IDSito, Nome, StileMenu, Orientamento, FlagTendina, FlagTooltip, FlagInserisciAutomaticamente) VALUES (603, 603, 'Menu', 'Default', 0, 0, 0, 1)",
            "INSERT INTO tabWRK_VoceMenu VALUES (6030, 603, 'Home', NULL, 6030, 'window.location(\"Default.aspx?IDSito=603&IDPagina=6030\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6031, 603, 'Uno', 6030, 6031, 'window.location(\"Default.aspx?IDSito=603&IDPagina=6031\");', '')",
            "INSERT INTO tabWRK_VoceMenu VALUES (6032, 603, 'Due', 6031, 6032, 'window.location(\"Default.aspx?IDSito=603&IDPagina=6032\");', '')",
        };

        public PublicPageSite()
        {
            string web = TestSite.Web;
            // Editor mode needs all three paths; if any one is missing, the page is treated as a
            // published site.
            Editor = Directory.Exists(Path.Combine(web, "SymeZaControls", "Editor")) && File.Exists(Path.Combine(web, "Page", "Editor.aspx")) && File.Exists(Path.Combine(web, "Page", "DBwindowSave.aspx"));
            // An existing db_path is left as it is and its database is used. The fixture creates a
            // database only when no db_path exists.
            if (!Editor && !File.Exists(dbPath))
            {
                ownDbPath = true;
                File.WriteAllText(dbPath, "App_Data\n");
                // Removes any earlier data0.mdb so the schema script runs on a new, empty file
                // instead of over existing tables.
                File.Delete(published);
                // Opening a SQLite connection on a missing path creates the file. The whole
                // schema.sql text then runs as a single command.
                using (SqliteConnection conn = new SqliteConnection("Data Source=" + published))
                {
                    conn.Open();
                    using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(web, "App_Data", "schema.sql")), conn))
                        cmd.ExecuteNonQuery();
                }
            }
            // ManageApplication is pointed at the test site root, so the connection strings it
            // returns refer to this site's databases.
            ManageApplication objApplication = new ManageApplication("");
            objApplication.ApplicationPath = web;
            ManageDatabase objDatabase = new ManageDatabase();
            // The rows go into the database the page will actually read: the application's
            // connection string in editor mode, otherwise the published one.
            objDatabase.ConnectionString = Editor ? objApplication.ConnectionString : objApplication.strWWWConnectionString();
            objDatabase.OpenConnection();
            // Each statement runs separately on the same open connection, in the order of Rows, so
            // the DELETEs finish before any INSERT.
            foreach (string sql in Rows)
                objDatabase.ExecuteNonQuery(sql);
            objDatabase.CloseConnection();
        }

        /// <summary>
        /// Removes only what the constructor created. In editor mode, or with an existing db_path,
        /// the fixture rows stay in the database until the next run's DELETEs remove them.
        /// </summary>
        public void Dispose()
        {
            if (ownDbPath)
            {
                File.Delete(dbPath);
                File.Delete(published);
            }
        }
    }

    /// <summary>The public page (017 Public_Default) at ~/Public/Default.aspx on the running site.</summary>
    public class PublicPageTests : IClassFixture<PublicPageSite>
    {
        /// <summary>
        /// The shared fixture instance. The tests read only its Editor flag.
        /// </summary>
        private readonly PublicPageSite site;

        public PublicPageTests(PublicPageSite site)
        {
            this.site = site;
        }

        /// <summary>
        /// Every test request goes through this method, so the query string alone selects the site,
        /// the page and the recycle-bin switch.
        /// </summary>
        private static string Page(string query)
        {
            return TestSite.Get("/Public/Default.aspx?" + query);
        }

        [Fact]
        public void HomePageShowsWithTheSiteMenu()
        {
            // With no IDPagina the site's IDHomePage, 6000, is shown.
            string page = Page("IDSito=600");

            // The title joins the site name to the menu item's name for the page. It shows 'Home',
            // not the page title 'Pagina iniziale'.
            Assert.Contains("<title>Seicento | Home</title>", page);
            Assert.Contains("Benvenuti nella home", page);
            // Menu 600 has FlagInserisciAutomaticamente set, so it appears on the page without any
            // placeholder, and its item Prodotti is expected as a menu cell.
            Assert.Contains("white-space:nowrap;\">Prodotti</td>", page);
            // The stored action is window.location("..."); the expected text is
            // window.location=\"...\"; inside a script string. The page therefore turns the call
            // into an assignment and escapes the quotes.
            Assert.Contains("window.location=\\\"Default.aspx?IDSito=600&IDPagina=6001\\\";", page);
            // In editor mode the stylesheet comes from the IUC_Menu scheme; on a published site it
            // comes from the scheme named in the menu's StileMenu, Stile600.
            Assert.Contains("/SymeZaControls/Menu/Schemes/" + (site.Editor ? "IUC_Menu" : "Stile600") + "/NormeLor/styles/menu.css?RND=", page);
            // IDPagina=0 also falls back to the home page.
            Assert.Contains("Benvenuti nella home", Page("IDSito=600&IDPagina=0"));
        }

        [Fact]
        public void MenuLinkShowsItsPageWithTitleStylesAndBreadcrumb()
        {
            // The link target is taken from the menu script, not built by the test, so the test
            // follows the URL the page itself hands out. The pattern captures the text between the
            // escaped quotes after window.location= on the line that holds "Prodotti".
            string link = Regex.Match(Page("IDSito=600"), "\"Prodotti\",[^\\n]*?\"window\\.location=\\\\\"([^\\\\]+)\\\\\";\"").Groups[1].Value;
            // The captured link is relative, for example Default.aspx?IDSito=600&IDPagina=6001, so
            // it is resolved under /Public/.
            string page = TestSite.Get("/Public/" + link);

            Assert.Contains("<title>Seicento | Prodotti</title>", page);
            // Page 6001's TextFont is 6012, the CSS row Testo600, so its content is wrapped in a
            // font element with that class.
            Assert.Contains("<font class=\"Testo600\"><p>Elenco prodotti</p></font>", page);
            Assert.Contains("<link href=\"../File/S600/Default.css?RND=", page);
            // StileCSSScrollBar 6010 is Sfondo600, type 1. It produces a BODY rule that takes its
            // background-color yellow from the tabJOI_ProprietaCSS_CSS row with property 601.
            Assert.Contains("BODY\n{\n", page);
            Assert.Contains("background-color:yellow;\n", page);
            // In the breadcrumb, earlier steps are links whose href has & encoded as &amp;. The
            // current page, Prodotti, gets a style instead of an href.
            Assert.Contains("<a title=\"Home\" href=\"Default.aspx?IDSito=600&amp;IDPagina=6000\"", page);
            Assert.Contains("<a title=\"Prodotti\" style=", page);
        }

        [Fact]
        public void PlaceholdersExpandToMenuBreadcrumbScriptAndIncludedPage()
        {
            string page = Page("IDSito=600&IDPagina=6002");

            // None of the four placeholders in page 6002 may be left behind as an img element.
            Assert.DoesNotContain("_IucWeb", page);
            // A: 600_IucWebMenu is expected to become menu 600 inside a full-width table.
            Assert.Matches("A: <table style=\"width:100%\"[^>]*><tr><td[^>]*><div class=\"§TabellaMenu\"[^>]*><span id=\"DynamicNormeLor", page);
            // B: 600_IucWebBread becomes the breadcrumb, starting with the link to the home page.
            Assert.Matches("B: <table[^>]*><tr><td><a title=\"Home\" href=\"Default.aspx\\?IDSito=600&amp;IDPagina=6000\"", page);
            // C: Orologio600_IucWebJavascript is replaced by the Script of tabSUP_Javascript row
            // 600, found by its NomeJavascript. D: 600|6001_IucWebPage is replaced by page 6001's
            // content alone, without the font wrapper that page 6001 gets when shown on its own.
            Assert.Contains("C: <script type=\"text/javascript\">var ora = new Date();</script> D: <p>Elenco prodotti</p>", page);
            // Two menus, one copy of the menu scripts, loaded before either menu starts.
            Assert.Equal(2, Regex.Matches(page, "= new NormeLor\\(").Count);
            Assert.Single(Regex.Matches(page, "/NormeLor\\.js\""));
            // Compares first occurrences: the script include must come before the first
            // constructor call.
            Assert.True(page.IndexOf("/NormeLor.js\"") < page.IndexOf("= new NormeLor("));
        }

        [Fact]
        public void UnknownPageAndSiteWithoutHomePageShowTheirTexts()
        {
            // 6999 is not a page of site 600, and site 601's IDHomePage is -1. Each case gets its
            // own text instead of content.
            Assert.Contains("Pagina non trovata", Page("IDSito=600&IDPagina=6999"));
            Assert.Contains("Il sito non ha una pagina iniziale", Page("IDSito=601"));
        }

        [Fact]
        public void DeletedPageShowsOnlyWithCestino()
        {
            // Page 6003 has FlagModifica -1. Without Cestino its content is withheld, and the
            // notice shown differs between editor and published mode.
            string page = Page("IDSito=600&IDPagina=6003");

            Assert.Contains(site.Editor ? "La pagina è nel cestino" : "Pagina non disponibile", page);
            Assert.DoesNotContain("Pagina eliminata", page);
            // Cestino=1 shows the deleted page's content.
            Assert.Contains("Pagina eliminata", Page("IDSito=600&IDPagina=6003&Cestino=1"));
        }

        [Fact]
        public void IncludedPagesExpandInsideEachOtherButNotIntoThemselves()
        {
            // Page 6004 includes 6005 and then itself. 6005 expands to its brackets around 6001's
            // content, and the reference to 6004 expands to nothing, giving X[<p>Elenco
            // prodotti</p>]YZ.
            Assert.Contains("X[<p>Elenco prodotti</p>]YZ", Page("IDSito=600&IDPagina=6004"));
        }

        [Fact]
        public void CssTextHasTheLinkStatesAndTheBodyMargins()
        {
            string page = Page("IDSito=600&IDPagina=6001");

            // Link CSS 6011 has two rows for property 600, color. FlagStatoLink 1 gives the plain
            // A rule with green, and FlagStatoLink 3 gives A:hover with red.
            Assert.Contains("A\n{\ncolor:green;\n}\nA:hover\n{\ncolor:red;\n}\n", page);
            // The margin-top from Sfondo600 is expected in the CSS text, while the body's inline
            // style names only the right, bottom and left margins, leaving the top margin to the
            // rule.
            Assert.Contains("margin-top:5px;\n", page);
            Assert.Contains("<body id=\"bdy\" style=\"margin-right:0;margin-bottom:0;margin-left:0;\">", page);
        }

        [Fact]
        public void DropDownMenuIsTheTreeOfTheMenuRowsUnderTheRoot()
        {
            // Carriage returns, newlines and tabs are removed so the patterns below can match
            // across the generated script's line layout.
            string page = Regex.Replace(Page("IDSito=602"), "[\\r\\n\\t]", "");

            // Home has no parent and is the root item. It is expected not to appear as a cell,
            // because the menu is built from the items under it.
            Assert.DoesNotContain("nowrap;\">Home</td>", page);
            Assert.Contains("\"Esterno\"", page);
            // Esterno has the target _blank, so its action becomes window.open instead of
            // window.location.
            Assert.Contains("window.open(\\\"Default.aspx?IDSito=602&IDPagina=6021\\\");", page);
            // Group ids follow position in the tree. Servizi is item 1 of the root group, giving
            // _g_1 with parent _g. Assistenza is item 0 under Servizi, giving _g_1_g_0 with parent
            // _g_1_g. The back-reference \1 forces both ids to share the same generated menu
            // prefix.
            Assert.Matches("\\[\"(DynamicNormeLor\\d+)_g_1_g_0\",\"\\1_g_1_g\",1,[^\\]]*\"Assistenza\"", page);
            Assert.Matches("\\[\"(DynamicNormeLor\\d+)_g_1\",\"\\1_g\",0,[^\\]]*\"Servizi\"", page);
            // Vertical: each root item in a row of its own; no tooltips.
            Assert.Matches("Esterno</td><td[^>]*>&#160;</td></tr></table></td></tr><tr><td><table id=\"DynamicNormeLor\\d+_g_1\"", page);
            // Menu 602 has FlagTooltip 0, so items get no title attribute.
            Assert.DoesNotContain("title=\"Esterno\"", page);
        }

        [Fact]
        public void OneLevelMenuShowsThePageChildrenOrElseItsSiblings()
        {
            // Menu 603 has FlagTendina 0. The home page shows only its child Uno. Page 6032 has no
            // children, so the menu shows the items that share its parent Uno, which is Due itself
            // and not Uno.
            string home = Page("IDSito=603");
            string last = Page("IDSito=603&IDPagina=6032");

            Assert.Contains("nowrap;\">Uno</td>", home);
            Assert.DoesNotContain("nowrap;\">Due</td>", home);
            Assert.Contains("nowrap;\">Due</td>", last);
            Assert.DoesNotContain("nowrap;\">Uno</td>", last);
        }
    }
}
