// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): its error, with the native
// error numbers of the failures (SQLite's own errors carry their SQLite result code).
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeException : Exception
    {
        private readonly SqlCeErrorCollection _errors = new SqlCeErrorCollection();

        public SqlCeException(string message, int nativeError)
            : this(message, nativeError, null)
        {
        }

        public SqlCeException(string message, int nativeError, Exception inner)
            : base(message, inner)
        {
            _errors.Add(new SqlCeError(message, nativeError, HResult, "SQL Server Compact stand-in"));
        }

        public int NativeError { get { return _errors[0].NativeError; } }

        public SqlCeErrorCollection Errors { get { return _errors; } }
    }
}
