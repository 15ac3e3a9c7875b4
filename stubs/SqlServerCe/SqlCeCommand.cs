// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): a command on the SQLite file.
// SQL Server Compact's "int IDENTITY" column (an automatic key) is SQLite's INTEGER key and
// @@IDENTITY is the last key inserted.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection _connection;
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
        }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get { return _parameters; } }

        private SqliteCommand Create()
        {
            if (_connection.Connection == null)
                throw new InvalidOperationException("The connection is not open.");
            string text = Regex.Replace(CommandText, @"\bint\s+IDENTITY\b", "INTEGER", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            SqliteCommand command = new SqliteCommand(text, _connection.Connection);
            foreach (var parameter in _parameters)
                command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            return command;
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, (int)ex.ErrorCode, ex);
            }
        }

        public int ExecuteNonQuery()
        {
            return Run(delegate { using (SqliteCommand command = Create()) return command.ExecuteNonQuery(); });
        }

        public object ExecuteScalar()
        {
            return Run(delegate { using (SqliteCommand command = Create()) return command.ExecuteScalar(); });
        }

        public SqlCeDataReader ExecuteReader()
        {
            return Run(delegate { return new SqlCeDataReader(Create().ExecuteReader(CommandBehavior.Default)); });
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // The options are ignored in this stub, so every result set is read forward and cannot
            // be updated, unlike SQL Server Compact, which makes it updatable or scrollable when
            // the options ask for it.
            return Run(delegate { return new SqlCeResultSet(Create().ExecuteReader(CommandBehavior.Default)); });
        }

        /// <summary>
        /// Does nothing in this stub, unlike SQL Server Compact, which releases the command's
        /// resources here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
