// Stand-in for Microsoft's SQL Server CE data provider (System.Data.SqlServerCe),
// which is not available here: the work is handed to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>A connection to a database file named by "Data Source=..." (a SQLite file here).</summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SqliteConnection inner;
        internal readonly List<SqlCeDataReader> OpenReaders = new List<SqlCeDataReader>();

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                if (State != ConnectionState.Closed)
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                connectionString = value ?? string.Empty;
            }
        }

        /// <summary>The Data Source as written in the connection string.</summary>
        public override string DataSource
        {
            get
            {
                var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
                object v;
                if (b.TryGetValue("Data Source", out v) || b.TryGetValue("DataSource", out v)) return Convert.ToString(v).Trim();
                return string.Empty;
            }
        }

        /// <summary>The Data Source as a path of this machine: the code writes Windows paths with '\'
        /// and SQLite, being native code, does not see MONO_IOMAP.</summary>
        internal string FilePath => DataSource.Replace('\\', '/');

        public override string Database => DataSource;
        public override string ServerVersion => "SQLite " + (inner?.ServerVersion ?? string.Empty);
        public override ConnectionState State => inner?.State ?? ConnectionState.Closed;

        internal SqliteConnection Inner
        {
            get
            {
                if (State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is not open.");
                return inner;
            }
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string path = FilePath;
            // Like SQL Server CE, do not make an empty database where none is.
            if (path.Length == 0 || !File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + DataSource + " ]", 14);
            var conn = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
            try
            {
                conn.Open();
            }
            catch (SqliteException e)
            {
                conn.Dispose();
                throw SqlCeException.From(e);
            }
            inner = conn;
        }

        public override void Close()
        {
            foreach (var r in OpenReaders.ToArray()) r.Close();
            OpenReaders.Clear();
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);
        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
            => throw new NotSupportedException("Transactions are not provided by this stand-in.");
        public override void ChangeDatabase(string databaseName)
            => throw new NotSupportedException("ChangeDatabase is not provided by this stand-in.");
    }
}
