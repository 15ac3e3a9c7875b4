// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the failures of an error.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeErrorCollection : List<SqlCeError>
    {
    }
}
