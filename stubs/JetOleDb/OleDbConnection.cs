// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0), which Mono
// does not implement: a connection to the snapshot database, kept as an SQLite file
// (Mono.Data.Sqlite) under the name the connection string's "Data Source" gives. As with Jet, the
// file must exist (the product writes it from its template first); opening a missing one fails.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private readonly string _file;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && string.Equals(pair[0].Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                    _file = pair[1].Trim().Trim('\'', '"');
            }
        }

        internal SqliteConnection Connection { get; private set; }

        public void Open()
        {
            if (_file == null || !File.Exists(_file))
                throw new FileNotFoundException("Could not find file '" + _file + "'.", _file);
            SqliteConnection connection = new SqliteConnection("Data Source=" + _file + ";FailIfMissing=True");
            connection.Open();
            Connection = connection;
        }

        public void Close()
        {
            if (Connection != null)
                Connection.Dispose();
            Connection = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
