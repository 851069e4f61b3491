using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SymeZa.Tests
{
    /// <summary>The site's folders, a fresh editor database made from the schema, and the running site.</summary>
    internal static class TestSite
    {
        public static readonly string Root = FindRoot();
        public static readonly string Web = Path.Combine(Root, "web");

        /// <summary>URL of the site started by test.sh.</summary>
        public static string Url
        {
            get { return Environment.GetEnvironmentVariable("SYMEZA_URL") ?? "http://127.0.0.1:8080"; }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "web", "web.config")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>A new application folder with App_Data\data.mdb made from the schema.</summary>
        public static string NewApplication()
        {
            string app = Path.Combine(Path.GetTempPath(), "symeza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(app, "App_Data"));
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(app, "App_Data", "data.mdb")))
            {
                conn.Open();
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(Web, "App_Data", "schema.sql")), conn))
                    cmd.ExecuteNonQuery();
            }
            return app;
        }

        /// <summary>An open ManageDatabase on a new application's editor database, as the pages open it.</summary>
        public static ManageDatabase OpenDatabase(out string app)
        {
            app = NewApplication();
            ManageApplication objApplication = new ManageApplication("");
            objApplication.ApplicationPath = app;
            ManageDatabase objDatabase = new ManageDatabase();
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
            return objDatabase;
        }
    

        /// <summary>SQL run on an open ManageDatabase with its values as positional parameters (?).</summary>
        public static object ExecuteScalar(this ManageDatabase db, string sql, params object[] values)
        {
            return Command(db, sql, values).ExecuteScalar();
        }

        public static void ExecuteNonQuery(this ManageDatabase db, string sql, params object[] values)
        {
            Command(db, sql, values).ExecuteNonQuery();
        }

        private static System.Data.OleDb.OleDbCommand Command(ManageDatabase db, string sql, object[] values)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, db.GetCurrentConnection);
            foreach (object value in values)
                cmd.Parameters.AddWithValue("?", value);
            return cmd;
        }

        /// <summary>An open ManageDatabase on the running site's editor database.</summary>
        public static ManageDatabase SiteDatabase()
        {
            ManageApplication objApplication = new ManageApplication("");
            objApplication.ApplicationPath = Web;
            ManageDatabase objDatabase = new ManageDatabase();
            objDatabase.ConnectionString = objApplication.ConnectionString;
            objDatabase.OpenConnection();
            return objDatabase;
        }

        private static readonly HttpClient http = new HttpClient();

        /// <summary>GET of a page of the running site.</summary>
        public static string Get(string path)
        {
            HttpResponseMessage response = http.GetAsync(Url + path).Result;
            string page = response.Content.ReadAsStringAsync().Result;
            // A failure shows the site's error page.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + " " + path + "\n" + page);
            return page;
        }

        /// <summary>Posts a page back as its form would: its hidden fields, then the given ones.</summary>
        public static string PostBack(string path, string page, Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (KeyValuePair<string, string> field in fields)
                form[field.Key] = field.Value;
            HttpResponseMessage response = http.PostAsync(Url + path, new FormUrlEncodedContent(form)).Result;
            return response.Content.ReadAsStringAsync().Result;
        }
    

        /// <summary>
        /// The running site's database may be older than a block of schema.sql (the block that starts
        /// with the given comment line): each of the block's rows replaces the row with its id.
        /// </summary>
        public static void LoadSchemaBlock(string heading)
        {
            string schema = File.ReadAllText(Path.Combine(Web, "App_Data", "schema.sql"));
            string block = schema.Substring(schema.IndexOf(heading));
            // Other test classes write the same database: wait for its lock.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Web, "App_Data", "data.mdb") + ";Default Timeout=60"))
            {
                conn.Open();
                SqliteTransaction transaction = conn.BeginTransaction();
                foreach (string line in block.Substring(0, (block + "\n\n").IndexOf("\n\n")).Split('\n'))
                {
                    Match m = Regex.Match(line, @"^INSERT INTO (\w+) \((\w+),[^)]*\) VALUES \(([^,]+),");
                    if (m.Success)
                    {
                        using (SqliteCommand cmd = new SqliteCommand("DELETE FROM " + m.Groups[1] + " WHERE " + m.Groups[2] + "=?", conn))
                        {
                            cmd.Parameters.Add(new SqliteParameter { Value = m.Groups[3].Value });
                            cmd.ExecuteNonQuery();
                        }
                        using (SqliteCommand cmd = new SqliteCommand(line, conn))
                            cmd.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>The decoded value of an attribute in a tag's attributes, or null.</summary>
        public static string Attr(string attributes, string name)
        {
            Match m = Regex.Match(attributes, "(?:^|\\s)" + name + "=\"([^\"]*)\"");
            return m.Success ? System.Net.WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    

        /// <summary>GET of a page written for the request into the site root (with the query given), then removed.</summary>
        public static string GetPage(string markup, string query = "")
        {
            string name = "test-" + Guid.NewGuid().ToString("N") + ".aspx";
            string path = Path.Combine(Web, name);
            File.WriteAllText(path, markup);
            try
            {
                return Get("/" + name + query);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
