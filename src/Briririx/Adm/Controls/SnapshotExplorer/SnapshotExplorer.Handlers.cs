using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.Services.Snapshot;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Controls.SnapshotExplorer
{
    /// <summary>
    /// The answer of the resources path read and the handler of the selected report's observer,
    /// which the constructor and Initialize attach.
    /// </summary>
    public partial class SnapshotExplorer
    {
        /// <summary>Keeps the device application's resources path (the report templates).</summary>
        private void DeviceApplicationPath_Response(CoDIAException exception, ReadResponseData[] dataObjects)
        {
            if (exception.IsSuccess() && dataObjects != null && dataObjects.Length > 0 && dataObjects[0].Value is StringValue)
            {
                _resourcesPath = ((StringValue)dataObjects[0].Value).Value;
            }
        }

        /// <summary>
        /// Shows the snapshot report the Select command loaded (its XML) in the report viewer, with
        /// the template the user chose last (else the report's default); a report that cannot be
        /// shown is reported.
        /// </summary>
        private void SelectedSnapshotReportObserver_Update(object sender, ObserverUpdateEventArgs e)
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
                    SnapshotReportArgs args = new SnapshotReportArgs(ResourceManager, report.Value);
                    snapshotReportViewer.ShowReport(args, SetReportTemplates(args), _resourcesPath);
                }
                catch (Exception exception)
                {
                    Log.Error(this, "Error showing report", exception);
                    InteractionManager.ShowFdtErrorMessage(_errorShowReportTitle, _errorShowReportText);
                }
                UpdateToolbar();
                UpdateNavigationButtons();
            }
        }
    }
}
