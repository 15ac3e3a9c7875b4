// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.ExceptionMode): what a rendering
// error does.
namespace PerpetuumSoft.Reporting
{
    public enum ExceptionMode
    {
        ThrowException,
        ShowExceptionText
    }
}
