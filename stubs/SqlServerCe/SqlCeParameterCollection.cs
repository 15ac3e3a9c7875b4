// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the named values of a command.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : List<KeyValuePair<string, object>>
    {
        public void AddWithValue(string parameterName, object value)
        {
            Add(new KeyValuePair<string, object>(parameterName, value));
        }
    }
}
