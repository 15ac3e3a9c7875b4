// Stand-in for the Jet OLE DB provider (System.Data.OleDb): a command on the SQLite snapshot file.
// As Jet does, parameters are bound by position: the n-th placeholder ("?" or "@Name") in the SQL
// text takes the n-th parameter added, whatever its name.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbConnection _connection;
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get { return _parameters; } }

        private SqliteCommand Create()
        {
            if (_connection.Connection == null)
                throw new InvalidOperationException("The connection is not open.");
            int position = 0;
            string text = Regex.Replace(CommandText, @"'[^']*'|\?|@\w+",
                m => m.Value.StartsWith("'") ? m.Value : "@p" + position++);
            SqliteCommand command = new SqliteCommand(text, _connection.Connection);
            for (int i = 0; i < position && i < _parameters.Count; i++)
                command.Parameters.AddWithValue("@p" + i, _parameters[i].Value ?? DBNull.Value);
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Create().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Create())
                return command.ExecuteNonQuery();
        }

        public void Dispose()
        {
        }
    }
}
