using System;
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

            Assert.Equal("it", objDatabase.GetLanguageText());
            Assert.True(objDatabase.SetPropertyValue(3, "2"));
            Assert.Equal("2", objDatabase.GetPropertyValue(3));
            Assert.Equal("en", objDatabase.GetLanguageText());
            Assert.True(objDatabase.SetPropertyValue(5, "l'italiano"));
            Assert.Equal("l'italiano", objDatabase.GetPropertyValue(5));
            objDatabase.CloseConnection();
        }

        [Fact]
        public void IntegersComeBackAsJetLong()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);

            Assert.Equal(0, objDatabase.GetMaxValue("tabWRK_Sito", "IDSito"));
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, FlagModifica) VALUES (7, 'Primo', 0)");
            objDatabase.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, FlagModifica) VALUES (12, 'Secondo', 0)");
            Assert.Equal(12, objDatabase.GetMaxValue("tabWRK_Sito", "IDSito"));
            // The code unboxes counts and maxima as int, as Jet gives them.
            Assert.Equal(2, (int)objDatabase.ExecuteScalar("SELECT count(1) FROM tabWRK_Sito"));
            Assert.Equal(12, (int)objDatabase.ExecuteScalar("SELECT iif(max(tabWRK_Sito.IDSito) is null, -1, max(tabWRK_Sito.IDSito)) FROM tabWRK_Sito"));
            objDatabase.CloseConnection();
        }

        [Fact]
        public void MenuCssReadsQueriesWithNumberGluedToAnd()
        {
            string app;
            ManageDatabase objDatabase = TestSite.OpenDatabase(out app);
            objDatabase.ExecuteNonQuery("DELETE FROM tabSUP_ProprietaCSS WHERE IDProprietaCSS=1");
            objDatabase.ExecuteNonQuery("INSERT INTO tabSUP_ProprietaCSS (IDProprietaCSS, ProprietaCSS) VALUES (1, 'color')");
            objDatabase.ExecuteNonQuery("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagTipoCss) VALUES (1, 5, 'red', 1)");
            objDatabase.ExecuteNonQuery("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagTipoCss) VALUES (1, 6, 'blue', 1)");
            string css = Path.Combine(app, "menu.css");

            new ManageFileCss("").CreateMenuCssFile(css, "5", objDatabase, "1", app);

            string text = File.ReadAllText(css);
            Assert.Contains(".MenuGroup" + Environment.NewLine + "{" + Environment.NewLine + "color:red;" + Environment.NewLine + "}", text);
            Assert.DoesNotContain("blue", text);
            objDatabase.CloseConnection();
        }
    }
}
