/*
 * Tests for the SydaTia editor and the TorveNo rotator. The two page tests write a temporary .aspx
 * through WritePage, request it from the running site, assert on the rendered markup and delete
 * the file in a finally block. The tools-file test loads an XML model into an Editor subclass and
 * reads its serialized form back. The Xhtml test converts markup in memory, with no page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml;
using SymeZa.WebControls;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The HTML editor SydaTia (011) and the rotator TorveNo (015). The pages are written into the
    /// site, requested from the running site and deleted.
    /// </summary>
    public class SydaTiaTests
    {
        /// <summary>
        /// Sent as the User-Agent on the first GET of the editor page. The assertions on the
        /// editor's script, toolbar and textarea markup depend on that request carrying this
        /// header.
        /// </summary>
        private const string Gecko = "Mozilla/5.0 (Windows; U; Windows NT 5.1; it; rv:1.9.2.3) Gecko/20100401 Firefox/3.6.3";

        /// <summary>
        /// Builds a page from a Page directive, the given Register directive, a server script
        /// block, and the body inside a server form. The control tags need that form to render and
        /// post back. The caller owns the file and must delete it.
        /// </summary>
        private static string WritePage(string register, string script, string body)
        {
            // The "N" format gives 32 hex digits with no dashes, so each test writes its own file
            // name and pages never overwrite each other.
            string name = "sydatia-" + Guid.NewGuid().ToString("N") + ".aspx";
            File.WriteAllText(Path.Combine(TestSite.Web, name), "<%@ Page Language=\"C#\" %>\n" + register + "\n<script runat=\"server\">" + script
                + "</script>\n<html><body><form id=\"f\" runat=\"server\">" + body + "</form></body></html>");
            return name;
        }

        /// <summary>An editor that writes its ToolsFile model out as it does into ViewState.</summary>
        private class Editor : SydaTia
        {
            /// <summary>
            /// LoadToolsFile must be called first. OnPreRender is protected on the control, so this
            /// subclass calls it directly and then reads the string it stores under
            /// ViewState["ToolsFileXml"].
            /// </summary>
            public string ToolsFileXml()
            {
                OnPreRender(EventArgs.Empty);
                return (string)ViewState["ToolsFileXml"];
            }
        }

        [Fact]
        public void EditorShowsContentAndToolbar_AndReadsBackThePostedContent()
        {
            // Every path list gets the same one-folder array. Html is set only on the first load,
            // so on postbacks the editor keeps the posted content. The handler wraps Html in
            // brackets and HTML-encodes it. The label has view state off, so the text appears only
            // on the response to the request that raised TextChanged.
            string name = WritePage("<%@ Register TagPrefix=\"symeza\" Namespace=\"SymeZa.WebControls\" Assembly=\"SydaTia.Net2\" %>",
                "protected void Page_Load(object s, EventArgs e) { string[] p = { \"~/File/S1140/Link\" }; Ed.appFolder = Server.MapPath(\"~\");"
                + " Ed.ImagesPaths = Ed.UploadImagesPaths = Ed.DeleteImagesPaths = Ed.FlashPaths = Ed.UploadFlashPaths = Ed.DeleteFlashPaths = p;"
                + " Ed.MediaPaths = Ed.UploadMediaPaths = Ed.DeleteMediaPaths = Ed.DocumentsPaths = Ed.UploadDocumentsPaths = Ed.DeleteDocumentsPaths = p;"
                + " Ed.TemplatePaths = Ed.UploadTemplatePaths = Ed.DeleteTemplatePaths = p; if (!IsPostBack) Ed.Html = \"<p>Ciao & {amici}</p>\"; }"
                + " protected void Ed_TextChanged(object s, EventArgs e) { Changed.Text = Server.HtmlEncode(\"[\" + Ed.Html + \"]\"); }",
                "<symeza:SydaTia ID=\"Ed\" runat=\"server\" Editable=\"true\" SaveInFile=\"false\" Language=\"it-IT\" OnTextChanged=\"Ed_TextChanged\" />"
                + "<asp:Label ID=\"Changed\" runat=\"server\" EnableViewState=\"false\" />");
            try
            {
                string page;
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("User-Agent", Gecko);
                    page = client.GetStringAsync(TestSite.Url + "/" + name).Result;
                }
                Assert.Contains("<script type=\"text/javascript\" src=\"/SymeZaControls/Editor/Scripts/5_6_2/SydaTia.js\"></script>", page);
                Assert.Contains("localization[\"Bold\"] = \"Grassetto\";", page);
                Assert.Contains("var EdToolbars = [['Format','',true,true,false,'Right','',[['B','Bold',true,true,", page);
                // The initial Html is sent %xx-encoded with lowercase hex and spaces left as they
                // are: "<p>Ciao & {amici}</p>" becomes "%3cp%3eCiao %26 %7bamici%7d%3c/p%3e".
                Assert.Contains("<textarea style=\"display:none\" id=\"RadEContentTextareaEd\" name=\"Ed\">%3cp%3eCiao %26 %7bamici%7d%3c/p%3e</textarea>", page);
                Assert.Contains("SydaTiaCreate({ id: 'Ed', submit: '__doPostBack(\\'Ed\\',\\'SydaTiaSubmit\\')'", page);

                // The client posts the area's HTML in the field named by the UniqueID, %xx-encoded.
                string posted = TestSite.PostBack("/" + name, page, new Dictionary<string, string> { { "Ed", "%3cp%3eNuovo %26 %27x%27 100%25%3c/p%3e" } });
                // Decoding gives "<p>Nuovo & 'x' 100%</p>", where %27 is the quote and %25 the
                // percent sign. HtmlEncode then turns the quotes into &#39; and the angle brackets
                // and ampersand into entities, while the percent sign stays literal.
                Assert.Contains("[&lt;p&gt;Nuovo &amp; &#39;x&#39; 100%&lt;/p&gt;]", posted);
                // The same content posted again is no change.
                Assert.DoesNotContain("[&lt;p&gt;", TestSite.PostBack("/" + name, posted, new Dictionary<string, string> { { "Ed", "%3cp%3eNuovo %26 %27x%27 100%25%3c/p%3e" } }));
                // A browser the editor does not support gets the plain-text template.
                Assert.Contains("id=\"RadESourceEd\"", posted);
            }
            finally
            {
                // Runs even when an assertion fails, so no test page stays in the site.
                File.Delete(Path.Combine(TestSite.Web, name));
            }
        }

        [Fact]
        public void ToolsFileWrittenByTheWriterReadsBackTheSame()
        {
            XmlDocument tools = new XmlDocument();
            // The XML covers every section the editor reads. It has a link nested in a link, a
            // tool holding tools, a drop-down with items, a separator, a custom tool, and a second
            // toolbar with its own attributes.
            tools.LoadXml("<root><colors><color value=\"#FF0000\"/></colors><paragraphs><paragraph name=\"Titolo\" value=\"&lt;h1&gt;\"/></paragraphs>"
                + "<links><link name=\"Sito\" href=\"http://a/\"><link name=\"Pagina 'uno'\" href=\"/p?a=1&amp;b=2\"/></link></links>"
                + "<symbols><symbol value=\"\\u00A9\"/><symbol value=\"&amp;\"/></symbols><fontNames><font name=\"Arial\"/></fontNames>"
                + "<fontSizes><item value=\"3\"/></fontSizes><classes><class name=\"Rosso\" value=\".rosso\"/></classes>"
                + "<snippets><snippet name=\"Firma\">&lt;b&gt;Io&lt;/b&gt;</snippet></snippets>"
                + "<modules><module name=\"Stats\" dockingZone=\"Bottom\" visible=\"false\"><parameter name=\"a\" value=\"1\"/></module></modules>"
                + "<tools name=\"Uno\" showToolsText=\"true\" toolsTextPosition=\"Bottom\"><tool name=\"Bold\" shortcut=\"CTRL+B\" showText=\"false\"/><tool separator=\"true\"/>"
                + "<tool name=\"Stile\" itemsPerRow=\"2\" dropDownWidth=\"150px\"><item name=\"Rosso\" value=\"r\"/></tool>"
                + "<tool name=\"Align\"><tool name=\"JustifyLeft\" enabled=\"false\"/></tool><tool name=\"ForeColor\"/><tool name=\"Mio\" type=\"custom\"/></tools>"
                + "<tools name=\"Due\" enabled=\"false\" dockingZone=\"Left\" forElement=\"TD\"><tool name=\"Italic\"/></tools>"
                + "<dialogParameters><dialog name=\"LinkManager\"><parameter name=\"x\" value=\"y\"/></dialog></dialogParameters>"
                + "<languages><language code=\"it-IT\" title=\"Italiano\"/></languages>"
                + "<contextMenus><contextMenu forElement=\"TABLE\" enabled=\"false\"><tool name=\"Cut\"/></contextMenu></contextMenus></root>");
            Editor first = new Editor();
            first.LoadToolsFile(tools);
            string written = first.ToolsFileXml();

            XmlDocument read = new XmlDocument();
            read.LoadXml(written);
            Editor second = new Editor();
            second.LoadToolsFile(read);
            // The reader and writer must agree. Loading the written XML and writing it again has
            // to give the same string.
            Assert.Equal(written, second.ToolsFileXml());

            // The nested link is reached through ChildLinks twice. The &amp; in the attribute
            // comes back as a plain ampersand.
            Assert.Equal("/p?a=1&b=2", second.Links.ChildLinks[0].ChildLinks[0].HRef);
            // The first symbol is the literal text backslash-u00A9 in the XML, because the C#
            // source escapes the backslash. The editor is expected to turn it into the single
            // character © on reading.
            Assert.Equal(new[] { '\u00A9', '&' }, second.Symbols.ToArray());
            Assert.Equal("<b>Io</b>", second.Snippets["Firma"]);
            Assert.Equal("<h1>", second.Paragraphs["Titolo"]);
            Assert.Equal("1", second.Modules[0].Parameters[0].Value);
            Assert.False(second.Modules[0].IsVisible);
            Assert.Equal("y", second.DialogParameters["LinkManager"][0].Value);
            Assert.False(second.ContextMenus[0].IsEnabled);

            SymeZa.WebControls.SydaTiaUtils.ToolCollection uno = second.Toolbars[0].Tools;
            // The expected types follow from each tool's shape. Bold is B, the separator is S,
            // Stile with items is D, Align holding tools is TD, ForeColor is DropDownButton and
            // the custom tool is Custom.
            Assert.Equal(new[] { "B", "S", "D", "TD", "DropDownButton", "Custom" }, uno.ConvertAll(t => t.Type).ToArray());
            SymeZa.WebControls.SydaTiaUtils.ToolbarButton bold = (SymeZa.WebControls.SydaTiaUtils.ToolbarButton)uno[0];
            Assert.Equal("CTRL+B", bold.Shortcut);
            Assert.False(bold.ShowText);
            // Bold sets no text position of its own, so Bottom comes from the toolsTextPosition of
            // its toolbar.
            Assert.Equal(SymeZa.WebControls.SydaTiaUtils.ToolsTextPosition.Bottom, bold.TextPosition);
            SymeZa.WebControls.SydaTiaUtils.ToolbarDropDown stile = (SymeZa.WebControls.SydaTiaUtils.ToolbarDropDown)uno[2];
            Assert.Equal(2, stile.ItemsPerRow);
            Assert.Equal("150px", stile.DropDownWidth.ToString());
            Assert.Equal("r", stile.Items[0].Value);
            // uno[3] is Align, and the check is on the enabled flag of its nested JustifyLeft.
            Assert.False(((SymeZa.WebControls.SydaTiaUtils.ToolbarToolsButton)uno[3]).Tools[0].IsEnabled);
            Assert.False(second.Toolbars[1].IsEnabled);
            Assert.Equal("TD", second.Toolbars[1].ForElement);
        }

        [Fact]
        public void XhtmlBalancesAndLowersTheTags()
        {
            SydaTia editor = new SydaTia();
            editor.Html = "<P CLASS=x>Uno<BR>due &egrave; <B>tre</P><img src=a.gif>";
            string xhtml = Regex.Replace(editor.Xhtml, "\\s+", "");
            // The conversion lowercases tags, quotes the attribute and closes the open B before
            // </p>. It also makes br and img self-closing and turns &egrave; into è. The
            // whitespace is stripped before the comparison, so "due è" reads "dueè".
            Assert.Equal("<pclass=\"x\">Uno<br/>dueè<b>tre</b></p><imgsrc=\"a.gif\"/>", xhtml);
        }

        [Fact]
        public void RotatorRendersAFramePerRow_ShowingFramesToShow()
        {
            // Three rows in a single column. The first row holds raw markup with an onclick, and
            // the page sets a 300-pixel width.
            string name = WritePage("<%@ Register TagPrefix=\"symeza\" Namespace=\"SymeZa.WebControls\" Assembly=\"TorveNo.Net2\" %>",
                "protected void Page_Load(object s, EventArgs e) { System.Data.DataTable t = new System.Data.DataTable(); t.Columns.Add(\"TitoloPagina1\");"
                + " t.Rows.Add(\"<P onclick='PaginaRotore(1,2)'>Home</P>\"); t.Rows.Add(\"Chi siamo\"); t.Rows.Add(\"Contatti\");"
                + " R.Width = Unit.Pixel(300); R.DataSource = t; R.DataBind(); }",
                "<symeza:TorveNo ID=\"R\" runat=\"server\" FramesToShow=\"2\"><ItemTemplate><%# Eval(\"TitoloPagina1\") %></ItemTemplate></symeza:TorveNo>");
            try
            {
                string page = TestSite.Get("/" + name);
                Assert.Contains("<div id=\"R\" style=\"width:300px;", page);
                // Eval output is not encoded, so the first row's markup appears verbatim in its
                // frame. The first FramesToShow frames are inline-block.
                Assert.Contains("<span id=\"R_0\" style=\"display:inline-block;\"><P onclick='PaginaRotore(1,2)'>Home</P></span>", page);
                Assert.Contains("<span id=\"R_1\" style=\"display:inline-block;\">Chi siamo</span>", page);
                // The third frame is past FramesToShow = 2, so it starts hidden. The script gets
                // count = 3 rows and shown = 2.
                Assert.Contains("<span id=\"R_2\" style=\"display:none;\">Contatti</span>", page);
                Assert.Contains("var count = 3, shown = 2", page);
            }
            finally
            {
                // Deletes the rotator page whatever the assertions did.
                File.Delete(Path.Combine(TestSite.Web, name));
            }
        }
    }
}
