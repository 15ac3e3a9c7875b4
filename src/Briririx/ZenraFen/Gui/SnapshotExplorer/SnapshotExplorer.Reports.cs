namespace Briririx.ZenraFen.Gui.SnapshotExplorer
{
    using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
    using Briririx.DataTypes;
    using PrireLin.Frameworks.GUIBase;

    /// <summary>
    /// The reports half of the snapshot explorer: each segment's report list (subscription key =
    /// segment slot + 1) is kept with its count, the tree's counts and the grid follow, and when the
    /// first reports arrive the most current one is selected.
    /// </summary>
    public partial class SnapshotExplorer
    {
        private void ReportsObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            int countBefore = this.GetOverallReportCount();
            foreach (SubscriptionData data in e.Updates)
            {
                int slot = data.ClientReference - 1;
                SnapshotListArrayValue list = data.Value as SnapshotListArrayValue;
                this._snapshotList[slot] = list != null ? list.Value : null;
                this._snapshotCount[slot] = this._snapshotList[slot] != null ? this._snapshotList[slot].Length : 0;
            }
            this.UpdateTreeCount();
            if (countBefore == 0 && this.GetOverallReportCount() > 0)
            {
                System.Guid mostCurrent = this.FindMostCurrentReport();
                int reportSegmentNr = this.FindReport(mostCurrent);
                if (reportSegmentNr > 0)
                {
                    this.SelectReport(reportSegmentNr, mostCurrent);
                    return;
                }
            }
            this.UpdateGrid();
        }
    }
}
