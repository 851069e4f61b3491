/*
 * These tests drive the running site over HTTP and check what it serves. Get sends a chosen user
 * agent, so the browser gate can send Firefox and Internet Explorer different ways. The other
 * tests use TestSite to fetch pages, post forms back with their hidden fields, and write throwaway
 * .aspx pages. The menu preview is checked in its four layouts by counting top-level rows. A page
 * hosting the menu control checks each item's script and that the menu script runs it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// The start page (001) and its gates on the running site: the browser check, the mshtml check
    /// and the licence check, the activation that the licence page offers, the application menu
    /// (003) and the menu-style preview (004).
    /// </summary>
    public class StartPageTests
    {
        private const string Firefox = "Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0";
        private const string InternetExplorer = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1)";

        /// <summary>GET of a path with a browser's user agent, following the redirects; the page and where it landed.</summary>
        private static string Get(string path, string userAgent, out string landedOn)
        {
            // A client per call keeps this user agent off the shared client that TestSite uses.
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
                HttpResponseMessage response = client.GetAsync(TestSite.Url + path).Result;
                // The handler follows redirects by default, so the response's request message
                // holds the final URI; PathAndQuery keeps the query, so tests can match its
                // prefix.
                landedOn = response.RequestMessage.RequestUri.PathAndQuery;
                // Unlike TestSite.Get, the status is not checked, so an error page comes back as
                // the body rather than as an exception.
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void AnotherBrowserThanInternetExplorerLandsOnTheUnsupportedBrowserPage()
        {
            string landedOn;
            string page = Get("/", Firefox, out landedOn);

            Assert.Equal("/Page/browser.aspx", landedOn);
            Assert.Contains("<div id=\"txt\">SymeZa funziona solo con Internet Explorer.</div>", page);
        }

        [Fact]
        public void InternetExplorerPassesTheMshtmlCheckAndLandsOnTheActivationPage()
        {
            string landedOn;
            string page = Get("/", InternetExplorer, out landedOn);

            // No licence is valid (CheckLicence "1") and the edition is the demo one: Licence.aspx.
            Assert.StartsWith("/SymeZaControls/Program/Dialogs/Licence.aspx?CF=1&PG=0&RND=", landedOn);
            Assert.Contains("<span id=\"lblMsgTr0\">Questa copia non ha una licenza valida.</span>", page);
            Assert.Contains("<a href=\"Licence1.aspx\"><span id=\"lblMsgTr\">Attiva la licenza</span></a>", page);

            // The activation form is fetched directly with the shared client, which sends no user
            // agent.
            page = TestSite.Get("/SymeZaControls/Program/Dialogs/Licence1.aspx");
            Assert.Contains("<span id=\"lblMail\">Mail:</span> <input type=\"text\" name=\"txtMail\"", page);
            Assert.Contains("<span id=\"lblOrder\">Numero d'ordine:</span> <input type=\"text\" name=\"txtOrder\"", page);
        }

        [Fact]
        public void ActivationIsRefusedWithThePageErrorText()
        {
            string url = "/SymeZaControls/Program/Dialogs/Licence1.aspx";
            string page = TestSite.Get(url);
            string refused = "<span id=\"lblErrorMessage\" style=\"color:Red;\">Attivazione non riuscita</span>";

            // PostBack first copies the page's hidden fields and then overrides them with these,
            // so hiddenAcquisisci is posted as 1.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hiddenAcquisisci", "1" }, { "txtMail", "mario.rossi@esempio.it" }, { "txtOrder", "A-1001" } });
            Assert.Contains(refused, page);

            // This posts back the page returned by the first post, so its hidden fields are
            // current; an empty order number must give the same refusal.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hiddenAcquisisci", "1" }, { "txtMail", "mario.rossi@esempio.it" }, { "txtOrder", "" } });
            Assert.Contains(refused, page);
        }

        [Fact]
        public void MenuPreviewShowsTheDemoMenuInEachOfItsLayouts()
        {
            // 1 flat and down, 2 nested and down, 3 flat and right, 4 nested and right.
            for (int mtype = 1; mtype <= 4; mtype++)
            {
                string page = TestSite.Get("/Public/MenuPreview.aspx?mtype=" + mtype);
                // This counts top-level item tables that each open a row. The pattern's \d matches
                // one digit, so only items 0 to 9 count.
                int rows = Regex.Matches(page, "<tr><td><table id=\"menu_g_\\d\" class=\"MainItem\"").Count;

                // The down layouts stack the three items in rows; the right layouts put them in
                // one row. For example, mtype 3 expects 1.
                Assert.Equal(mtype <= 2 ? 3 : 1, rows);
                Assert.Contains(">Prodotti</td>", page);
                // The nested layouts (2 and 4) must render the submenu div and its item; the flat
                // ones must lack at least one of them.
                Assert.Equal(mtype % 2 == 0, page.Contains("<div id=\"menu_g_1_g\"") && page.Contains(">Prodotto 2</td>"));
            }
        }

        [Fact]
        public void ApplicationMenuItemsRunTheirUrlScriptWhenSelected()
        {
            // GetPage writes this markup as a temporary .aspx in the site root and deletes it
            // after the request.
            string page = TestSite.GetPage("<%@ Page Language=\"C#\" %>\n<%@ Register TagPrefix=\"uc\" TagName=\"TesterMenu\" Src=\"~/TesterMenu.ascx\" %>\n"
                + "<html><body><form runat=\"server\"><uc:TesterMenu ID=\"TesterMenu1\" runat=\"server\" /></form></body></html>");

            // The item's client data: OnClientClick and OnClientItemSelect at 52 and 54 (NormeLor.js).
            Assert.Contains(">Informazioni</td>", page);
            Assert.Contains(",null,null,null,\"DaldaVexOpen('AboutDialog');\",0,", page);
            Assert.Contains(",null,null,null,\"ActivateSymeZa();\",0,", page);
            // The escaped \n\t\t means the script's whitespace must match exactly; data[54] is run
            // as a new Function with the item as this.
            Assert.Contains("if (data[54])\n\t\tnew Function(data[54]).call(item);", TestSite.Get("/SymeZaControls/Menu/Scripts/3_6_1/NormeLor.js"));
        }
    }
}
