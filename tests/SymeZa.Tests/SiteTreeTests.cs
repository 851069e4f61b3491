/*
 * Seeds the site database and then checks the HTML the running site renders for its site tree
 * dialogs. Each test first calls AddSite for two site ids of its own. AddSite deletes any rows
 * left for that id and inserts a site whose home page is idSito * 10, plus a second page idSito *
 * 10 + 1. Expected tree nodes are written as data-v values whose fields are joined by Sep, so a
 * change in the field order or the separator breaks these assertions.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The site tree dialogs (005) on the running site: open a site, open a page, delete a page or a site.</summary>
    public class SiteTreeTests
    {
        /// <summary>
        /// Field separator of the tree's data-v values, a one-character string made from the
        /// character with code 3 and matched literally in the expected markup.
        /// </summary>
        private static readonly string Sep = ((char)3).ToString();

        /// <summary>A site with a home page and one other page, in the running site's database.</summary>
        private static void AddSite(ManageDatabase objDatabase, int idSito, string nome)
        {
            // Both tables are cleared first so the helper can run again on the same id without
            // inserting duplicate keys.
            objDatabase.ExecuteNonQuery("DELETE FROM tabWRK_Pagina WHERE IDSito=?", idSito);
            objDatabase.ExecuteNonQuery("DELETE FROM tabWRK_Sito WHERE IDSito=?", idSito);
            // The site's IDHomePage is idSito * 10, for example 3010 for site 301, which is the id
            // the first page insert below uses.
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica, DataModifica, DataUltimaApertura) VALUES (?, ?, ?, 0, '', '')", idSito, nome, idSito * 10);
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, FlagModifica) VALUES (?, ?, ?, 0)", idSito * 10, idSito, "Home " + nome);
            // The second page, idSito * 10 + 1 (3011 for site 301), is not the home page, so the
            // delete test can remove it.
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, FlagModifica) VALUES (?, ?, ?, 0)", idSito * 10 + 1, idSito, "Contatti " + nome);
        }

        [Fact]
        public void OpenSiteListsEverySiteWithItsHomePage()
        {
            ManageDatabase objDatabase = TestSite.SiteDatabase();
            AddSite(objDatabase, 301, "Trecentouno");
            AddSite(objDatabase, 302, "Trecentodue");
            // The connection only seeds the rows and is closed before the page is requested.
            objDatabase.CloseConnection();

            string page = TestSite.Get("/WindowOpenSite.aspx");

            // Each site node holds the site id, the literal SITE, the name and the home page id;
            // 3010 here is 301 * 10 from AddSite.
            Assert.Contains("data-v=\"301" + Sep + "SITE" + Sep + "Trecentouno" + Sep + "3010\"", page);
            Assert.Contains("data-v=\"302" + Sep + "SITE" + Sep + "Trecentodue" + Sep + "3020\"", page);
            // The page's script builds the editor URL from the node's first field, the site id,
            // and a page variable.
            Assert.Contains("'Page/Editor.aspx?IDSito=' + fields[0] + '&IDPagina=' + page", page);
        }

        [Fact]
        public void OpenPageListsOnlyThePagesOfTheSite()
        {
            ManageDatabase objDatabase = TestSite.SiteDatabase();
            AddSite(objDatabase, 311, "Trecentoundici");
            AddSite(objDatabase, 312, "Trecentododici");
            objDatabase.CloseConnection();

            // Only site 311 is requested, so no text of site 312 may appear anywhere on the page.
            string page = TestSite.Get("/SymeZaControls/Program/Dialogs/OpenPage.aspx?IdSito=311");

            Assert.Contains("value=\"Trecentoundici\"", page);
            Assert.Contains(">Contatti Trecentoundici</span>", page);
            // Page nodes put their fields in the order site id, page id, page title, site name:
            // 311, 3110, Home Trecentoundici, Trecentoundici.
            Assert.Contains("data-v=\"311" + Sep + "3110" + Sep + "Home Trecentoundici" + Sep + "Trecentoundici\"", page);
            Assert.DoesNotContain("Trecentododici", page);
        }

        [Fact]
        public void DeleteMarksPageAndSiteDeletedAndRefusesTheHomePage()
        {
            ManageDatabase objDatabase = TestSite.SiteDatabase();
            AddSite(objDatabase, 321, "Trecentoventuno");
            AddSite(objDatabase, 322, "Trecentoventidue");
            string url = "/SymeZaControls/Program/Dialogs/DeletePage.aspx";
            // The GET supplies the form state for the first PostBack, and each later post starts
            // from the response of the one before.
            string page = TestSite.Get(url);

            // Deleting page 3211, the non-home page of site 321, keeps its row, sets FlagModifica
            // to -1 and drops the page from the redrawn tree.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hdnIsSelectedPageToCancel", "1" }, { "hdnSiteID", "321" }, { "hdnPageID", "3211" } });
            Assert.Equal(-1, (int)objDatabase.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Pagina WHERE IDPagina=3211"));
            Assert.DoesNotContain("Contatti Trecentoventuno", page);

            // 3210 is site 321's IDHomePage, so the delete is refused with an alert and the page's
            // flag stays 0.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hdnIsSelectedPageToCancel", "1" }, { "hdnSiteID", "321" }, { "hdnPageID", "3210" } });
            Assert.Contains("alert(\" La pagina iniziale del sito non si può eliminare \")", page);
            Assert.Equal(0, (int)objDatabase.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Pagina WHERE IDPagina=3210"));

            // Deleting site 322 sets the site's flag to -1 and leaves none of its pages with any
            // flag other than -1.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hdnIsSelectedSiteToCancel", "1" }, { "hdnSiteID", "322" } });
            Assert.Equal(-1, (int)objDatabase.ExecuteScalar("SELECT FlagModifica FROM tabWRK_Sito WHERE IDSito=322"));
            Assert.Equal(0, (int)objDatabase.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=322 AND FlagModifica<>-1"));
            Assert.DoesNotContain("Trecentoventidue", page);
            // The connection stays open through the posts because the flags are read back after
            // each one.
            objDatabase.CloseConnection();
        }

        [Fact]
        public void TreeKeepsTheChosenNodeSelectedAndOpenAcrossAPostBack()
        {
            ManageDatabase objDatabase = TestSite.SiteDatabase();
            AddSite(objDatabase, 331, "Trecentotrentuno");
            AddSite(objDatabase, 332, "Trecentotrentadue");
            objDatabase.CloseConnection();
            string url = "/SymeZaControls/Program/Dialogs/DeletePage.aspx";
            string page = TestSite.Get(url);
            // On the first load the tree's selected-node field starts with 0.
            Assert.Contains("id=\"IucTreeSite_selected\" value=\"0", page);

            // The dialog's script leaves the chosen node's value in hdnSelectedNodeClientID.
            page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "hdnSelectedNodeClientID", "332" + Sep + "3321" + Sep } });

            // This is the position of the chosen page node, and the 200 characters after it must
            // carry the selected class.
            int node = page.IndexOf("data-v=\"332" + Sep + "3321" + Sep);
            Assert.Contains("class=\"TreeNodeSelect\"", page.Substring(node, 200));
            string before = page.Substring(0, node);
            // The last _c container opened before the node is the one the node sits in, and its
            // 16px left margin is the indentation under its site node.
            Assert.StartsWith("_c\" style=\"margin-left:16px\">", before.Substring(before.LastIndexOf("_c\" style=")));
        }
    }
}
