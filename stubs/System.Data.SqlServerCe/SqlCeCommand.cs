// Stand-in for Microsoft's SQL Server CE data provider (System.Data.SqlServerCe),
// which is not available here: the work is handed to SQLite through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>An SQL statement run on a SqlCeConnection. Each execution runs a fresh
    /// SqliteCommand, so CommandText can be changed while an earlier reader is still open.</summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection connection;
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get => connection;
            set => connection = value;
        }
        protected override DbConnection DbConnection
        {
            get => connection;
            set => connection = (SqlCeConnection)value;
        }

        public new SqlCeParameterCollection Parameters => parameters;
        protected override DbParameterCollection DbParameterCollection => parameters;

        /// <summary>
        /// The transaction always reads as null here, and setting a non-null one throws. SQL Server
        /// CE commands accept a SqlCeTransaction instead.
        /// </summary>
        protected override DbTransaction DbTransaction
        {
            get => null;
            set { if (value != null) throw new NotSupportedException("Transactions are not provided by this stand-in."); }
        }

        private SqliteCommand MakeInner()
        {
            if (connection == null) throw new InvalidOperationException("The command has no connection.");
            var cmd = new SqliteCommand(CommandText ?? string.Empty, connection.Inner);
            foreach (SqlCeParameter p in parameters)
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            return cmd;
        }

        public new SqlCeDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var cmd = MakeInner();
            try
            {
                return new SqlCeDataReader(cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), cmd, connection,
                    (behavior & CommandBehavior.CloseConnection) != 0);
            }
            catch (SqliteException e)
            {
                cmd.Dispose();
                throw SqlCeException.From(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        public override int ExecuteNonQuery()
        {
            using (var cmd = MakeInner())
            {
                try { return cmd.ExecuteNonQuery(); }
                catch (SqliteException e) { throw SqlCeException.From(e); }
            }
        }

        /// <summary>First column of the first row (integers as Int32), or null when there is no row.</summary>
        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        /// <summary>
        /// Prepare does nothing in this stub, unlike SQL Server CE, which prepares the command
        /// before it runs.
        /// </summary>
        public override void Prepare() { }
        public override void Cancel() { }
        public new SqlCeParameter CreateParameter() => new SqlCeParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();
    }
}
