// Stand-in for the Jet OLE DB provider (System.Data.OleDb): runs the Jet SQL on SQLite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Runs its Jet SQL by rewriting it with JetSql.Translate and executing it as a SqliteCommand
    /// on the connection's Inner SQLite connection, with parameters bound by position after
    /// JetSql.ToStored. Unlike the OleDb provider, Cancel and Prepare do nothing, and new
    /// parameters are SqliteParameters rather than OleDbParameters.
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        /// <summary>
        /// CommandTimeout and CommandType start at 0 here, and 0 names no CommandType member, where
        /// OleDb starts them at 30 and Text; neither value ever reaches SQLite.
        /// </summary>
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        /// <summary>
        /// A transaction set here is kept but never given to the SqliteCommand, unlike OleDb, which
        /// runs the command inside it.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }

        private SqliteCommand CreateSqlite()
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            SqliteCommand cmd = new SqliteCommand(JetSql.Translate(CommandText), connection.Inner);
            // Jet binds parameters by position: names are not used.
            foreach (DbParameter p in parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = JetSql.ToStored(p.Value) });
            return cmd;
        }

        public new OleDbDataReader ExecuteReader()
        {
            return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return (OleDbDataReader)ExecuteDbDataReader(behavior);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(CreateSqlite().ExecuteReader(behavior));
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqlite())
                return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateSqlite())
            {
                object value = cmd.ExecuteScalar();
                return value == null ? null : JetSql.ToJet(value);
            }
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly Collections.Generic.List<DbParameter> items = new Collections.Generic.List<DbParameter>();

        public DbParameter AddWithValue(string parameterName, object value)
        {
            DbParameter p = new SqliteParameter { ParameterName = parameterName, Value = value };
            items.Add(p);
            return p;
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((Collections.ICollection)items).CopyTo(array, index); }
        public override Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
    }
}
