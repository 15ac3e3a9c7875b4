using System;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.DataTypes.Snapshot.DataStore;
using Briririx.Fdh1.Shared.Database;
using Briririx.Services.Snapshot;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;

namespace Briririx.Fdh1.Gui.CommissioningWizard
{
    /// <summary>
    /// The rest of the commissioning wizard: the start page's topology binding, the device data it
    /// observes and the commissioning report, which becomes a document of the commissioned segment.
    /// </summary>
    public partial class CommissioningWizardGui
    {
        /// <summary>The segment the FDH-1 is on (CommInformation.SegmentUuid), once it is known.</summary>
        private Segment _activeSegment;

        /// <summary>
        /// The topology panel is bound while the start page is shown (DefaultWizardPageStartPageLeave
        /// unbinds it); Restart (from the result page) starts commissioning anew.
        /// </summary>
        private void DefaultWizardPageStartPageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelTopology.DataPathValid = true;
            if (e.OldIndex == wizardCommissioning.Pages.IndexOf(defaultWizardPageCommissioningResult))
                StartCommissioningOnActiveSegment();
        }

        /// <summary>
        /// Commissioning starts on the active segment with its base snapshot from the project
        /// ("Select Segment..." selects another one the same way).
        /// </summary>
        private void StartCommissioningOnActiveSegment()
        {
            string baseSnapshot;
            uint baseSnapshotRevision;
            _activeSegment.GetBaseSnapshot(out baseSnapshot, out baseSnapshotRevision);
            guiManager.DataAccessManager.Write(815, new DataPath("Commissioning.StartCommissioning"), new CommandValue(ECommandState.Execute, new string[] { baseSnapshot }), null);
        }

        /// <summary>
        /// Choosing another segment is a premium function (as the identification area's "Switch
        /// segment"); the topology section names the segment being commissioned.
        /// </summary>
        private void DeviceDataObserverUpdate(object sender, ObserverUpdateEventArgs e)
        {
            foreach (DataContainer update in e.Updates)
            {
                if (update.ClientReference == (int)SubscriptionId.IsPremium)
                {
                    BooleanValue isPremium = update.Value as BooleanValue;
                    advancedButtonSelectSegment.Enabled = isPremium != null && isPremium.Value;
                }
                else if (update.ClientReference == (int)SubscriptionId.SegmentUuid)
                {
                    StringValue uuid = update.Value as StringValue;
                    Segment segment = (uuid == null || string.IsNullOrEmpty(uuid.Value) || _hostFormCallbacks == null)
                        ? null : _hostFormCallbacks.Database.GetSegment(new Guid(uuid.Value));
                    string caption = resourceManagerProvider.ResourceManager.GetString(_defaultParameterSectionTopologyCaption);
                    parameterSectionStartTopology.HeaderCaption.Text = segment == null ? caption : caption + " - " + segment.Label;
                    // the wizard commissions the active segment once it is known
                    bool known = _activeSegment != null;
                    _activeSegment = segment ?? _activeSegment;
                    if (!known && segment != null)
                        StartCommissioningOnActiveSegment();
                }
            }
        }

        /// <summary>
        /// The generated commissioning report (Commissioning.SnapshotReport) is added, and opened,
        /// as a commissioning report of the segment it was recorded on; a report read again (the
        /// result page reached once more) is not added twice.
        /// </summary>
        private void ReadRecordedSnapshotResponse(CoDIAException exception, ReadResponseData[] dataObjects)
        {
            if (exception == null || !exception.IsSuccess() || dataObjects == null || dataObjects.Length == 0)
            {
                return;
            }
            StringValue report = dataObjects[0].Value as StringValue;
            if (report == null || string.IsNullOrEmpty(report.Value))
            {
                return;
            }
            _xmlDmaLoggingRoot = report.Value;
            if (_xmlDmaLoggingRoot == _lastStoredXmlDmaLoggingRoot || _hostFormCallbacks == null)
            {
                return;
            }
            SnapshotDataStore snapshot = Fdh1SnapshotHelper.DeserializeSnapshotStore(_xmlDmaLoggingRoot);
            _hostFormCallbacks.Database.AddDocument(snapshot.Segment.Id,
                string.Format(ComWizReport.DefaultCommissioningReportName, snapshot.EndTime),
                SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport, Encoding.UTF8.GetBytes(_xmlDmaLoggingRoot),
                snapshot.EndTime, snapshot.Segment.TAG, true);
            _lastStoredXmlDmaLoggingRoot = _xmlDmaLoggingRoot;
        }
    }
}
