/*
 * Drives the style dialogs of the running site with GET requests and form posts, then checks the
 * database rows they write and the CSS text ManageFileCss builds from those rows. NewSite clears
 * the style, shared-style, menu and site rows of one site id and inserts a bare site, and returns
 * the open connection for the test to close; the tests use ids from 700 to 713. Post rebuilds a
 * form from a page's hidden inputs and lays the chosen fields over them, the way a dialog's script
 * would post it. Hidden and Attr read values back from the page. Block cuts one rule's
 * declarations out of a CSS text, so whole rules can be compared line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The style dialogs on the running site: menu, page, text/table/link and shared styles,
    /// the link-style picker and the special characters; and the CSS text ManageFileCss writes from them.</summary>
    public class StyleDialogsTests
    {
        /// <summary>
        /// Joined with page names and query strings into paths that are relative to TestSite.Url.
        /// </summary>
        private const string Dialogs = "/SymeZaControls/Program/Dialogs/";
        /// <summary>
        /// A single client is shared by every Post and by the script fetch in this class.
        /// </summary>
        private static readonly HttpClient http = new HttpClient();

        /// <summary>Posts a page back as its form would: all its hidden inputs (in any attribute order), then the given fields.</summary>
        private static string Post(string path, string page, Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Hidden inputs are found whatever their attribute order; an input with no name is
            // skipped, and an input with no value posts the empty string.
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Attr(m.Value, "name");
                if (name != null)
                    form[name] = System.Net.WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            }
            // Given fields are written after the hidden ones, so they replace any hidden input of
            // the same name.
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            // The body is read by blocking on .Result, first for the response and then for its
            // content.
            return http.PostAsync(TestSite.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        private static string Attr(string tag, string name)
        {
            // Takes the first double-quoted value of the attribute, or returns null when the tag
            // has none.
            Match m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The value of a hidden field of a page.</summary>
        private static string Hidden(string page, string id)
        {
            // The input is looked up by id, and the assertion fails with that id as its message
            // when no such input exists.
            Match m = Regex.Match(page, "<input[^>]*id=\"" + id + "\"[^>]*>");
            Assert.True(m.Success, id);
            return System.Net.WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
        }

        /// <summary>A site of its own, with no styles.</summary>
        private static ManageDatabase NewSite(int idSito)
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // Property rows go before their styles, because the subquery finds them through this
            // site's rows in the style table.
            db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS IN (SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=?)", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_CSS WHERE IDSito=?", idSito);
            db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS IN (SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE IDSito=?)", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_CSSCondivisi WHERE IDSito=?", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_Menu WHERE IDSito=?", idSito);
            db.ExecuteNonQuery("DELETE FROM tabWRK_Sito WHERE IDSito=?", idSito);
            // A home page id, as every site has: the start page's menu reads it for the last sites opened.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica) VALUES (?, ?, -1, 0)", idSito, "Stili" + idSito);
            // The connection is left open for the test, which closes it at the end.
            return db;
        }

        private static int StyleId(ManageDatabase db, string table, int idSito, string title)
        {
            // Looks a style up by site and title in the given table, tabWRK_CSS or
            // tabWRK_CSSCondivisi, and fails the test when the dialog saved no such style.
            object id = db.ExecuteScalar("SELECT IDCSS FROM " + table + " WHERE IDSito=? AND TitoloCSS=?", idSito, title);
            Assert.NotNull(id);
            return (int)id;
        }

        /// <summary>A menu style saved through CSSMenu: bar and drop-down, and one colour per item state.</summary>
        private static string SaveMenuStyle(int idSito, string name, Dictionary<string, string> extra)
        {
            // The same URL with Action=new serves for both the GET and the post.
            string url = Dialogs + "CSSMenu.aspx?IDSito=" + idSito;
            string page = TestSite.Get(url + "&Action=new");
            // These are the base values of a full composition; the state colours #a00001 to
            // #a00006 are distinct so that the tests can tell which CSS rule each one reached.
            Dictionary<string, string> fields = new Dictionary<string, string> {
                { "hdnNameCSS", name }, { "hdnSaveCSS", "1" },
                { "hdnColoreBarraMenuNavigazione", "#112233" }, { "hdnAltezzaBarraMenuNavigazione", "30px" },
                { "hdnColoreTendineMenuNavigazione", "#445566" }, { "hdnStileLineaTendinaMenu", "solid" },
                { "hdnColoreSfondoCondizioniNormaliMenu", "#a00001" }, { "hdnColoreCarattereCondizioniNormaliMenu", "#000001" },
                { "hdnTipoCarattereCondizioniNormaliMenu", "Verdana" }, { "hdnDimensioneCarattereCondizioniNormaliMenu", "small" },
                { "hdnColoreSfondoPassaggioMouseMenu", "#a00002" }, { "hdnColoreSfondoClickMouseMenu", "#a00003" },
                { "hdnColoreSfondoCondizioniNormaliTendina", "#a00004" }, { "hdnTipoCarattereCondizioniNormaliTendina", "Arial" },
                { "hdnColoreSfondoPassaggioMouseTendina", "#a00005" }, { "hdnColoreSfondoClickMouseTendina", "#a00006" } };
            // Extra fields add to the base set or override it.
            foreach (KeyValuePair<string, string> field in extra)
                fields[field.Key] = field.Value;
            return Post(url + "&Action=new", page, fields);
        }

        /// <summary>The declarations of one block of a CSS text.</summary>
        private static List<string> Block(string css, string selector)
        {
            // Lines are split on \n after removing \r; a block is the exact selector line, then a
            // line that is only {, then its declarations up to a line that is only }.
            string[] lines = css.Replace("\r", "").Split('\n');
            List<string> block = new List<string>();
            // Only the first exact match of the selector is used, and the assertion fails when the
            // selector is missing or not followed by {.
            int i = Array.IndexOf(lines, selector);
            Assert.True(i >= 0 && lines[i + 1] == "{", selector);
            // With no closing } line, the loop runs past the end of the array and throws.
            for (i += 2; lines[i] != "}"; i++)
                block.Add(lines[i]);
            return block;
        }

        private static string MenuCss(ManageDatabase db, int idCss)
        {
            // Each call writes a new temporary file and reads it back whole.
            string file = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid().ToString("N") + ".css");
            new ManageFileCss("").CreateMenuCssFile(file, idCss.ToString(), db, "-1", "");
            return File.ReadAllText(file);
        }

        private static string SiteCss(ManageDatabase db, int idSito)
        {
            // CreateCssFile writes S plus the site id plus .css, for example S708.css, into
            // SymeZaControls/Program/Temp under the given folder, which is created first here.
            string app = Path.Combine(Path.GetTempPath(), "symeza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(app, "SymeZaControls", "Program", "Temp"));
            new ManageFileCss("").CreateCssFile(app, idSito.ToString(), db);
            return File.ReadAllText(Path.Combine(app, "SymeZaControls", "Program", "Temp", "S" + idSito + ".css"));
        }

        [Fact]
        public void NewMenuStyleIsSavedAndItsCssFileHasTheBarDropDownAndStateValues()
        {
            ManageDatabase db = NewSite(700);
            // The scheme folder is removed first, so the menu.css read below can only come from
            // this run.
            string scheme = Path.Combine(TestSite.Web, "SymeZaControls", "Menu", "Schemes", "Menu700");
            if (Directory.Exists(scheme))
                Directory.Delete(scheme, true);
            string page = SaveMenuStyle(700, "Menu700", new Dictionary<string, string>());

            int id = StyleId(db, "tabWRK_CSS", 700, "Menu700");
            // This dialog stores a menu style as FlagTipoCSS 4; the other tests see 0, 1, 2 and 3
            // from the text, table, link and page dialogs.
            Assert.Equal(4, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=?", id));
            // After saving, the dialog keeps the new id in hdnIDCSS and shows the style as
            // selected in its list.
            Assert.Equal(id.ToString(), Hidden(page, "hdnIDCSS"));
            Assert.Matches("<option selected=\"selected\" value=\"1\">\\s*Menu700\\s*</option>", page);
            // The dialog shows the style in the menu preview, which writes the style's menu CSS file.
            string preview = Regex.Match(page, "<iframe src=\"../../../(Public/MenuPreview.aspx[^\"]*)\"").Groups[1].Value;
            // The iframe src is HTML-encoded, hence the &amp;, and it is decoded before the
            // request.
            Assert.Equal("Public/MenuPreview.aspx?mtype=2&amp;CSS=null&amp;CSSId=" + id, preview);
            TestSite.Get("/" + System.Net.WebUtility.HtmlDecode(preview));

            // The preview writes the menu CSS to Schemes, then the style name, then
            // NormeLor/styles/menu.css.
            string css = File.ReadAllText(Path.Combine(scheme, "NormeLor", "styles", "menu.css"));
            // The bar colour and height land in .MenuGroup after two cursor lines, in this order,
            // and the bar colour is repeated in .§TabellaMenu.
            Assert.Equal(new List<string> { "cursor:pointer;", "cursor:hand;", "background-color:#112233;", "height:30px;" }, Block(css, ".MenuGroup"));
            Assert.Contains("background-color:#112233;", Block(css, ".§TabellaMenu"));
            // The drop-down colour becomes the border colour of .MenuGroupDown, together with the
            // chosen line style.
            Assert.Equal(new List<string> { "cursor:pointer;", "cursor:hand;", "border-color:#445566;", "border-style:solid;" }, Block(css, ".MenuGroupDown"));
            // The normal-state values go to .MainItem, where the two cursor lines come in the
            // opposite order from .MenuGroup.
            Assert.Equal(new List<string> { "cursor:hand;", "cursor:pointer;", "background-color:#a00001;", "color:#000001;", "font-family:Verdana;", "font-size:small;" }, Block(css, ".MainItem"));
            // The mouse-over and click backgrounds of the bar items and of the drop-down items
            // each go to their own rule, #a00002 to #a00006 in turn.
            Assert.Contains("background-color:#a00002;", Block(css, ".MainItemOver"));
            Assert.Contains("background-color:#a00003;", Block(css, ".MainItemClicked"));
            Assert.Equal(new List<string> { "cursor:hand;", "cursor:pointer;", "background-color:#a00004;", "font-family:Arial;" }, Block(css, ".MenuItem"));
            Assert.Contains("background-color:#a00005;", Block(css, ".MenuItemOver"));
            Assert.Contains("background-color:#a00006;", Block(css, ".MenuItemClicked"));
            // Removes the scheme the preview wrote, so the next run starts without it.
            Directory.Delete(scheme, true);
            db.CloseConnection();
        }

        [Fact]
        public void SimplifiedMenuStyleGivesEveryItemStateTheBarValues()
        {
            ManageDatabase db = NewSite(701);
            // The simplified flag is posted both as the hidden value and as the checkbox, together
            // with one text colour, font and weight for the whole menu.
            SaveMenuStyle(701, "Menu701", new Dictionary<string, string> {
                { "hdnChkComposizioneSemplificata", "1" }, { "chkComposizioneStileSemplificata", "on" },
                { "hdnColoreCarattereMenuNavigazione", "#0000aa" }, { "hdnTipoCarattereMenu", "Tahoma" }, { "hdnFontWeightMenu", "bold" } });

            int id = StyleId(db, "tabWRK_CSS", 701, "Menu701");
            // The style row stores it as FlagSemplificato 1.
            Assert.Equal(1, (int)db.ExecuteScalar("SELECT FlagSemplificato FROM tabWRK_CSS WHERE IDCSS=?", id));
            // Here the CSS is built straight from the database rows, without going through the
            // preview page.
            string css = MenuCss(db, id);
            // All eight item rules get the bar colour #112233 as background instead of the
            // per-state colours of the base fields, plus the shared colour, font and weight.
            foreach (string item in new[] { ".MainItem", ".MainItemOver", ".MainItemClicked", ".MenuItem", ".MenuItemOver", ".MenuItemClicked", ".MenuItemToolTip", ".MenuItemDisabled" })
                Assert.Equal(new List<string> { "cursor:pointer;", "cursor:hand;", "background-color:#112233;", "color:#0000aa;", "font-family:Tahoma;", "font-weight:bold;" }, Block(css, item));
            // The dividing line of the drop-downs is a full-composition value only.
            Assert.Empty(Block(css, ".MenuGroupDown"));
            db.CloseConnection();
        }

        [Fact]
        public void ReopenedMenuStyleShowsItsSavedValues()
        {
            ManageDatabase db = NewSite(702);
            // Alignment, width and a left image border are added so that the test can see them
            // come back on reopening.
            SaveMenuStyle(702, "Menu702", new Dictionary<string, string> { { "hdnAllineamentoMenuNavigazione", "right" }, { "hdnLarghezzaBarraMenuNavigazione", "500px" }, { "hdnBordoSinistroImmagineCondizioniNormaliMenu", "10px" } });
            int id = StyleId(db, "tabWRK_CSS", 702, "Menu702");

            // Action=open with the style's id loads its stored values into the form.
            string page = TestSite.Get(Dialogs + "CSSMenu.aspx?IDSito=702&Action=open&Id=" + id);

            Assert.Equal("#112233", Hidden(page, "hdnColoreBarraMenuNavigazione"));
            Assert.Equal("500px", Hidden(page, "hdnLarghezzaBarraMenuNavigazione"));
            Assert.Equal("#a00004", Hidden(page, "hdnColoreSfondoCondizioniNormaliTendina"));
            Assert.Equal("Verdana", Hidden(page, "hdnTipoCarattereCondizioniNormaliMenu"));
            // The image border posted as 10px comes back in its hidden field as 10, without the
            // unit, while the height text box keeps 30px.
            Assert.Equal("10", Hidden(page, "hdnBordoSinistroImmagineCondizioniNormaliMenu"));
            Assert.Contains("value=\"30px\"", Regex.Match(page, "<input[^>]*id=\"txtAltezzaBarraMenu\"[^>]*>").Value);
            // The posted alignment, right, is shown as the option labelled Destra.
            Assert.Matches("<option selected=\"selected\" value=\"2\">\\s*Destra", page);
            // Opening loads a style as the start of a new one: saving it makes another style.
            Assert.Equal("", Hidden(page, "hdnIDCSS"));
            db.CloseConnection();
        }

        [Fact]
        public void CopiedMenuStyleIsANewStyleWithTheSameValues()
        {
            ManageDatabase db = NewSite(703);
            SaveMenuStyle(703, "Menu703", new Dictionary<string, string>());
            int id = StyleId(db, "tabWRK_CSS", 703, "Menu703");
            // Action=copy names the property table to read from, here the site's own, and the id
            // of the style to copy.
            string url = Dialogs + "CSSMenu.aspx?IDSito=703&Action=copy&Table=tabJOI_ProprietaCSS_CSS&ID=" + id;

            string page = TestSite.Get(url);
            // Before any post, hdnIDCSS holds the source id, and the page's script would post it
            // back as the id to load.
            Assert.Equal(id.ToString(), Hidden(page, "hdnIDCSS"));
            Assert.Contains("iucPost('hdnCSSIDDaCaricare', iucGet('hdnIDCSS').value);", page);
            // The page's script posts the id to load; the values of the style come back into the form.
            page = Post(url, page, new Dictionary<string, string> { { "hdnCSSIDDaCaricare", Hidden(page, "hdnIDCSS") } });
            Assert.Equal("#a00002", Hidden(page, "hdnColoreSfondoPassaggioMouseMenu"));
            // Saving under a new name inserts a second style and leaves the first in place.
            page = Post(url, page, new Dictionary<string, string> { { "hdnNameCSS", "Copia703" }, { "hdnSaveCSS", "1" } });

            int copy = StyleId(db, "tabWRK_CSS", 703, "Copia703");
            Assert.NotEqual(id, copy);
            string rows = "SELECT count(1) FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=?";
            // The copy has as many property rows as the source and writes an identical
            // .MenuItemOver rule.
            Assert.Equal((int)db.ExecuteScalar(rows, id), (int)db.ExecuteScalar(rows, copy));
            Assert.Equal(Block(MenuCss(db, id), ".MenuItemOver"), Block(MenuCss(db, copy), ".MenuItemOver"));
            db.CloseConnection();
        }

        [Fact]
        public void SharedMenuStyleGoesIntoTheSharedTablesWithItsImagesAndCopiesIntoAnotherSite()
        {
            ManageDatabase db = NewSite(704);
            NewSite(705).CloseConnection();
            // A small file with a GIF header is placed in site 704's Media folder so that the
            // style can reference it.
            string image = Path.Combine(TestSite.Web, "File", "S704", "Media", "fondo704.gif");
            Directory.CreateDirectory(Path.GetDirectoryName(image));
            File.WriteAllText(image, "GIF89a");
            // The share checkbox and the shared name make the dialog also write a shared style
            // that carries the image path.
            SaveMenuStyle(704, "Menu704", new Dictionary<string, string> {
                { "chkCondivisiStileMenu", "on" }, { "txtStileCondivisoStileMenu", "Condiviso704" },
                { "hdnImmagineCondizioniNormaliMenu", "/File/S704/Media/fondo704.gif" } });

            int shared = StyleId(db, "tabWRK_CSSCondivisi", 704, "Condiviso704");
            Assert.Equal(4, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=?", shared));
            // In the shared property table, property 14 is stored once per part of the menu, told
            // apart by FlagTipoCss: the bar colour under 1 and the drop-down's normal background
            // under 6.
            Assert.Equal("#112233", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDProprietaCSS=14 AND FlagTipoCss=1 AND IDCSS=?", shared));
            Assert.Equal("#a00004", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDProprietaCSS=14 AND FlagTipoCss=6 AND IDCSS=?", shared));
            // The images of a shared style are copied to StyleImg, into a folder named by the site
            // id and the shared name.
            Assert.True(File.Exists(Path.Combine(TestSite.Web, "StyleImg", "704_Condiviso704", "fondo704.gif")));

            // Another site copies the shared style: its image comes into that site's Media folder.
            string url = Dialogs + "CSSMenu.aspx?IDSito=705&Action=copy&Table=tabJOI_ProprietaCSS_CSSCondivisi&ID=" + shared;
            string page = TestSite.Get(url);
            // Loading the shared style into site 705 rewrites the image path to that site's Media
            // folder and copies the file there.
            page = Post(url, page, new Dictionary<string, string> { { "hdnCSSIDDaCaricare", shared.ToString() } });
            Assert.Equal("#a00001", Hidden(page, "hdnColoreSfondoCondizioniNormaliMenu"));
            Assert.Equal("/File/S705/Media/fondo704.gif", Hidden(page, "hdnImmagineCondizioniNormaliMenu"));
            Assert.True(File.Exists(Path.Combine(TestSite.Web, "File", "S705", "Media", "fondo704.gif")));
            // Only the shared images folder is removed here; the copied files under File stay.
            Directory.Delete(Path.Combine(TestSite.Web, "StyleImg", "704_Condiviso704"), true);
            db.CloseConnection();
        }

        [Fact]
        public void DeletedMenuStyleLeavesNoRowsNoSchemeAndNoMenuUsingIt()
        {
            ManageDatabase db = NewSite(706);
            SaveMenuStyle(706, "Menu706", new Dictionary<string, string>());
            int id = StyleId(db, "tabWRK_CSS", 706, "Menu706");
            // A menu that uses the style by name and an empty scheme folder are created so that
            // the delete can be seen clearing both.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Menu (IDMenu, IDSito, Nome, StileMenu, FlagModifica) VALUES (706, 706, 'Menu', 'Menu706', 0)");
            string scheme = Path.Combine(TestSite.Web, "SymeZaControls", "Menu", "Schemes", "Menu706");
            Directory.CreateDirectory(Path.Combine(scheme, "NormeLor", "styles"));

            // A GET with Action=remove deletes the style without any post.
            string page = TestSite.Get(Dialogs + "CSSMenu.aspx?IDSito=706&Action=remove&Id=" + id);

            Assert.Null(db.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE IDCSS=?", id));
            Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=?", id));
            // The menu row stays, but its StileMenu becomes the empty string.
            Assert.Equal("", db.ExecuteScalar("SELECT StileMenu FROM tabWRK_Menu WHERE IDMenu=706"));
            Assert.False(Directory.Exists(scheme));
            Assert.DoesNotContain("Menu706", page);
            db.CloseConnection();
        }

        [Fact]
        public void SavingWithoutANameIsRefusedWithTheDialogsMessage()
        {
            // Site 707 is never created, because this test only reads the page and its script.
            string page = TestSite.Get(Dialogs + "CSSMenu.aspx?IDSito=707");
            Assert.Contains("onclick=\"iucSave('Inserire il nome dello stile')\"", page);
            string script = http.GetStringAsync(TestSite.Url + Dialogs + "StyleDialogs.js").Result;
            // The check runs in the browser, and a name made only of spaces counts as empty.
            Assert.Contains("if (iucGet('hdnNameCSS').value.replace(/ /g, '') == '') { alert(message); return; }", script);
        }

        [Fact]
        public void TextAndTableStylesAreSavedAndWrittenAsSiteClasses()
        {
            ManageDatabase db = NewSite(708);
            string url = Dialogs + "CSSContent.aspx?IDSito=708";
            string page = TestSite.Get(url);
            // TipoStile picks which kind of style this one dialog saves, here text and then table;
            // the second post starts from the page the first one returned.
            page = Post(url, page, new Dictionary<string, string> { { "TipoStile", "RadioStileTesto" }, { "hdnNameCSS", "Testo708" }, { "hdnSaveCSS", "1" },
                { "hdnColoreCarattere", "#102030" }, { "hdnTipoCarattere", "Georgia" }, { "hdnFontStyle", "italic" }, { "hdnFontWeight", "normal" } });
            page = Post(url, page, new Dictionary<string, string> { { "TipoStile", "RadioStileTabella" }, { "hdnNameCSS", "Tabella708" }, { "hdnSaveCSS", "1" }, { "hdnSecondTime", "" },
                { "hdnBorderTopColor", "#203040" }, { "hdnBorderTopStyle", "dashed" }, { "hdnBorderCollapse", "collapse" }, { "txtMargineInterno", "4px" } });

            // Text styles are stored with FlagTipoCSS 0 and table styles with 1.
            Assert.Equal(0, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=?", StyleId(db, "tabWRK_CSS", 708, "Testo708")));
            Assert.Equal(1, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=?", StyleId(db, "tabWRK_CSS", 708, "Tabella708")));
            string css = SiteCss(db, 708);
            // Each rule is named after its style and opens with an id: marker, TXT for text and
            // TBL for tables.
            List<string> text = Block(css, ".Testo708");
            Assert.Equal("id:TXT;", text[0]);
            Assert.Contains("color:#102030;", text);
            Assert.Contains("font-family:Georgia;", text);
            Assert.Contains("font-style:italic;", text);
            List<string> table = Block(css, ".Tabella708");
            Assert.Equal("id:TBL;", table[0]);
            Assert.Contains("border-top-color:#203040;", table);
            Assert.Contains("border-top-style:dashed;", table);
            Assert.Contains("border-collapse:collapse;", table);
            // The value of the txtMargineInterno text box is written as padding.
            Assert.Contains("padding:4px;", table);
            db.CloseConnection();
        }

        /// <summary>Saves a style from a new dialog, opens it from the list, checks the page and saves it again: the site CSS stays the same.</summary>
        private static void ReopenAndSaveAgain(int idSito, string radio, Dictionary<string, string> fields, Action<string> check)
        {
            ManageDatabase db = NewSite(idSito);
            string url = Dialogs + "CSSContent.aspx?IDSito=" + idSito;
            fields["TipoStile"] = radio;
            fields["hdnSaveCSS"] = "1";
            // The first save comes from a freshly loaded dialog, and the site CSS after it is the
            // reference for the comparison.
            Post(url, TestSite.Get(url), fields);
            string css = SiteCss(db, idSito);
            string id = StyleId(db, "tabWRK_CSS", idSito, fields["hdnNameCSS"]).ToString();

            // Posting the id as both hdnIDCSS and hdnCSSDaModificare opens the style for editing,
            // as choosing it in the list does.
            string page = Post(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnIDCSS", id }, { "hdnCSSDaModificare", id } });
            check(page);
            // The resave posts only the type and the save flag, so every other value comes from
            // the reopened page; any value lost on reopening changes the CSS and fails the
            // comparison.
            Post(url, page, new Dictionary<string, string> { { "TipoStile", radio }, { "hdnSaveCSS", "1" } });

            Assert.Equal(css, SiteCss(db, idSito));
            db.CloseConnection();
        }

        [Fact]
        public void TextStyleWithNoFontStyleChosenReopensAsSaved()
        {
            ReopenAndSaveAgain(712, "RadioStileTesto", new Dictionary<string, string> { { "hdnNameCSS", "Testo712" }, { "hdnColoreCarattere", "#712712" } }, page =>
            {
                // With no font style posted, the combo shows Normale and both hidden fields stay
                // empty, so the resave adds neither value.
                Assert.Matches("id=\"cboCarettereTipografico\"[^>]*>\\s*<option selected=\"selected\" value=\"0\">\\s*Normale", page);
                Assert.Equal("", Hidden(page, "hdnFontStyle"));
                Assert.Equal("", Hidden(page, "hdnFontWeight"));
            });
        }

        [Fact]
        public void TableStyleWithASolidBorderReopensShowingIt()
        {
            Dictionary<string, string> fields = new Dictionary<string, string> { { "hdnNameCSS", "Tabella713" } };
            // The border combo and width write the four sides.
            foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
            {
                fields["hdnBorder" + side + "Style"] = "solid";
                fields["hdnBorder" + side + "Width"] = "2px";
            }
            ReopenAndSaveAgain(713, "RadioStileTabella", fields, page =>
            {
                // Solid is shown as the option Continuo, and the width text box shows 2px.
                Assert.Matches("<option selected=\"selected\" value=\"3\">\\s*Continuo", page);
                Assert.Contains("value=\"2px\"", Regex.Match(page, "<input[^>]*id=\"txtStileSpessore\"[^>]*>").Value);
            });
        }

        [Fact]
        public void LinkHoverColourSetInTheLinkPickerIsSavedWithTheLinkStyle()
        {
            ManageDatabase db = NewSite(709);
            // Opened for state 3, the picker labels it as the mouse-over state and puts the passed
            // colour, prefixed with #, in its text box.
            string picker = TestSite.Get(Dialogs + "PopupLinkStyle.aspx?IDSito=709&Tipo=3&Colore=ff0000");
            Assert.Equal("3", Hidden(picker, "hdnTipoLink"));
            Assert.Contains("<div>Passaggio del mouse</div>", picker);
            Assert.Contains("id=\"txtColore\" value=\"#ff0000\"", picker);

            // The picker hands its values to the text-style dialog's fields of that state.
            string url = Dialogs + "CSSContent.aspx?IDSito=709";
            string page = TestSite.Get(url);
            // The mouse-over values are taken from the picker's hidden fields, as the picker would
            // hand them to this dialog.
            Post(url, page, new Dictionary<string, string> { { "TipoStile", "RadioStileCollegamento" }, { "hdnNameCSS", "Link709" }, { "hdnSaveCSS", "1" },
                { "hdnDaVisitareColore", "#0000ff" }, { "hdnDaVisitareEffetti", "none" },
                { "hdnMouseOverColore", Hidden(picker, "hdnCaricaColore") }, { "hdnMouseOverCursore", Hidden(picker, "hdnTipoCursore") },
                { "hdnMouseOverCarattere", Hidden(picker, "hdnTipoCarattereCollegamento") }, { "hdnMouseOverEffetti", Hidden(picker, "hdnEffettiCarattere") } });

            int id = StyleId(db, "tabWRK_CSS", 709, "Link709");
            // Link styles are stored with FlagTipoCSS 2, and the hover colour is kept as property
            // 18 with FlagStatoLink 3.
            Assert.Equal(2, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=?", id));
            Assert.Equal("#ff0000", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDProprietaCSS=18 AND FlagStatoLink=3 AND IDCSS=?", id));
            string css = SiteCss(db, 709);
            // The link state gets the posted colour and effect, while visited gets only the id
            // marker because nothing was posted for it.
            Assert.Equal(new List<string> { "id:LNK;", "color:#0000ff;", "text-decoration:none;" }, Block(css, "A.Link709:link"));
            Assert.Equal(new List<string> { "id:LNK;" }, Block(css, "A.Link709:visited"));
            List<string> hover = Block(css, "A.Link709:hover");
            Assert.Contains("color:#ff0000;", hover);
            // The cursor, font and underline were never posted by the test; they come from the
            // picker's hidden fields, as only the colour was given in its URL.
            Assert.Contains("cursor:default;", hover);
            Assert.Contains("font-family:Verdana;", hover);
            Assert.Contains("text-decoration:underline;", hover);
            db.CloseConnection();
        }

        [Fact]
        public void PageStyleSavedAndOpenedAgainKeepsItsValues()
        {
            ManageDatabase db = NewSite(710);
            string url = Dialogs + "ManageStileCSS.aspx?IDSito=710";
            string page = TestSite.Get(url);
            // txtMargineSuperiore is posted as 10 without a unit and is stored as 10px under
            // property 38.
            Post(url, page, new Dictionary<string, string> { { "hdnNameCSS", "Pagina710" }, { "hdnSaveCSS", "1" },
                { "hdnColoreSuperficie", "#010203" }, { "hdnColoreSfondoStilePagina", "#fefefe" }, { "hdnPosizioneSfondoStilePagina", "no-repeat" }, { "txtMargineSuperiore", "10" } });
            int id = StyleId(db, "tabWRK_CSS", 710, "Pagina710");
            Assert.Equal(3, (int)db.ExecuteScalar("SELECT FlagTipoCSS FROM tabWRK_CSS WHERE IDCSS=?", id));
            Assert.Equal("10px", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDProprietaCSS=38 AND IDCSS=?", id));

            // Choosing the style in the list opens it for editing.
            page = Post(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnIDCSS", id.ToString() }, { "hdnCSSDaModificare", id.ToString() } });

            Assert.Equal("Pagina710", Hidden(page, "hdnNameCSS"));
            // hdnSecondTime is 1 once a style has been opened from the list.
            Assert.Equal("1", Hidden(page, "hdnSecondTime"));
            Assert.Equal("#010203", Hidden(page, "hdnColoreSuperficie"));
            Assert.Equal("#fefefe", Hidden(page, "hdnColoreSfondoStilePagina"));
            Assert.Equal("no-repeat", Hidden(page, "hdnPosizioneSfondoStilePagina"));
            // The top margin text box shows the stored value 10px.
            Assert.Contains("value=\"10px\"", Regex.Match(page, "<input[^>]*id=\"txtMargineSuperiore\"[^>]*>").Value);
            db.CloseConnection();
        }

        [Fact]
        public void SharedStyleIsListedAndDeletedWithItsImages()
        {
            ManageDatabase db = NewSite(711);
            string url = Dialogs + "CSSContent.aspx?IDSito=711";
            // Ticking chkRendiDisponibile and giving a name also saves the style to the shared
            // tables.
            Post(url, TestSite.Get(url), new Dictionary<string, string> { { "TipoStile", "RadioStileTesto" }, { "hdnNameCSS", "Testo711" }, { "hdnSaveCSS", "1" },
                { "hdnColoreCarattere", "#711711" }, { "chkRendiDisponibile", "on" }, { "txtStileCondividere", "Condiviso711" } });
            int shared = StyleId(db, "tabWRK_CSSCondivisi", 711, "Condiviso711");
            Assert.Equal("#711711", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDProprietaCSS=18 AND IDCSS=?", shared));
            // The test creates the images folder itself so that it can see the delete remove it.
            string images = Path.Combine(TestSite.Web, "StyleImg", "711_Condiviso711");
            Directory.CreateDirectory(images);
            File.WriteAllText(Path.Combine(images, "a.gif"), "GIF89a");

            url = Dialogs + "CSSShared.aspx?IDSito=711";
            string page = TestSite.Get(url);
            // The shared list carries each style's id in a data-v attribute.
            Assert.Contains("data-v=\"" + shared + "\"", page);
            Assert.Contains("Condiviso711", page);

            // Posting the selected shared id with the delete flag removes the style, its property
            // rows and its StyleImg folder, and the redrawn list no longer shows the style.
            page = Post(url, page, new Dictionary<string, string> { { "hdnCssCondivisoSelezionato", shared.ToString() }, { "hdnDeleteCssCondivisi", "1" } });

            Assert.Null(db.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSSCondivisi WHERE IDCSS=?", shared));
            Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabJOI_ProprietaCSS_CSSCondivisi WHERE IDCSS=?", shared));
            Assert.False(Directory.Exists(images));
            Assert.DoesNotContain("Condiviso711", page);
            db.CloseConnection();
        }

        [Fact]
        public void SpecialCharactersAreListedEightToARow()
        {
            string page = TestSite.Get(Dialogs + "Charset.aspx");

            Assert.Contains("<title>Caratteri speciali</title>", page);
            // Select receives the character and its index: © is index 0 and ³ is index 19.
            Assert.Contains("onclick=\"Select('©', '0')\">©</td>", page);
            Assert.Contains("onclick=\"Select('³', '19')\">³</td>", page);
            // The 38 characters fill five rows: four rows of eight and a last row of six that
            // starts at 32.
            Assert.Equal(38, Regex.Matches(page, "class='SymbolPickerTD'").Count);
            List<string> rowStarts = new List<string>();
            // The id of each row's first cell is the index of its first character, so the row
            // starts must step by eight.
            foreach (Match row in Regex.Matches(page, "<tr>\\s*<td valign=\"middle\"[^>]*><table[^>]*><tr><td id='(\\d+)'"))
                rowStarts.Add(row.Groups[1].Value);
            Assert.Equal(new List<string> { "0", "8", "16", "24", "32" }, rowStarts);
        }
    }
}
