// Stand-in for Microsoft's SQL Server CE data provider (System.Data.SqlServerCe),
// which is not available here: the work is handed to SQLite through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>The error the provider raises; NativeError carries SQLite's result code
    /// (SQLITE_CANTOPEN = 14 when the database file is missing).</summary>
    public sealed class SqlCeException : DbException
    {
        public int NativeError { get; }

        internal SqlCeException(string message, int nativeError, Exception inner = null)
            : base(message, inner)
        {
            NativeError = nativeError;
        }

        internal static SqlCeException From(SqliteException e)
        {
            // Mono's messages read "SQLite error\n<detail>": keep the detail.
            string msg = e.Message ?? string.Empty;
            int nl = msg.IndexOf('\n');
            if (nl >= 0 && nl < msg.Length - 1) msg = msg.Substring(nl + 1);
            return new SqlCeException(msg, (int)e.ErrorCode, e);
        }
    }
}
