/*
 * Builds the online parameterization window: it navigates the device tree, shows localized
 * captions and starts the related device functions. The constructor registers an observed
 * FixedSegment attribute, hooks the GUI manager's lifecycle events, links each related-task item
 * to a function name, and creates two grids. When the GUI manager has initialized, a tag observer
 * subscribes to the tag of segments 0 to 3; it stays enabled only while no segment is fixed, and
 * the Release handler tears it down. Resource initialization fills in every caption, image and
 * label, sets up the grids and then refreshes the segment tags. A device-level change in the
 * navigation tree shows exactly one of five level panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin;
using Briririx.Adm.Controls.DeviceNavigation;

namespace Briririx.Adm.Gui.Online
{
	public partial class OnlineGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
	{
		#region Fields
		
		/// <summary>
		/// Negative means no segment is fixed. With the default of -1, GuiManager_Initialized
		/// enables the tag observer; a value of 0 to 3 would leave it disabled.
		/// </summary>
		private sbyte fixedSegmentNumber = -1;
		/// <summary>
		/// Holds four entries, one for each of the Segment[0] to Segment[3] tag paths the tag
		/// observer subscribes to.
		/// </summary>
		private String[] segmentTag = new String[4];
		
		#endregion Fields
		
		//===========================================================================
		// Methods
		//===========================================================================
		#region Constructor
		
		public OnlineGui()
		{
			// Must run first, because it creates the guiManager, dtmFunctionController and task
			// items that the following lines dereference.
			InitializeComponent();
			
			// Gui Observer Einrichten:
			this.guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

			// Gui Events Einrichten:
			this.guiManager.Initializing += new System.EventHandler(this.GuiManager_Initializing);
            // Initialized creates tagObserver and Release clears and releases it, so Release
            // expects Initialized to have run first.
            this.guiManager.Initialized += new System.EventHandler(this.GuiManager_Initialized);
			this.guiManager.Release += new System.EventHandler(this.GuiManager_Release);
			
			// DTM-Function Controller einrichten:
			this.dtmFunctionController.AddFunctionControl(this.taskitemDiagnosis, "Diagnostics");
			// Each task item is registered with the name of the function it starts. taskitem_Click
			// passes only the clicked control, so a task item left out here has no function name
			// linked to it.
			this.dtmFunctionController.AddFunctionControl(this.taskitemMonitoring, "Monitoring");
			this.dtmFunctionController.AddFunctionControl(this.taskitemOscilloscope, "Oscilloscope");
			this.dtmFunctionController.AddFunctionControl(this.taskitemHistoryExport, "HistoryExport");
			this.dtmFunctionController.AddFunctionControl(this.taskitemSnapshotExplorer, "SnapshotExplorerGui");
		    this.dtmFunctionController.AddFunctionControl(this.taskitemStartCommissioning, "CommissioningGui");

            // The grids are only created here; their resource-dependent setup happens later in
            // OnResourceManagerProviderInitialization, once the resource manager is available.
            CreateSystemConfMotherboardVoltagesGrid();
            CreateNodeConfSignalLevelGrid();
		}
		
		#endregion Constructor
		
		#region Methods
		
		/// <summary>
		/// Runs after the GUI manager has initialized, so the observer is added to a data access
		/// manager that is ready. A new Observer is built on every call.
		/// </summary>
		private void GuiManager_Initialized(object sender, EventArgs e)
		{
			tagObserver = new Observer();
			// TagObserver_Update receives the changes for all four subscriptions below.
			tagObserver.Update += new ObserverUpdateEventHandler(this.TagObserver_Update);
			// The subscription key equals the segment index in the path (0 to 3), so an update can
			// be matched to its segment by key.
			tagObserver.AddSubscription(0, new DataPath("Segment[0].General.Tag"));
			tagObserver.AddSubscription(1, new DataPath("Segment[1].General.Tag"));
			tagObserver.AddSubscription(2, new DataPath("Segment[2].General.Tag"));
			tagObserver.AddSubscription(3, new DataPath("Segment[3].General.Tag"));
			// The observer runs only when no segment is fixed. For example, fixedSegmentNumber =
			// -1 gives true (enabled), and fixedSegmentNumber = 2 gives false (disabled).
			tagObserver.Enabled = (fixedSegmentNumber < 0);
			// Registered only after its subscriptions and Enabled state are set, so the data
			// access manager gets the complete observer.
			guiManager.DataAccessManager.AddObserver(tagObserver);
		}

		private void GuiManager_Release(object sender, EventArgs e)
		{
			// Subscriptions are cleared before the observer itself is released, which reverses the
			// setup order in GuiManager_Initialized.
			tagObserver.Clear();
			tagObserver.Release();
		}
		
		/// <summary>
		/// Localizes every caption, image and label on the form. It then refreshes the segment
		/// tags, so all of this text is set before the tags are updated.
		/// </summary>
		protected override void OnResourceManagerProviderInitialization(object sender, System.EventArgs e)
		{
			// The base handling runs first, before resourceManagerProvider.ResourceManager is
			// read.
			base.OnResourceManagerProviderInitialization(sender, e);

			IResourceManager rm = resourceManagerProvider.ResourceManager;

			// Completes the setup of the grids that the constructor created, now that the resource
			// manager can be used.
			InitializeSystemConfMotherboardVoltagesGrid();
			InitializeNodeConfSignalLevelGrid();
		
			// Each call passes the string table, the resource key, an identifier, an English text
			// and a note describing where the text appears.
			expandoAdmNavigation.Text = rm.GetString("Adm2Controls.Strings", "DeviceNavigationExpando.Caption", "f9110153-efaa-4b45-8657-3940b551b45b", "Device Navigation", "Caption used for the Device Navigation Expando in Online Parameterization");
			expandoRelatedTasks.Text = rm.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption", "ed6959b3-4b03-4d66-856e-9af8ce830efb", "Related Tasks", "Caption of Related Tasks Expando");
			taskitemDiagnosis.Text = rm.GetString("Adm2Controls.Strings", "TaskItemDiagnosis.Text", "eecba9b1-c1ed-4bd0-aa3e-0e2e3b9a0f8b", "Diagnostics...", "Text used for the direct link in Related Tasks of Online Param");
			taskitemHistoryExport.Text = rm.GetString("Adm2Controls.Strings", "TaskItemHistoryExport.Text", "86a68614-0d12-48dd-b52d-7840a9203154", "History Data Export...", "Text used for the direct link in Related Tasks of Online Param");
			taskitemMonitoring.Text = rm.GetString("Adm2Controls.Strings", "TaskItemSegmentMonitoring.Text", "dde65d17-9a00-4c70-92c6-690f20378ba5", "Segment Monitoring...", "Text used for the direct link in Related Tasks of Online Param");
			taskitemOscilloscope.Text = rm.GetString("Adm2Controls.Strings", "TaskItemOscilloscope.Text", "a8acec49-b4c2-4f5e-9130-84603d313996", "Fieldbus Oscilloscope...", "Text used for the direct link in Related Tasks of Online Param");
			taskitemSnapshotExplorer.Text = rm.GetString("Adm2Controls.Strings", "TaskItemSnapshotExplorer.Text", "72f81163-4d7d-44a8-b53b-6dbc008d8822", "Snapshot Explorer...", "Text used for the direct link in Related Tasks of Online Param");
            taskitemStartCommissioning.Text = rm.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text", "9f281175-96c5-481b-8893-ba88fc514920", "Commissioning...", "Text used for the direct link in Related Tasks of Online Param");

			// One image is loaded once and shared by all six related-task items on the next lines,
			// so they always show the same icon.
			taskitemDiagnosis.Image = rm.GetImage("Adm2Controls.Images", "RelatedTasks.Icon", "362c0553-7680-45f5-b38b-c6f0b338ff99");
			taskitemHistoryExport.Image = taskitemDiagnosis.Image;
			taskitemMonitoring.Image = taskitemDiagnosis.Image;
			taskitemOscilloscope.Image = taskitemDiagnosis.Image;
			taskitemSnapshotExplorer.Image = taskitemDiagnosis.Image;
            taskitemStartCommissioning.Image = taskitemDiagnosis.Image;

			// Tab page captions come from the Adm.OnlineGui.Strings table. The
			// Adm2Controls.Strings table is used only for the navigation and related-task texts
			// above.
			tabpageSystemOverview.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSystemOverview.Caption", "eb6a693a-f4fa-4e47-804c-fb3f4556a845", "System Overview", "Caption that is shown on System Overview Tabcard");
			tabpageSystemInformation.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSystemInformation.Caption", "c934dd05-cf5a-4eb7-b81a-c520d2b5b06d", "System Information", "Caption that is shown on System Information Tabcard");
			tabpageSystemConfiguration.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSystemConfiguration.Caption", "7aa903da-23da-410a-a693-2c0fec01692c", "System Configuration", "Caption that is shown on System Configuration Tabcard");
			tabpageSystemSegmentConfiguration.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSystemSegmentConfiguration.Caption", "d429e98d-43a2-4f87-bbcc-741d3f509563", "Segment Configuration", "Caption that is shown on Segment Configuration Tabcard on System Level");
			tabpageSegmentOverview.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSegmentOverview.Caption", "c8fe1d98-0e04-43ef-af2b-bae5fe3fa981", "Segment Overview", "Caption that is shown on Segment Overview Tabcard");
			tabpageSegmentConfiguration.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSegmentConfiguration.Caption", "69984caf-f0dc-4fdb-b843-6afa4e6adbbf", "Segment Configuration", "Caption that is shown on Segment Configuration Tabcard");
			tabpageSegmentFieldDevices.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSegmentFieldDevices.Caption", "536335df-b795-4782-8cc7-fe2a8304edea", "Field Devices", "Caption that is shown on Segment Field Devices Tabcard");
			tabpageSegmentTopologySettings.Text = rm.GetString("Adm.OnlineGui.Strings", "TabpageSegmentTopologySettings.Caption", "6adb30f4-684c-43c7-9fd1-a3dfd766dcc4", "Segment Topology Settings", "Caption that is shown on Segment Topology Settings for the expert system");

			// Section header captions are set through HeaderCaption. Several sections share one
			// key with their own identifier, such as SectionXXXGeneral.Caption for every "General"
			// section.
			sectionSystemOverviewSystemDiag.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSystemOverviewSystemDiag.Caption", "c933b66b-2a15-452e-a6e9-0366a8449184", "System Diagnostics", "Caption used for System Diagnostics section on System Overview Tab");
			sectionSystemInfoDeviceOverview.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSystemInformationDeviceOverview.Caption", "79a0fa5a-32eb-470e-94ac-dc93bae18c71", "Device Overview", "Caption used for Device Overview section on System Information Tab");
			sectionSystemInfoDeviceIdentification.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSystemInformationDeviceIdentification.Caption", "72795b8c-57c3-4ff0-a731-d9579c2e5ea5", "Device Identification", "Caption used for Device Identification section on System Information Tab");
			// This is the first of seven "General" sections that reuse the
			// SectionXXXGeneral.Caption key.
			sectionSystemConfGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "6a68a026-e7d1-47ee-a041-84f9a6c207a8", "General", "Caption used for General section on System Configuration Tab");
			sectionSystemConfMotherboard.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSystemConfigurationMotherboard.Caption", "39663318-e868-487a-8a80-254b512be172", "Motherboard Configuration", "Caption used for Motherboard Configuration section on System Configuration Tab");
			sectionSystemConfPowerSupplies.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSystemConfigurationPowerSupplies.Caption", "eadbc20c-9636-403a-a77b-61cd97dadfee", "Motherboard Bulk Supply Input Voltages", "Caption used for Power Supply Voltage section on System Configuration Tab");
			sectionSegmentOverviewGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "8feb4a75-3b76-4994-8433-87ae930c832e", "General", "Caption used for General section on Segment Overview Tab");
			sectionSegmentOverviewDiagnostics.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentOverviewDiagnostics.Caption", "b26cf4e8-fa78-4755-a1b3-f71515c902cb", "Segment Diagnostics", "Caption used for Diagnostics section on Segment Overview tab");
			sectionSegmentConfigurationGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "3ac902c8-21a7-49d9-b25e-001dfcb401df", "General", "Caption used for General section on Segment Configuration Tab");
			sectionSegmentConfigurationPowerSupplies.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentConfigurationPowerSupplies.Caption", "1bd4863a-8b72-49a4-9b92-cf90a8a8cad1", "Fieldbus Power Supply Module Properties", "Caption used for Power Supply section on Segment Configuration tab");
			sectionSegmentConfigurationPhysicalLayer.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentConfigurationPhysicalLayer.Caption", "37417ffd-1e9f-48c5-9dd4-6f839e338c9e", "Fieldbus Physical Layer Settings", "Caption used for Physical Layer section on Segment Configuration tab");
			sectionSegmentFieldDevicesGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "110ff61e-15be-4e9b-a166-dbd78676f875", "General", "Caption used for General section on Segment Field Devices Tab");
			sectionSegmentFieldDevicesConfigured.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentFieldDevicesConfigured.Caption", "1ab194a8-e844-406a-9731-e6ab704397b9", "Configured Field Devices", "Caption used for Configured Devices section on Field Devices tab on Segment level");
			sectionSegmentFieldDevicesUnconfigured.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentFieldDevicesUnconfigured.Caption", "f0ccc7fc-4c3e-4464-a179-262596f03976", "Unconfigured Field Devices", "Caption used for Unconfigured Devices section on Field Devices tab on Segment level");
			sectionConfNodesSettingsGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "1b44ca8b-f86f-4ea8-a51f-fe0d03157cf4", "General", "Caption used for General section on Configured Field Devices view");
			sectionConfNodesSettingsDeviceInfo.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionConfNodesSettingsDeviceInfo.Caption", "81afacaa-822d-4039-8e51-0fb15031ff65", "Device Information", "Caption used for FF Device Information section on Configured Field Devices view");
			sectionConfNodesSettingsMeasurements.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionConfNodesSettingsMeasurements.Caption", "39f6f2df-8c4b-41b2-bff5-53dfc07f6763", "Measurements", "Caption used for Measurements section on Configured Field Devices view");
			sectionConfNodesSettingsSettings.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionConfNodesSettingsSettings.Caption", "f2282c1e-fe86-4d3d-ba9a-f19cdc3b1347", "Settings", "Caption used for Settings section on Configured Field Devices view");
			sectionUnconfNodesSettingsGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "4ebd4331-ea8c-42c3-9c62-359d34efe688", "General", "Caption used for General section on Unconfigured Field Devices view");
			// The Measurements section of the unconfigured-device view reuses the key of the
			// configured-device view, so both show the same text.
			sectionUnconfNodesSettingsMeasurements.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionConfNodesSettingsMeasurements.Caption", "7880adb0-2fd8-4bca-83a7-4219d917363e", "Measurements", "Caption used for Measurements section on Unconfigured Field Devices view");
			sectionDisabledSegmentSettingsGeneral.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionXXXGeneral.Caption", "65e4ace9-7267-40c2-b259-dff7d5822151", "General", "Caption used for General section on Disabled Segment view");
			sectionDisabledSegmentSettingsConfiguration.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionDisabledSegmentSettingsConfiguration.Caption", "ba7e7d71-2bcd-4f65-af3c-3f452324a2dd", "Configuration", "Caption used for Configuration section on Disabled Segment view");
			// The disabled-segment view reuses the segment overview's diagnostics key, so both
			// sections carry the same caption.
			sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.Text = rm.GetString("Adm.OnlineGui.Strings", "SectionSegmentOverviewDiagnostics.Caption", "b895078c-012b-420b-a9b1-62e421da719d", "Segment Diagnostics", "Caption used for Diagnostics section on Disabled Segment view");
			
			// TrueImage and FalseImage are the two images the device-active indicator switches
			// between. Here DeviceStatus.Ok is used for true and DeviceStatus.Failure for false.
			imageConfNodesSettingsDeviceActive.TrueImage = rm.GetImage("Namur.Icons", "DeviceStatus.Ok", "808e7b41-83e9-455e-9778-1be268d70d60");
			imageConfNodesSettingsDeviceActive.FalseImage = rm.GetImage("Namur.Icons", "DeviceStatus.Failure", "cca79de0-c23c-41fa-bb6f-4389b7b5af91");
			// The unconfigured-device indicator loads the same two image keys again, each under
			// its own identifier, rather than sharing the images set above.
			imageUnconfNodesDeviceActive.TrueImage = rm.GetImage("Namur.Icons", "DeviceStatus.Ok", "55e61242-28b9-4741-94ea-e13cb960db32");
			imageUnconfNodesDeviceActive.FalseImage = rm.GetImage("Namur.Icons", "DeviceStatus.Failure", "697687ac-c8ed-472c-8cd5-11c4359f1f3b");
			
			// Container and field labels are set through LabelSettings.FixedText, not Text. The
			// motherboard, Module A and Module B groups each use a container label plus detected
			// and expected labels.
			containerSystemConfMotherboardType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "ContainerSystemConfigurationMotherboardType.Label", "750e3af9-0578-4745-8cc6-a4cdfc56955c", "Motherboard Type", "Label used for Motherboard type container in System Configuration");
			labelSystemConfDetectedMotherboardType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Detected.Label", "d7b013e7-0199-4add-8689-5c4faa61eb8f", "Detected", "Label used for detected Motherboard type in System Configuration");
			comboboxSystemConfExpectedMotherboardType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Expected.Label", "30b46ae7-2f1a-4143-b4ca-62ec6d7b8735", "Expected", "Label used for expected Motherboard type in System Configuration");
			
			// Module A and Module B follow the same container, detected and expected pattern as
			// the motherboard type above.
			containerSegmentConfModuleAProperties.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "ContainerSegmentConfigurationModuleAType.Label", "eac3e20d-5b2d-49f1-962a-4ebdf118aa8b", "Module A", "Label used for Module A type container in Segment Configuration");
			labelSegmentConfDetectedModuleAType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Detected.Label", "6c8de39c-fb26-43bb-81d2-9f9669382b27", "Detected", "Label used for detected Module A type in Segment Configuration");
			comboboxSegmentConfExpectedModuleAType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Expected.Label", "ef38c2c2-79d9-4c48-99c3-28553432fd22", "Expected", "Label used for expected Module A type in Segment Configuration");
			
			containerSegmentConfModuleBProperties.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "ContainerSegmentConfigurationModuleBType.Label", "57e5d31e-0578-4701-aa33-1ff6421e3592", "Module B", "Label used for Module B type container in Segment Configuration");
			labelSegmentConfDetectedModuleBType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Detected.Label", "2011c436-a9e1-4147-a85b-12fe5b449d2e", "Detected", "Label used for detected Module B type in Segment Configuration");
			comboboxSegmentConfExpectedModuleBType.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "XXX.Expected.Label", "22e1dab1-38aa-4649-be7a-b71f6c2e90d4", "Expected", "Label used for expected Module B type in Segment Configuration");
			
			// These are labels for the alarm settings of the segment configuration: module A
			// failure, module B failure and module mismatch.
			alarmSegmentConfModuleAFailure.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "AlarmModuleAFailure.Label", "bd8fb6ff-42e8-4921-adff-78b37a1f858b", "Module A Failure Alarm", "Label used for Module A Failure Alarm Checkbox in Segment Configuration");
			alarmSegmentConfModuleBFailure.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "AlarmModuleBFailure.Label", "4c9e765d-ad27-451f-b96e-5c8f1df7339b", "Module B Failure Alarm", "Label used for Module B Failure Alarm Checkbox in Segment Configuration");
			alarmSegmentConfModuleMismatch.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "AlarmModuleMismatch.Label", "b11bb48b-cbca-4665-9c99-ad7e8ea75c90", "Module Mismatch Alarm", "Label used for Module Mismatch Alarm in Segment Configuration");
			
			// These are labels for the two alarms on the field devices tab: configured devices
			// that are inactive, and unconfigured devices that are active.
			alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "AlarmConfiguredInactiveDevices.Label", "a29a59e0-4039-4e97-af8f-12270a61a929", "Inactive Configured Devices Alarm", "Inactive Configured Devices Alarm in Field Devices Configuration");
			alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "AlarmUnconfiguredActiveDevices.Label", "2b61a1b3-e859-4f0d-99d7-fa312e01eeee", "Unconfigured Active Devices Alarm", "Label used for Unconfigured Active Devices Alarm in Field Devices Configuration");
			
			alarmSegmentTrunkAlarm.LabelSettings.FixedText = rm.GetString("Adm.OnlineGui.Strings", "TrunkAlarm.Label", "9c9c312d-ac42-4363-b0e5-d0a1ab3b4113", "Trunk Alarm", "Label for trunk alarm settings/state");
			
			// Runs last, after all the static texts have been assigned.
			UpdateSegmentTags();
		}
		
		
		/// <summary>
		/// Shows the panel that matches the device level chosen in the navigation tree, and marks
		/// only that panel's data path as valid.
		/// </summary>
		private void TreeviewDeviceNavigation_DeviceLevelChanged(object sender, DeviceLevelChangedEventArgs e)
		{
			// First every panel is hidden and its data path is marked invalid. As a result, at
			// most one panel is visible and valid afterwards, and the panel for the previous level
			// stops being shown.
			panelSystemLevel.Visible = false;
			panelSystemLevel.DataPathValid = false;
			panelDisabledSegmentLevel.Visible = false;
			panelDisabledSegmentLevel.DataPathValid = false;
			panelSegmentLevel.Visible = false;
			panelSegmentLevel.DataPathValid = false;
			panelConfiguredNodeLevel.Visible = false;
			panelConfiguredNodeLevel.DataPathValid = false;
			panelUnconfiguredNodeLevel.Visible = false;
			panelUnconfiguredNodeLevel.DataPathValid = false;
			
			// A level that matches none of the five cases leaves all panels hidden and invalid.
			switch (e.DeviceLevel)
			{
				case DeviceLevel.System:
					panelSystemLevel.Visible = true;
					panelSystemLevel.DataPathValid = true;
				  break;
				
				// Segment and DisabledSegment use separate panels, so switching between an enabled
				// and a disabled segment swaps the entire view.
				case DeviceLevel.Segment:
					panelSegmentLevel.Visible = true;
					panelSegmentLevel.DataPathValid = true;
				  break;
				
				case DeviceLevel.DisabledSegment:
					panelDisabledSegmentLevel.Visible = true;
					panelDisabledSegmentLevel.DataPathValid = true;
				  break;
				
				case DeviceLevel.ConfiguredNode:
					panelConfiguredNodeLevel.Visible = true;
					panelConfiguredNodeLevel.DataPathValid = true;
				  break;
				
				case DeviceLevel.UnconfiguredNode:
					panelUnconfiguredNodeLevel.Visible = true;
					panelUnconfiguredNodeLevel.DataPathValid = true;
				  break;
			}
		}
		
		/// <summary>
		/// One handler serves all six task items. The item that was clicked arrives as sender.
		/// </summary>
		private void taskitem_Click(object sender, EventArgs e)
        {
			// The clicked control is passed on as it is. If sender is not a Control, the "as" cast
			// hands null to ExecuteFunction.
			dtmFunctionController.ExecuteFunction(sender as Control);
		}
		
		#endregion Methods
	}
}
