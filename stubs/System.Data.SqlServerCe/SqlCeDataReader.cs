// Stand-in for Microsoft's SQL Server CE data provider (System.Data.SqlServerCe),
// which is not available here: the work is handed to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>Forward-only rows of a SqlCeCommand. SQLite gives integers as Int64; as SQL Server CE
    /// does, they come back as Int32 (type and value), except in columns declared bigint.</summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;
        private readonly SqlCeConnection connection;
        private readonly bool closeConnection;
        private bool closed;

        internal SqlCeDataReader(SqliteDataReader inner, SqliteCommand command, SqlCeConnection connection, bool closeConnection)
        {
            this.inner = inner;
            this.command = command;
            this.connection = connection;
            this.closeConnection = closeConnection;
            connection.OpenReaders.Add(this);
        }

        private bool IsBigInt(int i) =>
            (inner.GetDataTypeName(i) ?? string.Empty).IndexOf("bigint", StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// A long outside the Int32 range stays Int64 here even in a column that GetFieldType
        /// reports as int. SQL Server CE's int columns cannot hold such a value.
        /// </summary>
        private object Map(int i, object v) =>
            v is long l && l >= int.MinValue && l <= int.MaxValue && !IsBigInt(i) ? (object)(int)l : v;

        public override bool Read()
        {
            try { return inner.Read(); }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            connection.OpenReaders.Remove(this);
            inner.Close();
            command.Dispose();
            if (closeConnection) connection.Close();
        }

        public override Type GetFieldType(int ordinal)
        {
            Type t = inner.GetFieldType(ordinal);
            return t == typeof(long) && !IsBigInt(ordinal) ? typeof(int) : t;
        }

        public override object GetValue(int ordinal) => Map(ordinal, inner.GetValue(ordinal));

        public override int GetValues(object[] values)
        {
            int n = inner.GetValues(values);
            for (int i = 0; i < n; i++) values[i] = Map(i, values[i]);
            return n;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable t = inner.GetSchemaTable();
            if (t == null || !t.Columns.Contains("DataType")) return t;
            t.Columns["DataType"].ReadOnly = false;
            for (int i = 0; i < t.Rows.Count && i < FieldCount; i++) t.Rows[i]["DataType"] = GetFieldType(i);
            return t;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int GetInt32(int ordinal) => (int)GetValue(ordinal);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        /// <summary>
        /// These getters read SQLite's own value without the Int32 mapping, unlike the numeric
        /// getters above.
        /// </summary>
        public override bool GetBoolean(int ordinal) => inner.GetBoolean(ordinal);
        public override char GetChar(int ordinal) => inner.GetChar(ordinal);
        public override DateTime GetDateTime(int ordinal) => inner.GetDateTime(ordinal);
        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) =>
            inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) =>
            inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => closed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override int Depth => 0;
        public override bool NextResult()
        {
            try { return inner.NextResult(); }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    }
}
