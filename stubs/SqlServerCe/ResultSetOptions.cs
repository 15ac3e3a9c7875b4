// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): how a result set is opened.
namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0
    }
}
