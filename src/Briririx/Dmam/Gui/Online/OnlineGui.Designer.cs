namespace Briririx.Dmam.Gui.Online
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;

    /// <summary>
    /// Part of the class <see cref="OnlineGui">OnlineGui</see>, containing
    /// methods and data for the generated user interface code.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This gui instance's subscription IDs:
    /// </para>
    /// <para>
    /// :0 FieldbusTypeAdjusted
    /// :1 TopologyAllSet
    /// :2 ShowSpinner
    /// </para>
    /// </remarks>
    public partial class OnlineGui 
    {
        /// <summary>
        /// This gui instance's subscription IDs.
        /// </summary>
        private enum SubscriptionId
        {
            FieldbusTypeAdjusted,
            TopologyAllSet,
            ShowSpinner
        };

        #region IComponentSystemAware Members

        /// <summary>
        /// Invoked when the resource manager service is available. Here the resource
        /// manager service is requested and initialized if it was not
        /// initialized already.
        /// </summary>
        /// <param name="sender">
		/// <para>Specifies the source of this event.</para>
		/// <para>Type: <see cref="PrireLin.Frameworks.GUIBase.ResourceManagerServiceProviderEvent">ResourceManagerServiceProviderEvent</see></para>
		/// </param>
		/// <param name="e">
		/// <para>Contains no data event information.</para>
		/// <para>Type: <see cref="System.EventArgs">EventArgs</see></para>
		/// </param>
        /// <remarks>
        /// The returning object further is a service object in general. This
        /// service object now is used to set up the resource manager 
        /// localization for this instance.
        /// </remarks>
        protected override void OnResourceManagerProviderInitialization(
		    object sender, System.EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            BrinoLin.Infrastructure.Localization.IResourceManager
                myResourceManager = resourceManagerProvider.ResourceManager;

            //
            // Localization
            //

            // Main
            this.tabpageOverview.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageOverview.Caption",
                "f34329c7-69a3-4edb-a5b6-64c66910645f",
                "Overview",
                ".",
                new object[0]);

            this.tabpageMonitoring.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageMonitoring.Caption",
                "e6c7be82-7e70-4d34-8ba3-25c001a38b13",
                "Monitoring",
                ".",
                new object[0]);

            this.tabpageDevices.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageDevices.Caption",
                "51db09bb-c04e-47e0-97fa-9c957cfc7665",
                "Devices",
                ".",
                new object[0]);

            this.tabpageStatistics.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageStatistics.Caption",
                "c8fb7c0d-69e4-44e0-9063-5ae45bb87acb",
                "Statistics",
                ".",
                new object[0]);

            this.tabpageSettings.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageSettings.Caption",
                "61c7863b-1159-4377-9e7b-19f54e840831",
                "Settings",
                ".",
                new object[0]);

            this.tabpageDeviceSignalLevels.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TabPageDeviceSignalLevel.Caption",
                "48da64a0-b9d5-440c-b962-120b9ad951ef",
                "Device Signal Level",
                ".",
                new object[0]);

            this.sectionSegmentSettings.HeaderCaption.Text = 
                myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "SectionSegmentSettings.Caption",
                "930a217a-a5ee-4f7e-9436-c9150ce1675b",
                "Segment Settings",
                ".",
                new object[0]);

            this.sectionDeviceSettings.HeaderCaption.Text = 
                myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "SectionDeviceSettings.Caption",
                "eb3a27fb-20ff-49c6-89aa-6c795c507a49",
                "Device Settings",
                ".",
                new object[0]);

            this.expandoApplications.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "TasksExpando.Caption",
                "0770eb2f-f9bd-4dda-9a77-9b908d505295",
                "Tasks",
                "Caption of Expando containing all Tasks as startable items",
                new object[0]);

            // Tasks

            this.taskitemMonitoring.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.ViewDetailedMeasurements.Text",
                "d90266f6-58e0-4408-a891-990c8e559cea",
                "View detailed Segment Measurements",
                ".",
                new object[0]);

            this.taskitemMonitoring.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.ViewDetailedMeasurements.Image",
                "8fc393ec-fc6d-4eec-bd13-8eb562740507");

            this.taskitemCommissioning.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.CommissionSegment.Text",
                "1669cdf9-0161-4a88-ac98-2e35e1dfbc2c",
                "Commission Segment...",
                ".",
                new object[0]);

            this.taskitemCommissioning.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.CommissionSegment.Image",
                "be83099a-9bb9-4b0b-958c-03706a10f88a");

            this.taskitemHistoryExport.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.ExportHistoryData.Text",
                "04aa7bd6-7627-4070-b263-825e94747478",
                "Export History Data...",
                ".",
                new object[0]);

            this.taskitemHistoryExport.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.ExportHistoryData.Image",
                "87553709-8c84-49fd-85dc-477c7df9fac7");

            this.taskitemOscilloscope.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.UseOscilloscope.Text",
                "bb5e81a0-8d00-4967-abbd-d4edd7db6105",
                "Monitor the physical layer with the oscilloscope...",
                ".",
                new object[0]);

            this.taskitemOscilloscope.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.UseOscilloscope.Image",
                "bec355c6-0ddf-4b03-9f29-d1f39b684aa7");

            this.taskitemSnapshotExplorer.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.ViewSavedSnapshots.Text",
                "69fc3d69-5a14-427b-84de-e20dbd945417",
                "View formerly recorded Snapshots...",
                ".",
                new object[0]);

            this.taskitemSnapshotExplorer.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.ViewSavedSnapshots.Image",
                "dravevio16f0b-dravevio8-4c03-9f02-9c74177b4078");

            this.taskitemStartSnapshot.Text = myResourceManager.GetString(
                "Dmam.OnlineGui.Strings",
                "Tasks.StartSnapshot.Text",
                "8bd50af9-25ff-4fe8-b272-8fa5b06a01aa",
                "Create Snapshot...",
                ".",
                new object[0]);

            this.taskitemStartSnapshot.Image = myResourceManager.GetImage(
                "Dmam.OnlineGui.Images",
                "Tasks.StartSnapshot.Image",
                "4a04ee2f-8ad3-42d6-a702-deff33730804");

            // Toolbar

            this.toolbuttonCancelSnapshot.Image = myResourceManager.GetImage(
                "Adm2Controls.Images",
                "CancelSnapshot.Icon",
                "371a7f5c-2e8d-44bf-a532-36892b9f74c6");

            this.toolbuttonStartSnapshot.Image = myResourceManager.GetImage(
                "Adm2Controls.Images",
                "StartSnapshot.Icon",
                "ee8fecd5-a057-4c78-a84b-f7d00c746584");

            this.menuitemStartSnapshotWithOsciRecords.Image = 
                this.toolbuttonStartSnapshot.Image;
        }

        #endregion

        #region event handlers...
		
		private void TaskitemMonitoring_Click(object sender, System.EventArgs e)
		{
            this.tabcontrolOnlineParam.SelectedTabPage = this.tabpageMonitoring;
		}

        private void Taskitem_Click(object sender, System.EventArgs e)
        {
            this.dtmFunctionController.ExecuteFunction(sender as System.Windows.Forms.Control);
        }

        #endregion
    }
}
