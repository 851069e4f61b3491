/*
 * Checks the menu control rendered straight into a string, the way the public page renders it. The
 * page template's Page_Load builds a demo menu and runs each test's statements in place of BODY.
 * The tests then check the HTML the site returns: script includes, group markup and image paths.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The menu NormeLor (013) rendered alone into a string, with no Page, as the public page
    /// (017 default.aspx.cs) does: each test writes a short page into the site whose Page_Load
    /// renders menus that way, requests it from the running site and deletes it.
    /// </summary>
    public class NormeLorTests
    {
        /// <summary>
        /// Demo builds a horizontal root item whose child group holds an item with a left logo and
        /// a separator. Alone calls RenderBeginTag and then RenderControl into a StringWriter.
        /// </summary>
        private const string Page = @"<%@ Page Language=""C#"" %>
<%@ Import Namespace=""SymeZa.WebControls"" %>
<script runat=""server"">
// A horizontal root item with a sub-group of two items, built as default.aspx.cs builds it.
NormeLor Demo()
{
    NormeLor menu = new NormeLor();
    MenuGroup root = new MenuGroup();
    menu.RootGroup = root;
    SymeZa.WebControls.MenuItem item = new SymeZa.WebControls.MenuItem();
    item.Text = ""Voce"";
    item.OnClientClick = ""location='a.aspx'"";
    root.AddItem(item);
    MenuGroup sub = new MenuGroup();
    sub.CssClass = ""MenuGroupDown"";
    SymeZa.WebControls.MenuItem logo = new SymeZa.WebControls.MenuItem();
    logo.Text = ""Sotto"";
    logo.LeftLogo = ""new.gif"";
    sub.AddItem(logo);
    SymeZa.WebControls.MenuItem separator = new SymeZa.WebControls.MenuItem();
    separator.IsSeparator = true;
    separator.Image = ""~/Img/SeparatorHorizontal.gif"";
    sub.AddItem(separator);
    item.ChildGroup = sub;
    menu.RootGroup.Flow = PresentationDirection.Horizontal;
    return menu;
}
string Alone(NormeLor menu)
{
    System.IO.StringWriter stringWriter = new System.IO.StringWriter();
    HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
    menu.RenderBeginTag(writer);
    menu.RenderControl(writer);
    return stringWriter.ToString();
}
protected void Page_Load(object s, EventArgs e) { NormeLor menu = Demo(); BODY }
</script>";

        private static string Render(string body)
        {
            // Only the BODY placeholder is replaced. The rest of the template is kept as written.
            return TestSite.GetPage(Page.Replace("BODY", body));
        }

        private static int Count(string html, string text)
        {
            // The text is escaped so it is counted literally, not as a pattern.
            return Regex.Matches(html, Regex.Escape(text)).Count;
        }

        [Fact]
        public void MenuRendersAloneIntoAString()
        {
            string html = Render("Response.Write(Alone(menu));");

            // The output starts with a span whose id is DynamicNormeLor followed by a number.
            Assert.StartsWith("<span id=\"DynamicNormeLor", html);
            Assert.Contains("<script type=\"text/javascript\" src=\"/SymeZaControls/Menu/Scripts/3_6_1/NormeLor.js\"></script>", html);
            // The root group in the page flow, its sub-group parked hidden until the client opens it.
            Assert.Matches("<div id=\"DynamicNormeLor\\d+_g\"><table class=\"MenuGroup\"", html);
            // The sub-group is rendered off-screen and hidden.
            Assert.Matches("<div id=\"DynamicNormeLor\\d+_g_0_g\" style=\"position:absolute;left:-500px;top:-2000px;width:0px;height:0px;visibility:hidden;", html);
            Assert.Contains(">Voce</td>", html);
            Assert.Contains("\"location='a.aspx'\"", html);
            // The client object is built from four data arrays named after the same generated id,
            // which the backreference enforces.
            Assert.Matches("var (DynamicNormeLor\\d+) = new NormeLor\\(\\1MenuData,\\1GroupData,\\1ItemData,\\1ItemCustomData\\);", html);
            // The script file must exist on the site and define ProcItem.
            using (HttpClient client = new HttpClient())
                Assert.Contains("NormeLor.prototype.ProcItem", client.GetStringAsync(TestSite.Url + "/SymeZaControls/Menu/Scripts/3_6_1/NormeLor.js").Result);
        }

        [Fact]
        public void ScriptFilesAreWrittenOncePerRequest()
        {
            // Two menus are rendered in one request and split at the marker.
            string[] menus = Render("Response.Write(Alone(menu) + \"|SECOND|\" + Alone(Demo()));").Split(new string[] { "|SECOND|" }, StringSplitOptions.None);

            // Only the first menu writes the script include. The second has no script tags but
            // still builds its own client object.
            Assert.Equal(1, Count(menus[0], "/Menu/Scripts/3_6_1/NormeLor.js"));
            Assert.Equal(0, Count(menus[1], "<script type=\"text/javascript\" src="));
            Assert.Equal(1, Count(menus[1], "= new NormeLor("));
        }

        [Fact]
        public void WithoutTheScriptsFolderOfItsVersionOnlyTheMessageIsWritten()
        {
            // When the scripts folder is absent from the site, only the message is written: no
            // client object and no items.
            string html = Render("menu.SymeZaControlsDir = \"~/NoSymeZaControls/\"; Response.Write(Alone(menu));");

            Assert.Contains("You have not copied the SymeZaControls folder", html);
            Assert.DoesNotContain("new NormeLor(", html);
            Assert.DoesNotContain("Voce", html);
        }

        [Fact]
        public void ItemImagesResolveAgainstImagesBaseDirUnlessRooted()
        {
            // The relative logo new.gif resolves under ImagesBaseDir to /Buttons/new.gif, while
            // the ~/Img/ separator resolves from the application root. The style sheet path keeps
            // its query string and is added through a script call.
            string html = Render("menu.ImagesBaseDir = \"~/Buttons/\"; menu.CssFile = \"~/Styles/menu.css?RND=7\"; Response.Write(Alone(menu));");

            Assert.Contains("src=\"/Buttons/new.gif\"", html);
            Assert.Contains("src=\"/Img/SeparatorHorizontal.gif\"", html);
            Assert.Contains("NormeLorAppendStyleSheet(false, '", html);
            Assert.Contains("', '/Styles/menu.css?RND=7');", html);
        }
    }
}
