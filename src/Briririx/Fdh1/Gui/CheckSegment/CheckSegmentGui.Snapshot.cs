using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services.Snapshot;

namespace Briririx.Fdh1.Gui.CheckSegment
{
    /// <summary>
    /// The rest of the Check Segment GUI: the recorded snapshot, which
    /// becomes a snapshot report of the checked segment in the project database.
    /// </summary>
    public partial class CheckSegmentGui
    {
        /// <summary>
        /// The recorded snapshot (Segment.SnapshotCreation.RecordedSnapshot) gets the description
        /// typed on the description page and is added, and opened, as a snapshot report of the
        /// segment the snapshot was recorded on.
        /// </summary>
        private void ReadRecordedSnapshotResponse(CoDIAException exception, ReadResponseData[] dataObjects)
        {
            if (exception == null || !exception.IsSuccess() || dataObjects == null || dataObjects.Length == 0 || _hostFormCallbacks == null)
            {
                return;
            }
            StringValue recordedSnapshot = dataObjects[0].Value as StringValue;
            if (recordedSnapshot == null || string.IsNullOrEmpty(recordedSnapshot.Value))
            {
                return;
            }
            SnapshotDataStore snapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(recordedSnapshot.Value);
            snapshot.Description = advancedTextBoxReportDescription.Text;
            _hostFormCallbacks.Database.AddDocument(
                snapshot.Segment.Id,
                string.Format(SnapshotReport.DefaultSnapshotReportName, snapshot.EndTime),
                SqlDatabaseDef.Documents.Type_Values.SnapshotReport,
                Encoding.UTF8.GetBytes(Fdh1SnapshotHelper.SerializeSnapshotStore(snapshot)),
                snapshot.EndTime,
                snapshot.Segment.TAG,
                true);
        }
    }
}
