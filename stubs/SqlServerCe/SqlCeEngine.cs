// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the engine creates the
// database file (an empty SQLite file) of a connection string.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string file = new SqlCeConnection(_connectionString).File;
            if (IO.File.Exists(file))
                throw new SqlCeException("The database file already exists: " + file, 25114);
            Mono.Data.Sqlite.SqliteConnection.CreateFile(file);
        }

        public void Dispose()
        {
        }
    }
}
