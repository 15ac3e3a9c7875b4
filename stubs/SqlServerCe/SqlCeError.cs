// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): one failure of an error.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeError
    {
        public SqlCeError(string message, int nativeError, int hResult, string source)
        {
            Message = message;
            NativeError = nativeError;
            HResult = hResult;
            Source = source;
        }

        public string Message { get; private set; }

        public int NativeError { get; private set; }

        public int HResult { get; private set; }

        public string Source { get; private set; }
    }
}
