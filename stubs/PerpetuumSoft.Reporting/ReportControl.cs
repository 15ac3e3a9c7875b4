// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.DOM.ReportControl): the base of a
// template's controls; callers name it only to reference the library's assembly for report scripts.
namespace PerpetuumSoft.Reporting.DOM
{
    public class ReportControl
    {
    }
}
