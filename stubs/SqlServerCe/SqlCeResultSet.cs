// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): a result set, read forward
// (the product opens it with ResultSetOptions.None: not updatable, not scrollable).
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeResultSet : SqlCeDataReader
    {
        internal SqlCeResultSet(SqliteDataReader reader)
            : base(reader)
        {
        }
    }
}
