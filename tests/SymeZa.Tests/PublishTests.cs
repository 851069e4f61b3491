/*
 * Tests FTP publishing, the published site, import and export end to end against the running site
 * and a local FTP server. AddSite seeds a site's database rows, media files and an empty folder on
 * the FTP server. Publish then drives WindowFTP.aspx through its queue and start postbacks and
 * polls its callback until the state begins with "0". Assertions read the FTP server's folder
 * straight from disk, the SQLite data file uploaded there, the httpLOG.log file in Temp, and the
 * tabWRK_FTP queue. Each test uses its own site id in the 800s, so their rows and folders don't
 * overlap; the import tests remove the sites they create in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace SymeZa.Tests
{
    /// <summary>
    /// Publishing over FTP (Publication dialog, WindowFTP worker, logs), the published site, import
    /// and export, on the running site and the FTP server started by ftp.sh. Sites 800-899.
    /// </summary>
    public class PublishTests
    {
        /// <summary>
        /// One-character separator (code 3) that both the publication state and the dialog's node
        /// id put between their parts, as in "01" + Sep + message.
        /// </summary>
        private static readonly string Sep = ((char)3).ToString();
        /// <summary>
        /// The defaults apply when the environment variables are unset; all settings are strings
        /// because they are posted as form fields.
        /// </summary>
        private static readonly string FtpPort = Environment.GetEnvironmentVariable("FTP_PORT") ?? "2121";
        private static readonly string FtpUser = Environment.GetEnvironmentVariable("FTP_USER") ?? "symezaftp";
        private static readonly string FtpPass = Environment.GetEnvironmentVariable("FTP_PASS") ?? "symezaftp";
        /// <summary>
        /// The FTP server's root on local disk, so uploads can be checked with File.Exists instead
        /// of over FTP.
        /// </summary>
        private static readonly string FtpDir = Environment.GetEnvironmentVariable("FTP_DIR") ?? Path.Combine(TestSite.Root, ".run", "ftp", "root");
        /// <summary>
        /// Used as ManageFTP.pathBase; Log reads httpLOG.log from here, and the queue test reads
        /// the db_path file written here.
        /// </summary>
        private static readonly string Temp = Path.Combine(TestSite.Web, "Public", "File", "Temp");

        /// <summary>
        /// A site with three pages, two media files and a page style, its FTP settings and an empty
        /// folder of its own on the FTP server.
        /// </summary>
        private static void AddSite(int id)
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // The captions of these dialogs (the schema's block), for a database made before them.
            string schema = File.ReadAllText(Path.Combine(TestSite.Web, "App_Data", "schema.sql"));
            // Deleting the 4000-4999 captions first lets the schema's INSERT below run again
            // without duplicate keys.
            db.ExecuteNonQuery("DELETE FROM tabSUP_Testo WHERE IDTesto BETWEEN 4000 AND 4999");
            // Takes from "INSERT INTO tabSUP_Testo" through the first semicolon, for the statement
            // whose values include "(4000,"; `[^;]*` means the statement text itself must contain
            // no semicolon.
            db.ExecuteNonQuery(Regex.Match(schema, @"INSERT INTO tabSUP_Testo[^;]*\(4000,[^;]*;").Value);
            foreach (string table in new[] { "tabWRK_Pagina", "tabWRK_Sito", "tabWRK_FTP", "tabWRK_CSS" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE IDSito=?", id);
            // The CSS join row is keyed by IDCSS, which is given the same number as the site id
            // below.
            db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=?", id);
            // Home page id is id*10 and StileCSSLink is id, matching the CSS row inserted below;
            // the FTP path is "/s" + id.
            db.ExecuteNonQuery("INSERT INTO tabWRK_Sito (IDSito, Nome, IDHomePage, FlagModifica, DataModifica, DataUltimaApertura, Larghezza, Allineamento, flgSito, StileCSSLink, " +
                "UserFTP, PswFTP, HostFTP, Porta, TimeOut, PercorsoFTP, PercorsoDB, FTPpasv) VALUES (?, ?, ?, 0, '', '', '780', 'center', 0, ?" +
                ", ?, ?, '127.0.0.1', ?, '10', ?, '', 1)", id, "Sito" + id, id * 10, id, FtpUser, FtpPass, FtpPort, "/s" + id);
            string[] titles = { "Home", "Prodotti", "Contatti" };
            // Page ids are id*10, id*10+1 and id*10+2; for site 804 these are 8040, 8041 and 8042,
            // which is why other tests use 8042 and 8021.
            for (int i = 0; i < 3; i++)
                db.ExecuteNonQuery("INSERT INTO tabWRK_Pagina (IDPagina, IDSito, TitoloPagina, Contenuto, FlagModifica, FlagPubblicazione, Larghezza, Allineamento) VALUES (" +
                    "?, ?, ?, ?, 0, 0, '780', 'center')", id * 10 + i, id, titles[i] + " " + id, "<p>Pagina " + titles[i] + " del sito " + id + "</p>");
            db.ExecuteNonQuery("INSERT INTO tabWRK_CSS (IDCSS, TitoloCSS, IDSito, FlagModifica, DataModifica, FlagTipoCSS, FlagSemplificato) VALUES (?, ?, ?, 0, '', 2, 0)", id, "Stile" + id, id);
            // Property 18 with '#ff0000' is what the import test later looks for under the new CSS
            // id.
            db.ExecuteNonQuery("INSERT INTO tabJOI_ProprietaCSS_CSS (IDProprietaCSS, IDCSS, Valore, FlagModifica, DataModifica, FlagStatoLink, FlagTipoCss) VALUES (18, ?, '#ff0000', 0, '', 1, 0)", id);
            db.CloseConnection();

            string media = Path.Combine(TestSite.Web, "File", "S" + id, "Media");
            // Deleting the whole File/S<id> folder, not just Media, also removes the pblFiles.pl
            // list left by an earlier run.
            if (Directory.Exists(Path.GetDirectoryName(media)))
                Directory.Delete(Path.GetDirectoryName(media), true);
            Directory.CreateDirectory(media);
            File.WriteAllText(Path.Combine(media, "logo.txt"), "logo " + id);
            File.WriteAllText(Path.Combine(media, "foto.txt"), "foto " + id);

            // The folder is removed on disk and then re-made over FTP, so the server starts with
            // an empty /s<id>.
            if (Directory.Exists(Path.Combine(FtpDir, "s" + id)))
                Directory.Delete(Path.Combine(FtpDir, "s" + id), true);
            ManageFTP ftp = new ManageFTP();
            ftp.pathBase = Temp;
            ftp.createFtpRequest("127.0.0.1", "s" + id, FtpUser, FtpPass, FtpPort, 10000, "1");
            // On failure the assert message is the client's error description.
            Assert.True(ftp.MakeDirectory(false, false), ftp.ErrorStatusDescription);
        }

        /// <summary>The publication window's fields, as the Publication dialog hands them over.</summary>
        private static Dictionary<string, string> Fields(int id, string type, string password)
        {
            ManageDatabase db = TestSite.SiteDatabase();
            // Convert.ToString turns a null column into "", so a site that was never published
            // sends empty dates.
            string first = Convert.ToString(db.ExecuteScalar("SELECT DataPrimaPubblicazione FROM tabWRK_Sito WHERE IDSito=?", id));
            string last = Convert.ToString(db.ExecuteScalar("SELECT DataUltimaPubblicazione FROM tabWRK_Sito WHERE IDSito=?", id));
            db.CloseConnection();
            return new Dictionary<string, string> {
                { "hdntxtUser", FtpUser }, { "hdntxtPass", password }, { "hdntxtHost", "127.0.0.1" }, { "hdntxtPorta", FtpPort },
                { "hdntxtTimeOut", "10" }, { "hdntxtPasv", "1" }, { "hdntxtPath", "/s" + id }, { "hdntxtDBSourceOther", "" },
                { "hdnPblType", type }, { "hdnDtPrimaPubblicazione", first }, { "hdnDtUltimaPubblicazione", last } };
        }

        private static string HiddenValue(string page, string id)
        {
            // Returns "" both when the input is missing and when it has no value attribute,
            // because an unmatched group's Value is empty.
            return Regex.Match(page, "id=\"" + id + "\" type=\"hidden\"(?: value=\"([^\"]*)\")?").Groups[1].Value;
        }

        /// <summary>
        /// Publishes a site through WindowFTP.aspx as its script does (2: queue, 1: start) and asks
        /// its callback for the state until the publication ends; gives the end state.
        /// </summary>
        private static string Publish(int id, string type, string password)
        {
            string url = "/Page/Script/WindowFTP.aspx?idSite=" + id;
            string page = TestSite.Get(url);
            // The page starts in state 2. Posting 2 queues the operations and the page returns 1;
            // posting 1 starts them and the page returns 3.
            Assert.Equal("2", HiddenValue(page, "hdnStartStop"));
            Dictionary<string, string> fields = Fields(id, type, password);
            fields["hdnStartStop"] = "2";
            page = TestSite.PostBack(url, page, fields);
            Assert.Equal("1", HiddenValue(page, "hdnStartStop"));
            fields["hdnStartStop"] = "1";
            page = TestSite.PostBack(url, page, fields);
            Assert.Equal("3", HiddenValue(page, "hdnStartStop"));
            string state = "";
            // Polls every 500 ms, up to 240 times (about two minutes), until the state begins with
            // "0"; on timeout the last state is returned, so the caller's assert fails on it.
            for (int i = 0; i < 240 && !state.StartsWith("0"); i++)
            {
                Thread.Sleep(500);
                state = Callback(url);
            }
            return state;
        }

        /// <summary>The answer of a page's callback, without the "0|" the host puts first.</summary>
        private static string Callback(string url)
        {
            // Asks for the page-level callback; there is no earlier page to send back, hence the
            // empty page string.
            string answer = TestSite.PostBack(url, "", new Dictionary<string, string> { { "__EVENTTARGET", "" }, { "__CALLBACKID", "__Page" }, { "__CALLBACKPARAM", "" } });
            // IndexOf gives -1 when there is no '|', and Substring(0) then returns the whole
            // answer.
            return answer.Substring(answer.IndexOf('|') + 1);
        }

        private static string Log()
        {
            return File.ReadAllText(Path.Combine(Temp, "httpLOG.log"));
        }

        [Fact]
        public void PublishSendsTheSiteToTheFtpServerAndLogsEachStep()
        {
            AddSite(801);

            string state = Publish(801, "1", FtpPass);

            // Success is "01" + Sep + message; a failed run gives "00" instead (see the password
            // test).
            Assert.Equal("01" + Sep + "Pubblicazione completata", state);
            string dir = Path.Combine(FtpDir, "s801");
            // On the server the site appears as site 0 (S0, data0.mdb, IDSito=0), whatever its
            // local id.
            foreach (string file in new[] { "Public/Default.aspx", "File/S0/Media/logo.txt", "File/S0/Media/foto.txt", "File/S0/Default.css", "db_path", "index.html", "data0.mdb", "Web.Config", "Bin/EvveTro.Net2.dll", "Bin/Jet.OleDb.dll" })
                Assert.True(File.Exists(Path.Combine(dir, file)), file);
            Assert.Contains("url=Public/Default.aspx?IDSito=0", File.ReadAllText(Path.Combine(dir, "index.html")));
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "data0.mdb")))
            {
                conn.Open();
                // SQLite returns count as a long, hence 3L.
                Assert.Equal(3L, new SqliteCommand("SELECT count(1) FROM tabWRK_Pagina WHERE IDSito=0", conn).ExecuteScalar());
            }
            string log = Log();
            Assert.Contains("MAKING /s801/File/S0/Media", log);
            Assert.Contains("UPLOAD starting for " + Path.Combine(TestSite.Web, "File", "S801", "Media", "logo.txt"), log);
            Assert.Contains("UPLOAD starting for Default.aspx", log);
            // The publication log (newest line first, after the start/stop marker) and the global log.
            string[] lines = log.TrimEnd('\n').Split('\n');
            string publication2 = Callback("/SymeZaControls/Program/Dialogs/Publication2.aspx?IDSite=801");
            Assert.StartsWith("0" + System.Web.HttpUtility.HtmlEncode(lines[lines.Length - 1]) + "<br>", publication2);
            Assert.Contains(System.Web.HttpUtility.HtmlEncode(lines[0]) + "<br>", publication2);
            string global = TestSite.Get("/SymeZaControls/Program/Dialogs/PubblWinLog.aspx?SiteName=Sito801");
            Assert.Contains("Sito801 - FTP Log", global);
            Assert.Contains(lines[lines.Length - 1] + "<br>", global);
            ManageDatabase db = TestSite.SiteDatabase();
            // A successful run leaves nothing in the site's queue and records the last publication
            // date.
            Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_FTP WHERE IDSito=801"));
            Assert.NotEqual("", Convert.ToString(db.ExecuteScalar("SELECT DataUltimaPubblicazione FROM tabWRK_Sito WHERE IDSito=801")));
            db.CloseConnection();
        }

        [Fact]
        public void PublicationDialogSavesTheFtpSettingsAndLoadsThemWithTheMode()
        {
            AddSite(809);
            string url = "/SymeZaControls/Program/Dialogs/Publication.aspx";
            // Posting a SERVER1 node id with the text fields saves the FTP settings on the site
            // row.
            TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnSelectedNodeClientID", "SERVER1" + Sep + "809" + Sep + "SITE" },
                { "txtUser", "utente809" }, { "txtPass", "segreta" }, { "txtHost", "ftp.example" }, { "txtPorta", "2200" }, { "txtTimeOut", "30" },
                { "txtPath", "/www" }, { "txtDBSourceOther", "/db" } });
            ManageDatabase db = TestSite.SiteDatabase();
            // Access-style `&` joins the columns; FTPpasv ends up 0 because the post has no
            // passive field.
            Assert.Equal("utente809|segreta|ftp.example|2200|30|/www|/db|0", db.ExecuteScalar("SELECT UserFTP & '|' & PswFTP & '|' & HostFTP & '|' & Porta & '|' & TimeOut & '|' & PercorsoFTP & '|' & PercorsoDB & '|' & FTPpasv FROM tabWRK_Sito WHERE IDSito=809"));
            // With a last publication date set, loading the site (SERVER3 below) selects the
            // "changes" mode, option 1.
            db.ExecuteNonQuery("UPDATE tabWRK_Sito SET DataUltimaPubblicazione='02/01/2020 10:00:00' WHERE IDSito=809");
            db.CloseConnection();

            string page = TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnSelectedNodeClientID", "SERVER3" + Sep + "809" + Sep + "SITE" } });

            Assert.Contains("id=\"txtHost\" type=\"text\" value=\"ftp.example\"", page);
            Assert.Contains("id=\"hdnPasswd\" type=\"hidden\" value=\"segreta\"", page);
            Assert.Contains("id=\"hdnDtUltimaPubblicazione\" type=\"hidden\" value=\"02/01/2020 10:00:00\"", page);
            Assert.Matches("<option selected=\"selected\" value=\"1\">\\s*Le modifiche", page);
        }

        [Fact]
        public void ChangesModeSendsOnlyWhatChangedSinceTheLastPublication()
        {
            AddSite(802);
            Assert.StartsWith("01", Publish(802, "1", FtpPass));
            // Waits more than a second so the changed file's write time is at least a second after
            // the first publication.
            Thread.Sleep(1100);
            string media = Path.Combine(TestSite.Web, "File", "S802", "Media");
            File.WriteAllText(Path.Combine(media, "foto.txt"), "foto cambiata");
            ManageDatabase db = TestSite.SiteDatabase();
            db.ExecuteNonQuery("UPDATE tabWRK_Pagina SET Contenuto='<p>Prodotti cambiati</p>' WHERE IDPagina=8021");
            db.CloseConnection();

            // Type "2" is changes mode; the check that logo.txt is absent relies on the log
            // holding only this run.
            Assert.StartsWith("01", Publish(802, "2", FtpPass));

            string log = Log();
            Assert.Contains("UPLOAD starting for " + Path.Combine(media, "foto.txt"), log);
            Assert.DoesNotContain("logo.txt", log);
            string dir = Path.Combine(FtpDir, "s802");
            Assert.Equal("foto cambiata", File.ReadAllText(Path.Combine(dir, "File", "S0", "Media", "foto.txt")));
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "data0.mdb")))
            {
                conn.Open();
                Assert.Equal("<p>Prodotti cambiati</p>", new SqliteCommand("SELECT Contenuto FROM tabWRK_Pagina WHERE IDPagina=8021", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void RefusedPasswordEndsWithTheLogErrorAndLeavesTheQueueForARetry()
        {
            AddSite(803);

            // A wrong password makes every upload fail.
            string state = Publish(803, "1", "sbagliata");

            Assert.Equal("00" + Sep + "Pubblicazione non riuscita: vedere il log", state);
            Assert.Contains("<font color=\"red\">", Log());
            Assert.Contains("Could not get the request stream.", Log());
            Assert.False(File.Exists(Path.Combine(FtpDir, "s803", "index.html")));
            ManageDatabase db = TestSite.SiteDatabase();
            // More than five uploads stay pending in the queue (Risultato=0), which is what allows
            // the resume below.
            Assert.True((int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_FTP WHERE IDSito=803 AND Comando='Upload' AND Risultato=0") > 5);
            db.CloseConnection();

            // The Publication dialog then proposes to resume, and the resume sends what is left.
            string url = "/SymeZaControls/Program/Dialogs/Publication.aspx";
            string page = TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnSelectedNodeClientID", "SERVER3" + Sep + "803" + Sep + "SITE" } });
            Assert.Matches("<option selected=\"selected\" value=\"2\">\\s*Riprendi", page);
            // Type "3" resumes the failed publication, and the same call completes with the right
            // password.
            Assert.Equal("01" + Sep + "Pubblicazione completata", Publish(803, "3", FtpPass));
            Assert.True(File.Exists(Path.Combine(FtpDir, "s803", "index.html")));
            Assert.True(File.Exists(Path.Combine(FtpDir, "s803", "File", "S0", "Media", "logo.txt")));
        }

        [Fact]
        public void PublishedFolderServedAsItsOwnSiteShowsThePages()
        {
            AddSite(804);
            Assert.StartsWith("01", Publish(804, "1", FtpPass));
            // The published folder is served on the site's port plus 101 by start.sh, in its own
            // process.
            int port = new Uri(TestSite.Url).Port + 101;
            string url = "http://127.0.0.1:" + port;
            Process site = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(TestSite.Root, "start.sh") + "\" " + port + " \"" + Path.Combine(FtpDir, "s804") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                HttpClient http = new HttpClient();
                string index = null;
                // Retries once a second, up to 60 times, until the new server answers.
                for (int i = 0; i < 60 && index == null; i++)
                {
                    try { index = http.GetStringAsync(url + "/index.html").Result; }
                    catch { Thread.Sleep(1000); }
                }
                Assert.Contains("url=Public/Default.aspx?IDSito=0", index);
                string home = http.GetStringAsync(url + "/Public/Default.aspx?IDSito=0").Result;
                Assert.Contains("<title>Sito804 | Home 804</title>", home);
                Assert.Contains("<p>Pagina Home del sito 804</p>", home);
                Assert.Contains("<p>Pagina Contatti del sito 804</p>", http.GetStringAsync(url + "/Public/Default.aspx?IDSito=0&IDPagina=8042").Result);
            }
            finally
            {
                // Kills by process id, then waits up to ten seconds for the process to end.
                Process.Start("kill", site.Id.ToString()).WaitForExit();
                site.WaitForExit(10000);
            }
        }

        /// <summary>The site that an import made: its id is the one after the highest.</summary>
        private static void DeleteSite(ManageDatabase db, int id)
        {
            // Removes the pages, site and CSS rows and the site's File folder; CSS property rows
            // are left to the caller, which deletes them first.
            foreach (string table in new[] { "tabWRK_Pagina", "tabWRK_Sito", "tabWRK_CSS" })
                db.ExecuteNonQuery("DELETE FROM " + table + " WHERE IDSito=?", id);
            if (Directory.Exists(Path.Combine(TestSite.Web, "File", "S" + id)))
                Directory.Delete(Path.Combine(TestSite.Web, "File", "S" + id), true);
        }

        private static void CopyFolder(string from, string to)
        {
            // Clears the target, re-creates every subfolder by swapping the source prefix in its
            // path, then copies each file the same way.
            if (Directory.Exists(to))
                Directory.Delete(to, true);
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to));
        }

        [Fact]
        public void ExportThenImportGivesASecondSiteWithTheSamePagesAndStylesUnderNewIds()
        {
            AddSite(805);
            string url = "/SymeZaControls/Program/Dialogs/Export.aspx";
            // hdnIDSito picks the site and hndOkClicked=1 runs the export into export/Sito<id>.
            string page = TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnIDSito", "805" }, { "hndOkClicked", "1" } });
            string export = Path.Combine(TestSite.Web, "export", "Sito805");
            Assert.Contains("<script>alert('Sito esportato in ", page);
            Assert.True(File.Exists(Path.Combine(export, "data0.mdb")));
            Assert.True(File.Exists(Path.Combine(export, "Bin", "Jet.OleDb.dll")));
            CopyFolder(export, Path.Combine(TestSite.Web, "import", "Sito805"));

            url = "/SymeZaControls/Program/Dialogs/Import.aspx";
            // The import is given the folder name; since Sito805 already exists, the new site is
            // named Sito805_1.
            page = TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnIDSito", "Sito805" }, { "HiddenNomeSitoValue", "Sito805" }, { "hndOkClicked", "1" } });

            Assert.Equal("Sito importato: Sito805_1", Regex.Match(page, "alert\\(\"([^\"]*)\"\\)").Groups[1].Value);
            ManageDatabase db = TestSite.SiteDatabase();
            int id = (int)db.ExecuteScalar("SELECT IDSito FROM tabWRK_Sito WHERE Nome='Sito805_1'");
            try
            {
                Assert.NotEqual(805, id);
                // Self-join counting pages with the same id, title and content: page ids are kept,
                // and only the site and CSS ids are new.
                Assert.Equal(3, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Pagina p, tabWRK_Pagina o WHERE p.IDSito=?" +
                    " AND o.IDSito=805 AND p.IDPagina=o.IDPagina AND p.TitoloPagina=o.TitoloPagina AND p.Contenuto=o.Contenuto", id));
                int css = (int)db.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=? AND TitoloCSS='Stile805'", id);
                Assert.NotEqual(805, css);
                // The imported site's style link points at the new CSS id, not at 805.
                Assert.Equal(css, (int)db.ExecuteScalar("SELECT StileCSSLink FROM tabWRK_Sito WHERE IDSito=?", id));
                Assert.Equal("#ff0000", db.ExecuteScalar("SELECT Valore FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=? AND IDProprietaCSS=18", css));
                Assert.True(File.Exists(Path.Combine(TestSite.Web, "File", "S" + id, "Media", "logo.txt")));
            }
            finally
            {
                // Must run before DeleteSite; once the tabWRK_CSS rows are gone, the subquery
                // would find nothing.
                db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS IN (SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=?)", id);
                DeleteSite(db, id);
                db.CloseConnection();
            }
        }

        [Fact]
        public void ImportOfAFolderThatIsNoExportIsRefused()
        {
            string folder = Path.Combine(TestSite.Web, "import", "NonEsportato890");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "leggimi.txt"), "non è un sito esportato");
            string url = "/SymeZaControls/Program/Dialogs/Import.aspx";

            string page = TestSite.PostBack(url, TestSite.Get(url), new Dictionary<string, string> { { "hdnIDSito", "NonEsportato890" }, { "HiddenNomeSitoValue", "NonEsportato890" }, { "hndOkClicked", "1" } });

            // A folder without the exported files fails with code 6 and adds no site.
            Assert.Contains("alert(\"Importazione non riuscita, codice 6\")", page);
            ManageDatabase db = TestSite.SiteDatabase();
            Assert.Equal(0, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_Sito WHERE Nome LIKE 'NonEsportato890%'"));
            db.CloseConnection();
        }

        [Fact]
        public void QueueOfAPublicationReplacesTheSiteOldQueueAndHoldsEachOperation()
        {
            AddSite(806);
            string url = "/Page/Script/WindowFTP.aspx?idSite=806";
            Dictionary<string, string> fields = Fields(806, "1", FtpPass);
            fields["hdnStartStop"] = "2";
            // A database path "/dati" puts data0.mdb under s806/dati and writes "dati", without
            // slashes, to db_path.
            fields["hdntxtDBSourceOther"] = "/dati";
            TestSite.PostBack(url, TestSite.Get(url), fields);
            ManageDatabase db = TestSite.SiteDatabase();
            int rows = (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_FTP WHERE IDSito=806");

            // Queuing a second time yields the same row count, so the new queue replaces the
            // site's old one instead of adding to it.
            TestSite.PostBack(url, TestSite.Get(url), fields);

            Assert.Equal(rows, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_FTP WHERE IDSito=806"));
            // Each expected command and path pair is queued exactly once and is still pending.
            foreach (string operation in new[] { "Delete s806/db_path", "Delete s806/Web.Config", "Create s806/File/S0/Media", "Upload s806/File/S0/Media/logo.txt",
                "Upload s806/dati/data0.mdb", "Upload s806/db_path", "Upload s806/index.html", "Create s806/Bin", "Upload s806/Bin/Jet.OleDb.dll" })
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabWRK_FTP WHERE IDSito=806 AND Risultato=0 AND Comando & ' ' & pathFTP=?", operation));
            Assert.Equal("dati", File.ReadAllText(Path.Combine(Temp, "db_path")));
            // The queue was never started, so it is removed by hand.
            db.ExecuteNonQuery("DELETE FROM tabWRK_FTP WHERE IDSito=806");
            db.CloseConnection();
        }

        [Fact]
        public void ImportGivesTheNextIdsAndKeepsTheApplicationFolderInTheSitePath()
        {
            AddSite(807);
            ManageImportExport ie = new ManageImportExport(TestSite.Web, "");
            // Export returns 0 when it succeeds.
            Assert.Equal(0, ie.Export("807", ""));
            CopyFolder(Path.Combine(TestSite.Web, "export", "Sito807"), Path.Combine(TestSite.Web, "import", "Sito807"));
            ManageDatabase db = TestSite.SiteDatabase();
            // Next ids, worked out before the import: one past the current highest site and CSS
            // ids.
            int site = (int)db.ExecuteScalar("SELECT max(IDSito) FROM tabWRK_Sito") + 1;
            int css = (int)db.ExecuteScalar("SELECT max(IDCSS) FROM tabWRK_CSS") + 1;

            // This subpath ends up in the site's local path as "/editor/File/S<id>/".
            ie.subpathBase = "editor/";
            string result = ie.Import("Sito807");

            try
            {
                // The result is "0", the new name, and a code-1 character after each.
                Assert.Equal("0" + (char)1 + "Sito807_1" + (char)1, result);
                Assert.Equal("/editor/File/S" + site + "/", db.ExecuteScalar("SELECT PercorsoLocale FROM tabWRK_Sito WHERE IDSito=?", site));
                Assert.Equal(css, (int)db.ExecuteScalar("SELECT IDCSS FROM tabWRK_CSS WHERE IDSito=?", site));
                Assert.Equal(css, (int)db.ExecuteScalar("SELECT StileCSSLink FROM tabWRK_Sito WHERE IDSito=?", site));
                Assert.Equal(1, (int)db.ExecuteScalar("SELECT count(1) FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=?", css));
            }
            finally
            {
                db.ExecuteNonQuery("DELETE FROM tabJOI_ProprietaCSS_CSS WHERE IDCSS=?", css);
                DeleteSite(db, site);
                db.CloseConnection();
            }
        }

        [Fact]
        public void PublishedFileListSendsInChangesModeAnOldFileThatWasNeverPublished()
        {
            AddSite(808);
            Assert.StartsWith("01", Publish(808, "1", FtpPass));
            // The published-file list holds lowercase relative paths with backslashes.
            string list = File.ReadAllText(Path.Combine(TestSite.Web, "File", "S808", "pblFiles.pl"));
            Assert.Contains("media\\logo.txt", list);
            string nuovo = Path.Combine(TestSite.Web, "File", "S808", "Media", "nuovo.txt");
            File.WriteAllText(nuovo, "nuovo");
            // The old write time means the date alone would not select this file; it is sent
            // because it is missing from the list.
            File.SetLastWriteTime(nuovo, new DateTime(2001, 1, 1));

            Assert.StartsWith("01", Publish(808, "2", FtpPass));

            Assert.Contains("UPLOAD starting for " + nuovo, Log());
            Assert.DoesNotContain("logo.txt", Log());
            Assert.Contains("media\\nuovo.txt", File.ReadAllText(Path.Combine(TestSite.Web, "File", "S808", "pblFiles.pl")));
        }

        /// <summary>
        /// A client for a path under the FTP root, with the same settings as AddSite.
        /// </summary>
        private static ManageFTP Ftp(string path)
        {
            ManageFTP ftp = new ManageFTP();
            ftp.pathBase = Temp;
            ftp.createFtpRequest("127.0.0.1", path, FtpUser, FtpPass, FtpPort, 10000, "1");
            return ftp;
        }

        [Fact]
        public void FtpClientReadsNamesAndDatesAndReportsWhatFails()
        {
            AddSite(810);
            string local = Path.Combine(Temp, "nota810.txt");
            File.WriteAllText(local, "nota");
            ManageFTP ftp = Ftp("s810/nota810.txt");
            Assert.True(ftp.UploadFile(local, false), ftp.ErrorStatusDescription);

            // ListDirectory returns names with the requested folder in front.
            Assert.Equal(new[] { "s810/nota810.txt" }, Ftp("s810").ListDirectory(false));
            DateTime sent = File.GetLastWriteTimeUtc(Path.Combine(FtpDir, "s810", "nota810.txt"));
            // The server's date is compared at whole seconds: the tick remainder is dropped, so
            // 5.73 s becomes 5 s.
            Assert.Equal(sent.AddTicks(-(sent.Ticks % TimeSpan.TicksPerSecond)), Ftp("s810/nota810.txt").GetDateTimestamp());

            // A local file that isn't there ends in a message.
            ftp = Ftp("s810/manca.txt");
            // A missing local file makes UploadFile return false, with a message naming that path.
            Assert.False(ftp.UploadFile(Path.Combine(Temp, "manca810.txt"), false));
            Assert.Equal("It's not possible to read " + Path.Combine(Temp, "manca810.txt"), ftp.ErrorStatusDescription);
            File.Delete(local);
        }
    }
}
