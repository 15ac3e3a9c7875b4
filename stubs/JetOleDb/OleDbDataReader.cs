// Stand-in for the Jet OLE DB provider (System.Data.OleDb): the rows of a query on the SQLite
// snapshot file, read forward.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public bool HasRows { get { return _reader.HasRows; } }

        public bool Read() { return _reader.Read(); }

        /// <summary>
        /// Copies bytes of a binary column; with no buffer it gives the column's length.
        /// </summary>
        public long GetBytes(int ordinal, long dataIndex, byte[] buffer, int bufferIndex, int length)
        {
            byte[] value = _reader.IsDBNull(ordinal) ? new byte[0] : (byte[])_reader.GetValue(ordinal);
            if (buffer == null)
                return value.Length;
            int count = (int)Math.Max(0, Math.Min(length, value.Length - dataIndex));
            Array.Copy(value, dataIndex, buffer, bufferIndex, count);
            return count;
        }

        public void Close() { _reader.Close(); }

        public void Dispose() { Close(); }
    }
}
