using System;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services.Snapshot;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Gui.FailureMarginTest
{
    /// <summary>
    /// The rest of the Failure Margin Test GUI: the premium state it observes and the reports of a
    /// finished test, which become documents of the tested segment in the project database.
    /// </summary>
    public partial class FailureMarginTestGui
    {
        /// <summary>
        /// The options of the start page (the noise check) are a premium function: they are shown
        /// only while the device has a premium licence.
        /// </summary>
        void DataObserverUpdate(object sender, ObserverUpdateEventArgs e)
        {
            foreach (DataContainer update in e.Updates)
            {
                if (update.ClientReference != (int)SubscriptionId.IsPremium)
                {
                    continue;
                }
                BooleanValue isPremium = update.Value as BooleanValue;
                parameterSectionStartOptions.Visible = isPremium != null && isPremium.Value;
            }
        }

        /// <summary>
        /// The failure margin report (reference 1) and the snapshot recorded for it (reference 2)
        /// are added to the segment the test ran on (the segment of the report's snapshot); the
        /// failure margin report is opened.
        /// </summary>
        void ReadRecordedReportsResponse(CoDIAException exception, ReadResponseData[] dataObjects)
        {
            if (exception == null || !exception.IsSuccess() || dataObjects == null || _hostFormCallbacks == null)
            {
                return;
            }
            string failureMarginReport = null;
            string snapshotReport = null;
            foreach (ReadResponseData data in dataObjects)
            {
                StringValue value = data.Value as StringValue;
                if (value == null || string.IsNullOrEmpty(value.Value))
                {
                    continue;
                }
                if (data.ClientReference == 1)
                {
                    failureMarginReport = value.Value;
                }
                else if (data.ClientReference == 2)
                {
                    snapshotReport = value.Value;
                }
            }
            if (snapshotReport != null)
            {
                SnapshotDataStore snapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(snapshotReport);
                _hostFormCallbacks.Database.AddDocument(snapshot.Segment.Id,
                    string.Format(SnapshotReport.DefaultSnapshotReportName, snapshot.EndTime),
                    SqlDatabaseDef.Documents.Type_Values.SnapshotReport, Encoding.UTF8.GetBytes(snapshotReport),
                    snapshot.EndTime, snapshot.Segment.TAG, false);
            }
            if (failureMarginReport != null)
            {
                Fdh1FailureMarginReport report = Fdh1FailureMarginReport.Deserialize(failureMarginReport);
                SnapshotDataStore snapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(report.Snapshot);
                _hostFormCallbacks.Database.AddDocument(snapshot.Segment.Id,
                    string.Format(FailureMarginReport.DefaultFailureMarginReportName, snapshot.EndTime),
                    SqlDatabaseDef.Documents.Type_Values.FailureMarginReport, Encoding.UTF8.GetBytes(failureMarginReport),
                    snapshot.EndTime, snapshot.Segment.TAG, true);
            }
        }
    }
}
