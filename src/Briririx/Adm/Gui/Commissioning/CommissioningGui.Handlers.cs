using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.Services.Snapshot;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.Commissioning
{
    /// <summary>
    /// The Initializing handler, the resources path response and the observer handlers that the
    /// constructor and GuiManager_Initialized attach (not in the first commit's files).
    /// </summary>
    public partial class CommissioningGui
    {
        /// <summary>
        /// The fixed data are read by now and the controls are not yet initialized: a mobile device
        /// (General.IsMobile, 8193) gets the DM-AM wizard, any other the ADM wizard.
        /// </summary>
        private void GuiManager_Initializing(object sender, EventArgs e)
        {
            guiManager.Initializing -= GuiManager_Initializing;
            BooleanValue isMobile = guiManager.ObservedAttributes.GetValueOrDefault(8193, null) as BooleanValue;
            _isMobile = isMobile != null && isMobile.Value;
            if (_isMobile)
            {
                InitializeWizardDmam();
            }
            else
            {
                InitializeWizardAdm();
            }
        }

        /// <summary>
        /// Keeps the device application's resources path (the report templates) for the snapshot
        /// report.
        /// </summary>
        private void DeviceApplicationPath_Response(CoDIAException exception, ReadResponseData[] dataObjects)
        {
            if (exception.IsSuccess() && dataObjects != null && dataObjects.Length > 0 && dataObjects[0].Value is StringValue)
            {
                _resourcesPath = ((StringValue)dataObjects[0].Value).Value;
            }
        }

        /// <summary>
        /// The field device tagging shows the ADM's fieldbus: PROFIBUS PA tagging for a PA device,
        /// FF tagging otherwise.
        /// </summary>
        private void FieldbusTypeObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                if (data.Value is I32Value)
                {
                    fieldDeviceTagging.DisplayMode = ((I32Value)data.Value).Value == (int)Briririx.DataTypes.FieldbusTypeEnum.PA
                        ? Briririx.Adm.Controls.Commissioning.FieldDeviceTagging.Mode.AdmProfibus
                        : Briririx.Adm.Controls.Commissioning.FieldDeviceTagging.Mode.AdmFF;
                }
            }
        }

        /// <summary>
        /// A locked UI mode disables both commissioning starts, as a lost connection does.
        /// </summary>
        private void UiModeLockedObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                _uiModeLocked = data.Value is BooleanValue && ((BooleanValue)data.Value).Value;
            }
            parameterSectionMainPageSystemCommissioning.Enabled = (!_uiModeLocked && _isConnected);
            parameterSectionMainPageSegmentCommissioning.Enabled = (!_uiModeLocked && _isConnected);
        }

        /// <summary>
        /// Shows one signal level limit row for each configured node of the list (the node
        /// indexes); rows of nodes no longer listed are hidden and kept for reuse.
        /// </summary>
        private void ConfiguredNodesObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                ByteArrayValue indexes = data.Value as ByteArrayValue;
                gridSegmentPage5FieldDeviceSignalLevelLimitValues.BeginInit();
                ResetNodeGrid(gridSegmentPage5FieldDeviceSignalLevelLimitValues, _cachedConfiguredNodeRows, _configuredNodeIndices);
                if (indexes != null)
                {
                    foreach (byte index in indexes.Value)
                    {
                        _configuredNodeIndices[(int)index] = AddGridSegmentPage5NodesSignalLevelLimitValuesRow(index);
                    }
                }
                gridSegmentPage5FieldDeviceSignalLevelLimitValues.EndInit();
            }
        }

        /// <summary>
        /// Shows the snapshot report the segment commissioning recorded (its XML) in the report
        /// viewer, with the default template from the resources path; a report that cannot be shown
        /// is reported.
        /// </summary>
        private void SnapshotReportObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                StringValue report = data.Value as StringValue;
                if (report == null || string.IsNullOrEmpty(report.Value))
                {
                    continue;
                }
                try
                {
                    SnapshotReportArgs args = new SnapshotReportArgs(resourceManagerProvider.ResourceManager, report.Value);
                    snapshotReportViewer.ShowReport(args, args.DefaultReportTemplate.Name, _resourcesPath);
                }
                catch (Exception exception)
                {
                    Log.Error(this, "Error showing report", exception);
                    interactionManager.ShowFdtErrorMessage(_errorMsgShowReportTitle, _errorMsgShowReportText);
                }
            }
        }
    }
}
