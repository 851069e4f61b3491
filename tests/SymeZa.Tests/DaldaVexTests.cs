/*
 * Renders small pages with the window manager through Render and checks the HTML the running site
 * returns. Render wraps a body in a Page directive and a Register directive for the control's
 * assembly, and Count counts literal occurrences. The tests look at the script include, the client
 * constructor calls, the hidden template textareas and the message shown when the controls folder
 * is absent. Apart from the site itself the tests share no state, so they can run in any order.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The window manager (020): each test writes a short page with a DaldaVexManager into the site,
    /// requests it from the running site and deletes it.
    /// </summary>
    public class DaldaVexTests
    {
        /// <summary>
        /// Registers the dvx prefix for the SymeZa.WebControls namespace in the DaldaVex.Net2
        /// assembly, puts the body inside html and body tags, and hands the page to
        /// TestSite.GetPage, which answers the rendered HTML.
        /// </summary>
        private static string Render(string body)
        {
            return TestSite.GetPage("<%@ Page Language=\"C#\" %>\n"
                + "<%@ Register TagPrefix=\"dvx\" Namespace=\"SymeZa.WebControls\" Assembly=\"DaldaVex.Net2\" %>\n"
                + "<html><body>" + body + "</body></html>");
        }

        private static int Count(string html, string text)
        {
            // Regex.Escape makes the text match literally, so the parenthesis in "new
            // DaldaVexManager(" or the dots in a path are not read as pattern syntax.
            return Regex.Matches(html, Regex.Escape(text)).Count;
        }

        [Fact]
        public void WindowOpensItsUrlFromItsOpener()
        {
            string html = Render("<a id=\"Opener1\" href=\"#\">open</a>"
                + "<dvx:DaldaVexManager ID=\"M\" runat=\"server\" Skin=\"IUC_it-blue\" Language=\"it-IT\"><Windows>"
                + "<dvx:DaldaVex ID=\"W\" runat=\"server\" NavigateUrl=\"~/PlugIns/SendMail/SendMail.aspx\" OpenerElementId=\"Opener1\" Title=\"Uno\" />"
                + "</Windows></dvx:DaldaVexManager>");

            Assert.Contains("<script type=\"text/javascript\" src=\"/SymeZaControls/Window/Scripts/1_0_0/DaldaVex.js\"></script>", html);
            // The Language attribute it-IT comes out as it_IT in the client options, and the skin
            // path is built from the Skin attribute under Window/Schemes.
            Assert.Contains("new DaldaVexManager(\"M\", { applicationPath: \"/\", skinPath: \"/SymeZaControls/Window/Schemes/IUC_it-blue/\", language: \"it_IT\"", html);
            // The client id joins the manager's and the window's IDs with an underscore (M_W), the
            // script variable prefixes that with DaldaVex_, and the ~ of NavigateUrl is resolved
            // against the application root.
            Assert.Contains("var DaldaVex_M_W = new DaldaVex(\"M_W\", \"W\", { splash: false, navigateUrl: \"/PlugIns/SendMail/SendMail.aspx\"", html);
            Assert.Contains("openerElementId: \"Opener1\"", html);
            // The Italian captions are written inline, so the Close caption reads Chiudi.
            Assert.Contains("loc[\"Close\"] = \"Chiudi\";", html);
            // Fetches the script file itself, so the test also proves that the include path
            // resolves and that the file defines DaldaVexOpen.
            using (HttpClient client = new HttpClient())
                Assert.Contains("function DaldaVexOpen(name, url)", client.GetStringAsync(TestSite.Url + "/SymeZaControls/Window/Scripts/1_0_0/DaldaVex.js").Result);
        }

        [Fact]
        public void VisibleOnPageLoadSetThroughTheWindowsIndexer()
        {
            // Windows[1] is the second window, B. The cast to DaldaVexBase reaches
            // VisibleOnPageLoad, which Page_Load sets before the page renders.
            string html = Render("<script runat=\"server\">protected void Page_Load(object s, EventArgs e) { ((SymeZa.WebControls.DaldaVexBase)M.Windows[1]).VisibleOnPageLoad = true; }</script>"
                + "<dvx:DaldaVexManager ID=\"M\" runat=\"server\" Skin=\"IUC_en-blue\"><Windows>"
                + "<dvx:DaldaVex ID=\"A\" runat=\"server\" NavigateUrl=\"a.aspx\" /><dvx:DaldaVex ID=\"B\" runat=\"server\" NavigateUrl=\"b.aspx\" />"
                + "</Windows></dvx:DaldaVexManager>");

            // [^;]* keeps each match inside one constructor statement, so A's options cannot
            // satisfy B's assertion.
            Assert.Matches("new DaldaVex\\(\"M_A\"[^;]*visibleOnPageLoad: false", html);
            Assert.Matches("new DaldaVex\\(\"M_B\"[^;]*visibleOnPageLoad: true", html);
        }

        [Fact]
        public void TemplatesFilledFromMarkupThenFromTheSkin()
        {
            string html = Render("<dvx:DaldaVexManager ID=\"M\" runat=\"server\" Skin=\"IUC_it-blue\">"
                + "<AlertTemplate><b>Attenzione</b></AlertTemplate><Windows><dvx:DaldaVex ID=\"W\" runat=\"server\" /></Windows></dvx:DaldaVexManager>");

            // The AlertTemplate given in markup is used instead of the skin's and is written
            // URL-encoded into a hidden textarea with a fixed id.
            Assert.Contains("id=\"DaldaVexManagerAlertTemplate\" style=\"display:none\">%3cb%3eAttenzione%3c/b%3e</textarea>", html);
            // No ConfirmTemplate is given in markup, so the it-blue skin's template is used, and
            // its cancel button reads Annulla.
            Assert.Contains("id=\"DaldaVexManagerConfirmTemplate\" style=\"display:none\">%3cdiv class%3d%22DaldaVexMessage%22%3e%3c/div%3e%3cinput type%3d%22button%22 value%3d%22OK%22 /%3e%3cinput type%3d%22button%22 value%3d%22Annulla%22 /%3e</textarea>", html);
            Assert.Contains("id=\"DaldaVexManagerMinimizeTemplate\"", html);
            // No window sets Splash here, so no splash template is written.
            Assert.DoesNotContain("DaldaVexManagerSplashTemplate", html);
        }

        [Fact]
        public void WithoutStandardPopupsOnlyMinimizeAndSplashComeFromTheSkin()
        {
            // EnableStandardPopups false drops the alert, confirm and prompt templates, while
            // Splash true on the window brings in the skin's splash template.
            string html = Render("<dvx:DaldaVexManager ID=\"M\" runat=\"server\" Skin=\"IUC_en-blue\" EnableStandardPopups=\"false\">"
                + "<Windows><dvx:DaldaVex ID=\"W\" runat=\"server\" Splash=\"true\" /></Windows></dvx:DaldaVexManager>");

            Assert.Contains("id=\"DaldaVexManagerSplashTemplate\" style=\"display:none\">%3cdiv class%3d%22DaldaVexSplash%22%3eLoading...%3c/div%3e</textarea>", html);
            Assert.Contains("id=\"DaldaVexManagerMinimizeTemplate\"", html);
            Assert.DoesNotContain("DaldaVexManagerAlertTemplate", html);
            Assert.DoesNotContain("DaldaVexManagerConfirmTemplate", html);
            Assert.DoesNotContain("DaldaVexManagerPromptTemplate", html);
        }

        [Fact]
        public void ScriptsEmittedOncePerRequestAndLanguage()
        {
            string html = Render("<dvx:DaldaVexManager ID=\"M1\" runat=\"server\" Skin=\"IUC_it-blue\" Language=\"it-IT\" />"
                + "<dvx:DaldaVexManager ID=\"M2\" runat=\"server\" Skin=\"IUC_it-blue\" Language=\"it-IT\" />"
                + "<dvx:DaldaVexManager ID=\"M3\" runat=\"server\" Skin=\"IUC_en-blue\" Language=\"en-US\" />");

            // Three managers: two share it-IT and the third uses en-US.
            Assert.Equal(3, Count(html, "new DaldaVexManager("));
            // The script include is written once for the whole request, however many managers
            // there are.
            Assert.Equal(1, Count(html, "src=\"/SymeZaControls/Window/Scripts/1_0_0/DaldaVex.js\""));
            // Captions are written once for each language: M1 and M2 share it_IT, and M3 adds
            // en_US.
            Assert.Equal(1, Count(html, "localization_it_IT = "));
            Assert.Equal(1, Count(html, "localization_en_US = "));
        }

        [Fact]
        public void MissingScriptsFolderRendersOnlyTheMessage()
        {
            // SymeZaControlsDir points at a folder that does not exist.
            string html = Render("<dvx:DaldaVexManager ID=\"M\" runat=\"server\" Skin=\"IUC_it-blue\" SymeZaControlsDir=\"~/NoSuchFolder\">"
                + "<Windows><dvx:DaldaVex ID=\"W\" runat=\"server\" NavigateUrl=\"a.aspx\" /></Windows></dvx:DaldaVexManager>");

            Assert.Contains("You have not copied the SymeZaControls folder", html);
            // Nothing else is written: no script at all, not even the include, and no template
            // textarea.
            Assert.DoesNotContain("<script", html);
            Assert.DoesNotContain("<textarea", html);
        }
    }
}
