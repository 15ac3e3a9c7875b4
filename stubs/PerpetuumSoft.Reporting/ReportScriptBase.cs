// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Rendering.ReportScriptBase):
// the base class of a report's scripts. The stand-in renderer runs no scripts.
namespace PerpetuumSoft.Reporting.Rendering
{
    public class ReportScriptBase
    {
    }
}
