/*
 * Drives the example grid page through HTTP round trips and checks the HTML it renders. Each grid
 * test gets the page and then posts back either a grid event (paging, sorting) or the hidden
 * client field that carries selections, hidden rows and columns, and grouping. The tests match the
 * markup with regexes. Names reduces the shown rows to one comma-joined string so that row order
 * can be compared in a single assert. The last test seeds dictionary files and caption rows, works
 * the dictionary dialog, and restores the files, the rows and property 5 in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The grid LanreVan (012) on its example page, and the dictionary dialog (002) that lists the dictionaries in it.</summary>
    public class GridTests
    {
        private const string Url = "/examples/Grid.aspx";

        /// <summary>The data cells' first column (Nome) of the rows shown, in order.</summary>
        private static string Names(string page)
        {
            List<string> names = new List<string>();
            // The first cell must be a bare `<td>` followed by another `<td>`, so header rows
            // (`<th>`) and the single colspan group header cell never match, while `[^>]*` still
            // lets rows carrying an id or style attribute match.
            foreach (Match m in Regex.Matches(page, "<tr[^>]*>\\s*<td>([^<]*)</td><td>"))
                names.Add(m.Groups[1].Value);
            // With no matching rows this gives an empty string.
            return string.Join(",", names);
        }

        private static string Post(string page, string field, string value)
        {
            // Only the named field is supplied here; the caller passes the previous page so
            // PostBack can send it back as the form's state.
            return TestSite.PostBack(Url, page, new Dictionary<string, string> { { field, value } });
        }

        private static string Event(string page, string argument)
        {
            // The same target and argument pair that the header links' `__doPostBack('Grid', ...)`
            // produce, e.g. "Sort:Nome" or "NextPage".
            return TestSite.PostBack(Url, page, new Dictionary<string, string> { { "__EVENTTARGET", "Grid" }, { "__EVENTARGUMENT", argument } });
        }

        [Fact]
        public void RendersHeadersAndTheFirstPage()
        {
            string page = TestSite.Get(Url);

            Assert.Contains("<table id=\"Grid_Master\">", page);
            Assert.Contains("<th><a href=\"javascript:__doPostBack('Grid','Sort:Nome')\">Nome</a></th>", page);
            // Unsorted, the first page shows three rows in stored order.
            Assert.Equal("Carla,Aldo,Bruno", Names(page));
            Assert.Contains("<input type=\"hidden\" name=\"GridPostDataValue\" id=\"GridPostDataValue\" value=\"\" />", page);
        }

        [Fact]
        public void NextPageStopsAtTheLastPage()
        {
            string page = Event(TestSite.Get(Url), "NextPage");
            // Seven rows split into pages of 3, 3 and 1.
            Assert.Equal("Elena,Dario,Franca", Names(page));
            page = Event(page, "NextPage");
            Assert.Equal("Gino", Names(page));
            // NextPage on the last page leaves the grid there, and that page renders no NextPage
            // link.
            page = Event(page, "NextPage");
            Assert.Equal("Gino", Names(page));
            Assert.DoesNotContain("'NextPage'", page);
            // "Page:1" returns to the first page, so page numbers count from 1.
            page = Event(page, "Page:1");
            Assert.Equal("Carla,Aldo,Bruno", Names(page));
        }

        [Fact]
        public void SortGoesAscendingThenDescendingThenBack()
        {
            string page = Event(TestSite.Get(Url), "Sort:Nome");
            // First click sorts ascending; the second (next line) sorts descending; the third
            // drops the sort and restores stored order.
            Assert.Equal("Aldo,Bruno,Carla", Names(page));
            page = Event(page, "Sort:Nome");
            Assert.Equal("Gino,Franca,Elena", Names(page));
            page = Event(page, "Sort:Nome");
            Assert.Equal("Carla,Aldo,Bruno", Names(page));
            // Sorting by another column replaces the sort; the order is kept across pages.
            page = Event(Event(page, "Sort:Eta"), "NextPage");
            // Second page of the ascending age order, showing that the sort survives the paging
            // postback.
            Assert.Equal("Carla,Gino,Elena", Names(page));
        }

        [Fact]
        public void SelectionPostedByTheClientIsReadBackAndKept()
        {
            string page = TestSite.Get(Url);
            // The quotes inside the onclick attribute are HTML-encoded as &#39;.
            Assert.Contains("onclick=\"LanreVanSelectRow(&#39;Grid&#39;, this)\"", page);

            // Row 2 of the table is the second item (row 0 is the header).
            page = Post(page, "GridPostDataValue", "SelectedRows,Grid_Master,2;");
            Assert.Contains("Selected: Aldo", page);
            // Posting a selection highlights that row's tr in yellow and echoes the item's name in
            // the page.
            Assert.Matches("<tr id=\"Grid_Master_i2\" [^>]*style=\"background-color:Yellow;\"", page);

            // The selection is kept by the grid across the next postback.
            page = Event(page, "Sort:Eta");
            // The check is on row position i2, not on a name, so it holds whichever item the sort
            // puts there.
            Assert.Matches("<tr id=\"Grid_Master_i2\" [^>]*style=\"background-color:Yellow;\"", page);

            // Rows posted in several entries of one field are all selected.
            page = Post(TestSite.Get(Url), "GridPostDataValue", "SelectedRows,Grid_Master,2;SelectedRows,Grid_Master,3;");
            Assert.Matches("<tr id=\"Grid_Master_i2\" [^>]*style=\"background-color:Yellow;\"", page);
            Assert.Matches("<tr id=\"Grid_Master_i3\" [^>]*style=\"background-color:Yellow;\"", page);
        }

        [Fact]
        public void ClientChangesOfSeveralTypesApplyFromOneField()
        {
            // Three entries of different types in one field, each "Type,Grid_Master,index;": hide
            // column 2, group by column 1, hide row 3.
            string page = Post(TestSite.Get(Url), "GridPostDataValue", "HidedColumns,Grid_Master,2;GroupByColumn,Grid_Master,1;HidedRows,Grid_Master,3;");

            // Grouped by city: the rows sorted by it, a header where it changes.
            Assert.Contains("<td colspan=\"3\">Città: Milano</td>", page);
            // Grouping orders the rows by city, so the order differs from the stored order.
            Assert.Equal("Aldo,Dario,Carla", Names(page));
            // A hidden column is still rendered, with display:none, so its values stay in the
            // markup.
            Assert.Contains("<td style=\"display:none;\">35</td>", page);
            Assert.Matches("<tr id=\"Grid_Master_i3\"[^>]* style=\"display:none;\"", page);

            // The grouping stays; taking it out through the group panel restores the order.
            page = Event(page, "NextPage");
            Assert.Contains("Città: Roma", page);
            // UnGroupByExpression names the grouped field instead of giving a table id and an
            // index.
            page = Post(page, "GridPostDataValue", "UnGroupByExpression,Citta;");
            Assert.DoesNotContain("Città: ", page);
        }

        [Fact]
        public void DictionaryDialogListsTheDictionariesAndSavesTheChosenOne()
        {
            // The dialog lists the .tdf files in this folder; the folder is created in case it
            // does not exist yet.
            string tdf = Path.Combine(TestSite.Web, "SymeZaControls", "Spell", "TDF");
            Directory.CreateDirectory(tdf);
            string[] files = { Path.Combine(tdf, "zz-Primo.tdf"), Path.Combine(tdf, "zz-Secondo.tdf"), Path.Combine(tdf, "zz-Terzo.tdf") };
            foreach (string file in files)
                File.WriteAllText(file, "parola\n");
            ManageDatabase objDatabase = TestSite.SiteDatabase();
            // The current value of property 5 is kept so the finally block can put it back.
            string saved = objDatabase.GetPropertyValue(5);
            // Clearing the whole 2900-2999 range first keeps rows left by an interrupted run from
            // colliding with the inserts below.
            objDatabase.ExecuteNonQuery("DELETE FROM tabSUP_Testo WHERE IDTesto BETWEEN 2900 AND 2999");
            // Caption rows are keyed by the form name and "dizionario_" plus the file name without
            // extension; zz-Terzo gets no row on purpose.
            objDatabase.ExecuteNonQuery("INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2900, 'LanguageDictionary.aspx', 'dizionario_zz-Primo', 'Primo dizionario', 'First')");
            objDatabase.ExecuteNonQuery("INSERT INTO tabSUP_Testo (IDTesto, WebForm, NomeControllo, L1, L2) VALUES (2901, 'LanguageDictionary.aspx', 'dizionario_zz-Secondo', 'Secondo dizionario', 'Second')");
            try
            {
                string url = "/Page/WindowLanguageDictionary.aspx";
                string page = TestSite.Get(url);
                Assert.Contains("<td>Primo dizionario</td>", page);
                Assert.Contains("<td>Secondo dizionario</td>", page);
                // A dictionary file without a name of its own is not listed.
                Assert.DoesNotContain("zz-Terzo", page);

                // HiddenSalva=1 with the chosen display name saves the choice; property 5 then
                // holds the file name without extension, and the page comes back with HiddenSalva
                // set to 2.
                page = TestSite.PostBack(url, page, new Dictionary<string, string> { { "HiddenSalva", "1" }, { "HiddenNomeDict", "Secondo dizionario" } });
                Assert.Equal("zz-Secondo", objDatabase.GetPropertyValue(5));
                Assert.Contains("id=\"HiddenSalva\" type=\"hidden\" value=\"2\"", page);
                Assert.Contains("id=\"TextBoxDictName\" type=\"text\" value=\"Secondo dizionario\"", page);
            }
            finally
            {
                // Runs even when an assert fails, so other tests see the original files, property
                // 5 and caption rows.
                foreach (string file in files)
                    File.Delete(file);
                objDatabase.SetPropertyValue(5, saved);
                objDatabase.ExecuteNonQuery("DELETE FROM tabSUP_Testo WHERE IDTesto BETWEEN 2900 AND 2999");
                objDatabase.CloseConnection();
            }
        }
    }
}
