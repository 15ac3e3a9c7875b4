// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the rows of a query, read
// forward. The values are read by column position as the product's readers do.
using System.Data.SqlTypes;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public bool Read() { return _reader.Read(); }

        public int FieldCount { get { return _reader.FieldCount; } }

        public object this[int ordinal] { get { return _reader.GetValue(ordinal); } }

        public object this[string name] { get { return _reader[name]; } }

        public object GetValue(int ordinal) { return _reader.GetValue(ordinal); }

        public bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }

        /// <summary>
        /// Converts any column value in this stub (SQLite gives integers as Int64), unlike SQL
        /// Server Compact, whose GetInt32 does no conversion and throws on another type.
        /// </summary>
        public int GetInt32(int ordinal) { return Convert.ToInt32(_reader.GetValue(ordinal)); }

        public long GetInt64(int ordinal) { return Convert.ToInt64(_reader.GetValue(ordinal)); }

        public string GetString(int ordinal) { return Convert.ToString(_reader.GetValue(ordinal)); }

        public SqlString GetSqlString(int ordinal) { return _reader.IsDBNull(ordinal) ? SqlString.Null : new SqlString(GetString(ordinal)); }

        public Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }

        public DateTime GetDateTime(int ordinal) { return _reader.GetDateTime(ordinal); }

        public void Close() { _reader.Close(); }

        public void Dispose() { _reader.Dispose(); }
    }
}
