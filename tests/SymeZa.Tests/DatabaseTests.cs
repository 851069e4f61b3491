/*
 * Checks ManageDatabase and SQL copied from the program against a database that
 * TestSite.OpenDatabase opens, which also hands back the application folder through its out
 * parameter. Each test opens its own connection, runs statements through ExecuteNonQuery,
 * ExecuteScalar or ExecuteQuery, and closes the connection at its end. In these statements the ?
 * placeholders are filled in order from the extra arguments. The queries copied from the start
 * menu are checked against rows inserted out of order, so their iif/format ordering expressions
 * are tested on real data.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>The Jet stand-in through ManageDatabase and the code that issues Jet SQL, on a fresh data.mdb.</summary>
    public class DatabaseTests
    {
        [Fact]
        public void PropertiesAndLanguageRoundTrip()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);

            // The database starts out in Italian. After property 3 is set to "2", GetLanguageText
            // answers en, so the language text is read from that property.
            Assert.Equal("it", objDatabase.GetLanguageText());
            Assert.True(objDatabase.SetPropertyValue(3, "2"));
            Assert.Equal("2", objDatabase.GetPropertyValue(3));
            Assert.Equal("en", objDatabase.GetLanguageText());
            // A value with an apostrophe comes back unchanged, even though the quote would
            // otherwise end a SQL string literal.
            Assert.True(objDatabase.SetPropertyValue(5, "l'italiano"));
            Assert.Equal("l'italiano", objDatabase.GetPropertyValue(5));
            objDatabase.CloseConnection();
        }

        [Fact]
        public void IntegersComeBackAsJetLong()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);

            // On an empty table GetMaxValue answers 0.
            Assert.Equal(0, objDatabase.GetMaxValue("tabWRK_Sito", "IDSito"));
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, FlagModifica) VALUES (7, 'Primo', 0)");
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, FlagModifica) VALUES (12, 'Secondo', 0)");
            // The rows went in as 7 and then 12, so the maximum is 12.
            Assert.Equal(12, objDatabase.GetMaxValue("tabWRK_Sito", "IDSito"));
            // The code unboxes counts and maxima as int, as Jet gives them.
            Assert.Equal(2, (int)objDatabase.ExecuteScalar("SELECT count(1) FROM tabWRK_Sito"));
            // The iif would give -1 on an empty table; with two rows it gives the real maximum of
            // 12, unboxed as int.
            Assert.Equal(12, (int)objDatabase.ExecuteScalar("SELECT iif(max(tabWRK_Sito.IDSito) is null, -1, max(tabWRK_Sito.IDSito)) FROM tabWRK_Sito"));
            objDatabase.CloseConnection();
        }

        [Fact]
        public void StartMenuListsTheSitesLastOpenedFirst()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);
            // Placeholders are filled as IDSito, Nome and DataUltimaApertura. IDHomePage -1 and
            // FlagModifica 0 let every row pass the menu's WHERE clause.
            string sql = "INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica, DataUltimaApertura) VALUES (?, ?, -1, 0, ?)";
            objDatabase.ExecuteNonQuery(sql, 1, "Febbraio", new DateTime(2026, 2, 21, 9, 0, 0));
            objDatabase.ExecuteNonQuery(sql, 2, "Marzo", new DateTime(2026, 3, 5, 9, 0, 0));
            objDatabase.ExecuteNonQuery(sql, 3, "Dicembre", new DateTime(2025, 12, 28, 9, 0, 0));

            // TesterMenu's (003) query of the recent sites.
            OleDbDataReader reader = objDatabase.ExecuteQuery("SELECT iif(len(Nome)>25,Mid(Nome,1,25)&'...',Nome) as Nome, IDSito, IDHomePage FROM tabWRK_Sito WHERE IDSito>0 AND FlagModifica<>-1 "
                + "ORDER BY  iif(DataUltimaApertura < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica),  "
                + "iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataUltimaApertura,DataModifica), DataUltimaApertura) DESC");
            List<string> names = new List<string>();
            // None of these rows has a DataModifica, so each is ordered by its last opening,
            // newest first, whatever the order of insertion.
            while (reader.Read())
                names.Add(reader.GetString(0));
            reader.Close();
            // Every name has 25 characters or fewer, so the Mid cut leaves it as it is.
            Assert.Equal(new[] { "Marzo", "Febbraio", "Dicembre" }, names);
            objDatabase.CloseConnection();
        }

        [Fact]
        public void StartMenuOpensTheNewestPageOfTheSite()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);
            string sql = "INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, FlagModifica, DataCreazione, DataModifica) VALUES (?, 1, ?, 0, ?, ?)";
            // DBNull.Value stores a null DataModifica for page 11, so that page is ordered by its
            // creation date.
            objDatabase.ExecuteNonQuery(sql, 11, "Creata", new DateTime(2026, 1, 28, 9, 0, 0), DBNull.Value);
            // Page 12 was created before page 11, but it was modified after page 11 was created.
            // Its modification date therefore puts it first, and the scalar is 12.
            objDatabase.ExecuteNonQuery(sql, 12, "Modificata", new DateTime(2026, 1, 15, 9, 0, 0), new DateTime(2026, 2, 3, 9, 0, 0));

            // TesterMenu's (003) query of the page its entry for the site opens.
            Assert.Equal(12, objDatabase.ExecuteScalar("SELECT IDPagina FROM tabWRK_Pagina WHERE IDSito > 0 AND IDPagina > 0 AND FlagModifica<>-1 AND IDSito=1 ORDER BY  "
                + "iif(DataCreazione < iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica),  "
                + "iif(format(DataModifica,'yyyy/MM/dd HH:mm:ss') = '',DataCreazione,DataModifica), DataCreazione) DESC"));
            objDatabase.CloseConnection();
        }

        [Fact]
        public void MenuCssReadsQueriesWithNumberGluedToAnd()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);
            // Property 1 is deleted and inserted again so that its name is known to be color.
            objDatabase.ExecuteNonQuery("DELETE FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=1");
            objDatabase.ExecuteNonQuery("INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (1, 'color')");
            // Two values for the same property, one for CSS 5 and one for CSS 6. Only the row for
            // the CSS id passed below may reach the file.
            objDatabase.ExecuteNonQuery("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagTipoCss) VALUES (1, 5, 'red', 1)");
            objDatabase.ExecuteNonQuery("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagTipoCss) VALUES (1, 6, 'blue', 1)");
            string css = Path.Combine(app, "menu.css");

            // CreateMenuCssFile takes the CSS id and the other id as strings, writes menu.css into
            // the application folder, and the file is then read back.
            new ManageFileCss("").CreateMenuCssFile(css, "5", objDatabase, "1", app);

            string text = File.ReadAllText(css);
            // The rule is written with the selector, each brace and each declaration on its own
            // line, separated by Environment.NewLine.
            Assert.Contains(".MenuGroup" + Environment.NewLine + "{" + Environment.NewLine + "color:red;" + Environment.NewLine + "}", text);
            // blue belongs to CSS 6, so its absence shows that the rows are filtered by IDCSS.
            Assert.DoesNotContain("blue", text);
            objDatabase.CloseConnection();
        }
    }
}
