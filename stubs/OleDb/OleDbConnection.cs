// Stand-in for the Jet OLE DB provider (System.Data.OleDb): a Jet connection string names an SQLite file.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Keeps a Jet connection string and, on Open, creates a SqliteConnection on the file its Data
    /// Source names, which must already exist; Close disposes it. Unlike OleDb, BeginTransaction
    /// throws NotSupportedException.
    /// </summary>
    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = string.Empty;
        internal SqliteConnection Inner;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource
        {
            get
            {
                // "Data Source=" is read; the provider and "Jet OLEDB:Database Password" are accepted and not used.
                foreach (string part in connectionString.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return part.Substring(eq + 1).Trim().Replace('\\', '/').Replace("//", "/");
                }
                return string.Empty;
            }
        }

        public override string ServerVersion { get { return "04.00.0000"; } }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        public override void Open()
        {
            if (Inner == null)
                Inner = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True;Default Timeout=30");
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(string.Empty, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
