// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe), which cannot be had here:
// the project database of the FDH-1 Manager as an SQLite file (Mono.Data.Sqlite). A connection
// string's "Data Source" names the file; "File Mode=Exclusive" lets one connection of the process
// hold it at a time (a second open fails with native error 25035); password and encryption are
// not kept. Unique identifiers are kept as their text, as the product's SQL compares them with
// text. The SQL the product gives is SQL Server Compact's; SqlCeCommand turns its few
// Compact-only words into SQLite's.
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        internal const int FileShareViolation = 25035;

        private static readonly HashSet<string> ExclusiveFiles = new HashSet<string>();
        private readonly string _file;
        private readonly bool _exclusive;
        private SqliteConnection _connection;

        public SqlCeConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length != 2)
                    continue;
                string key = pair[0].Trim();
                if (string.Equals(key, "Data Source", StringComparison.OrdinalIgnoreCase))
                    _file = pair[1].Trim();
                else if (string.Equals(key, "File Mode", StringComparison.OrdinalIgnoreCase))
                    _exclusive = string.Equals(pair[1].Trim(), "Exclusive", StringComparison.OrdinalIgnoreCase);
            }
        }

        internal string File { get { return _file; } }

        internal SqliteConnection Connection { get { return _connection; } }

        public ConnectionState State { get { return _connection == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public void Open()
        {
            if (!IO.File.Exists(_file))
                throw new SqlCeException("The database file cannot be found: " + _file, 25046);
            string key = IO.Path.GetFullPath(_file);
            if (_exclusive)
            {
                lock (ExclusiveFiles)
                {
                    if (!ExclusiveFiles.Add(key))
                        throw new SqlCeException("There is a file sharing violation. A different process might be using the file: " + _file, FileShareViolation);
                }
            }
            _connection = new SqliteConnection("Data Source=" + _file + ";Version=3;BinaryGUID=False");
            _connection.Open();
            using (SqliteCommand command = new SqliteCommand("PRAGMA foreign_keys = ON", _connection))
                command.ExecuteNonQuery();
        }

        public void Close()
        {
            if (_connection == null)
                return;
            _connection.Close();
            _connection.Dispose();
            _connection = null;
            if (_exclusive)
            {
                lock (ExclusiveFiles)
                    ExclusiveFiles.Remove(IO.Path.GetFullPath(_file));
            }
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
