using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.Services.Snapshot;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
    /// <summary>
    /// The resources path response and the observer handlers that GuiManager_Initialized attaches
    /// (not in the first commit's files).
    /// </summary>
    public partial class CommissioningWizard
    {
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
        /// The resource block's write lock (WRITE_LOCK_DM): while the terminal's write lock is set the
        /// write lock message with its Remove Writelock command stands in the message area, else it
        /// is removed (as in the online GUI).
        /// </summary>
        private void WriteLockObserver_Update(object sender, ObserverUpdateEventArgs e)
        {
            foreach (SubscriptionData data in e.Updates)
            {
                I32Value value = data.Value as I32Value;
                if (value == null)
                {
                    continue;
                }
                IMessageAreaProvider messageArea = (IMessageAreaProvider)guiManager.InteractionManager;
                if ((EResourceWriteLock)value.Value == EResourceWriteLock.TERM_WRITELOCK)
                {
                    if (!messageArea.Messages.Contains(messageTemplateWritelock))
                        messageArea.Messages.Add(messageTemplateWritelock);
                }
                else if (messageArea.Messages.Contains(messageTemplateWritelock))
                {
                    messageArea.Messages.Remove(messageTemplateWritelock);
                }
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
