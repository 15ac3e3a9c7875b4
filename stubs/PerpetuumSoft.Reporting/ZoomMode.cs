// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.View.ZoomMode): how a viewer's
// zoom is chosen.
namespace PerpetuumSoft.Reporting.View
{
    public enum ZoomMode
    {
        Scale,
        PageWidth,
        PageHeight
    }
}
