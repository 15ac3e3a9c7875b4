// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.DOM.PaperKind): the paper a
// report is laid out for (the sizes the callers choose).
namespace PerpetuumSoft.Reporting.DOM
{
    public enum PaperKind
    {
        Letter,
        A4
    }
}
