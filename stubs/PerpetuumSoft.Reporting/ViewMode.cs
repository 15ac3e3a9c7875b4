// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.View.ViewMode): how the
// report viewer shows the pages.
namespace PerpetuumSoft.Reporting.View
{
    public enum ViewMode
    {
        /// <summary>One page at a time (PageIndex), scaled to the viewer.</summary>
        FitToPage,

        /// <summary>All pages one below the other.</summary>
        Continuous
    }
}
