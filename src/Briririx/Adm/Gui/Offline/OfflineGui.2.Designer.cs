using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using PrireLin.Frameworks.GUIBaseModule;

using Briririx.Adm.Controls;
using Briririx.Adm.Controls.DeviceNavigation;

namespace Briririx.Adm.Gui.Offline
{
    public partial class OfflineGui : BaseForm
    {
        public OfflineGui()
        {
            InitializeComponent();

            // Register attribute for being observed by the GUI framework (has to be done here)
            this.guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));
            this.guiManager.Initializing += this.GuiManager_Initializing;

            // Register the Functions that can be executed from the Controls of the Related Tasks expando
            this.dtmFunctionController.AddFunctionControl(this.taskitemSnapshotExplorer, "SnapshotExplorerGui");

            // This creates the grid components, but does not set the texts, which is done in OnResourceManagerProviderInitialization.
            CreateSystemConfMotherboardVoltagesGrid();
            CreateNodeConfSignalLevelGrid();

            // Force a reference to an assembly that is otherwise only loaded dynamically.
            GuiBaseControlPort.ForceRealReference();
        }

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = this.resourceManagerProvider.ResourceManager;

            // Create sub-components like grids that need localization during initialization
            InitializeSystemConfMotherboardVoltagesGrid();
            InitializeNodeConfSignalLevelGrid();

            // localize arbitrary controls
            expandoAdmNavigation.Text = resourceManager.GetString(
                "Adm2Controls.Strings",
                "DeviceNavigationExpando.Caption",
                "bcbe3af5-27f0-4caf-97cf-a239eccd11fe",
                "Device Navigation",
                "Caption used for the Device Navigation Expando in Offline Parameterization");

            expandoRelatedTasks.Text = resourceManager.GetString(
                "Adm2Controls.Strings",
                "RelatedTasksExpando.Caption",
                "f27d3cf4-7b25-408e-b7b7-f0911f3c04c0",
                "Related Tasks",
                "Caption of Related Tasks Expando (Offline Param.)");

            taskitemSnapshotExplorer.Text = resourceManager.GetString(
                "Adm2Controls.Strings",
                "TaskItemSnapshotExplorer.Text",
                "31d5d62b-e79b-4970-90f8-903c51679b71",
                "Snapshot Explorer...",
                "Text used for the direct link in Related Tasks of Offline Param");

            taskitemSnapshotExplorer.Image = (Image)resourceManager.GetImage(
                "Adm2Controls.Images",
                "RelatedTasks.Icon",
                "dc826c69-1b23-40ab-9d35-5d8e0e3f9b8f");

            // localize tabcards
            tabpageSystemConfiguration.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TabpageSystemConfiguration.Caption",
                "5dbc75ee-c1ac-483e-a847-371298e19a01",
                "System Configuration",
                "Caption that is shown on System Configuration Tabcard (Offline Param.)");

            tabpageSystemSegmentConfiguration.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TabpageSystemSegmentConfiguration.Caption",
                "7e980907-df78-4269-8505-07c5b37c600a",
                "Segment Configuration",
                "Caption that is shown on Segment Configuration Tabcard on System Level (Offline Param.)");

            tabpageSegmentConfiguration.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TabpageSegmentConfiguration.Caption",
                "03f4998c-6944-4b86-a1c2-4c5f78c8e88c",
                "Segment Configuration",
                "Caption that is shown on Segment Configuration Tabcard (Offline Param.)");

            tabpageSegmentFieldDevices.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TabpageSegmentFieldDevices.Caption",
                "8d178dac-1f0c-48ec-9a42-71317edae961",
                "Field Devices",
                "Caption that is shown on Segment Field Devices Tabcard (Offline Param.)");

            tabpageSegmentTopologySettings.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TabpageSegmentTopologySettings.Caption",
                "806bbe73-d578-47e1-a4b8-fab154b121b2",
                "Segment Topology Settings",
                "Caption that is shown on Segment Topology Settings Tabcard (Offline Param.)");

            // localize sections
            sectionSystemConfGeneral.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionXXXGeneral.Caption",
                "b2864563-70e6-40a4-a7fa-6ee9132b8123",
                "General",
                "Caption used for General section on System Configuration Tab (Offline Param.)");

            sectionSystemConfMotherboard.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemConfigurationMotherboard.Caption",
                "84eb6c4c-fa76-4ec3-8066-522be8239f30",
                "Motherboard Configuration",
                "Caption used for Motherboard Configuration section on System Configuration Tab (Offline Param.)");

            sectionSystemConfPowerSupplies.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemConfigurationPowerSupplies.Caption",
                "2266d1ff-0f06-4112-a1ef-79809a0abc1d",
                "Motherboard Bulk Supply Input Voltages",
                "Caption used for Power Supply Voltage section on System Configuration Tab (Offline Param.)");

            sectionSystemSegmentConfSegment1.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemSegmentConfigSegment1.Caption",
                "1cb93539-36d0-4f26-a98c-11fada9ade65",
                "Segment 1",
                "Caption used for Segment 1 section on Segment Configuration Tab on System Level (Offline Param.)");

            sectionSystemSegmentConfSegment2.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemSegmentConfigSegment2.Caption",
                "54e1609c-12d5-41a3-8fe3-1067a8b87a60",
                "Segment 2",
                "Caption used for Segment 2 section on Segment Configuration Tab on System Level (Offline Param.)");

            sectionSystemSegmentConfSegment3.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemSegmentConfigSegment3.Caption",
                "c978e476-fb2e-451b-a56d-35c76b2cf55a",
                "Segment 3",
                "Caption used for Segment 3 section on Segment Configuration Tab on System Level (Offline Param.)");

            sectionSystemSegmentConfSegment4.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSystemSegmentConfigSegment4.Caption",
                "f3652521-6af7-4374-b3ae-21748e8c5a57",
                "Segment 4",
                "Caption used for Segment 4 section on Segment Configuration Tab on System Level (Offline Param.)");

            sectionSegmentConfigurationGeneral.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionXXXGeneral.Caption",
                "9cd5869c-102c-4c95-aca0-ca849c199916",
                "General",
                "Caption used for General section on Segment Configuration Tab (Offline Param.)");

            sectionSegmentConfigurationPowerSupplies.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSegmentConfigurationPowerSupplies.Caption",
                "2f262e37-0047-4e80-8958-bd9e5770d7b4",
                "Fieldbus Power Supply Module Properties",
                "Caption used for Power Supply section on Segment Configuration tab (Offline Param.)");

            sectionSegmentConfigurationPhysicalLayer.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSegmentConfigurationPhysicalLayer.Caption",
                "76d55f57-1382-4a34-b33f-6915b585d9bf",
                "Fieldbus Physical Layer Settings",
                "Caption used for Physical Layer section on Segment Configuration tab (Offline Param.)");

            sectionSegmentFieldDevicesGeneral.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionXXXGeneral.Caption",
                "9443263f-c0ad-4eb1-b524-c5098021991e",
                "General",
                "Caption used for General section on Segment Field Devices Tab (Offline Param.)");

            sectionSegmentFieldDevicesConfigured.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSegmentFieldDevicesConfigured.Caption",
                "bcf1ff82-6486-43ce-8c02-b4949f5876eb",
                "Configured Field Devices",
                "Caption used for Configured Devices section on Field Devices tab on Segment level (Offline Param.)");

            sectionConfNodesSettingsGeneral.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionXXXGeneral.Caption",
                "6ac10f3c-53d5-47dd-b74f-682f6f79aa61",
                "General",
                "Caption used for General section on Configured Field Devices view (Offline Param.)");

            sectionConfNodesSettingsDeviceInfo.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionConfNodesSettingsDeviceInfo.Caption",
                "2620c83c-668a-4c9d-b0e0-768ad3f5513a",
                "Device Information",
                "Caption used for FF Device Information section on Configured Field Devices view (Offline Param.)");

            sectionConfNodesSettingsSettings.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionConfNodesSettingsSettings.Caption",
                "2f504dc7-657a-4514-b9d1-97aafe56e9e2",
                "Settings",
                "Caption used for Settings section on Configured Field Devices view (Offline Param.)");

            sectionDisabledSegmentSettingsGeneral.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionXXXGeneral.Caption",
                "4448b627-4c29-4664-9d51-92d1c7fa0289",
                "General",
                "Caption used for General section on Disabled Segment view (Offline Param.)");

            sectionDisabledSegmentSettingsConfiguration.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionDisabledSegmentSettingsConfiguration.Caption",
                "8c0e11fb-c9d4-4d05-a709-75b71df50f26",
                "Configuration",
                "Caption used for Configuration section on Disabled Segment view (Offline Param.)");

            sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.Text = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "SectionSegmentOverviewDiagnostics.Caption",
                "264856e2-0fdc-4e97-ba26-d2dfc2e9c16b",
                "Segment Diagnostics",
                "Caption used for Diagnostics section on Disabled Segment view (Offline Param.)");

            // localize controls
            containerSystemConfMotherboardType.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "ContainerSystemConfigurationMotherboardType.Label",
                "6ba5793f-443b-4590-a9f3-f31f175f1fe5",
                "Motherboard Type",
                "Label used for Motherboard type container in System Configuration (Offline Param.)");

            comboboxSystemConfExpectedMotherboardType.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "XXX.Expected.Label",
                "ff8da2ac-369c-4515-bdbe-4febb497bd43",
                "Expected",
                "Label used for expected Motherboard type in System Configuration (Offline Param.)");

            containerSegmentConfModuleAProperties.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "ContainerSegmentConfigurationModuleAType.Label",
                "a45bae33-974a-4ce7-8ca5-ab989bed00c6",
                "Module A",
                "Label used for Module A type container in Segment Configuration (Offline Param.)");

            comboboxSegmentConfExpectedModuleAType.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "XXX.Expected.Label",
                "e15d79db-0655-4d88-bc51-158a3f2e59c8",
                "Expected",
                "Label used for expected Module A type in Segment Configuration (Offline Param.)");

            containerSegmentConfModuleBProperties.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "ContainerSegmentConfigurationModuleBType.Label",
                "1b8263c7-ed78-4682-adeb-139ad5eae7b5",
                "Module B",
                "Label used for Module B type container in Segment Configuration (Offline Param.)");

            comboboxSegmentConfExpectedModuleBType.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "XXX.Expected.Label",
                "caab6329-1a43-45d9-9159-29c03c60e0d0",
                "Expected",
                "Label used for expected Module B type in Segment Configuration (Offline Param.)");

            alarmSegmentConfModuleAFailure.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "AlarmModuleAFailure.Label",
                "3c51bc04-689e-44ec-8aa1-9e366fdd32a3",
                "Module A Failure Alarm",
                "Label used for Module A Failure Alarm Checkbox in Segment Configuration (Offline Param.)");

            alarmSegmentConfModuleBFailure.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "AlarmModuleBFailure.Label",
                "ee287805-335a-4760-b0ee-9df332f6d908",
                "Module B Failure Alarm",
                "Label used for Module B Failure Alarm Checkbox in Segment Configuration (Offline Param.)");

            alarmSegmentConfModuleMismatch.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "AlarmModuleMismatch.Label",
                "61af0b61-d621-4a13-8e04-82b0aa959075",
                "Module Mismatch Alarm",
                "Label used for Module Mismatch Alarm in Segment Configuration (Offline Param.)");

            alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "AlarmConfiguredInactiveDevices.Label",
                "47d86f1d-cd15-48a6-a66c-40651a672d6d",
                "Inactive Configured Devices Alarm",
                "Inactive Configured Devices Alarm in Field Devices Configuration (Offline Param.)");

            alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "AlarmUnconfiguredActiveDevices.Label",
                "6bdd2f25-a1fc-4122-a041-d76d36663bf7",
                "Unconfigured Active Devices Alarm",
                "Label used for Unconfigured Active Devices Alarm in Field Devices Configuration (Offline Param.)");

            alarmSegmentTrunkAlarm.LabelSettings.FixedText = resourceManager.GetString(
                "Adm.OnlineGui.Strings",
                "TrunkAlarm.Label",
                "187a32db-c225-4e74-9497-f6ade0867637",
                "Trunk Alarm",
                "Label for trunk alarm settings/state");

            // add diagnostics message
            MessageTemplate message = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate("", "");
            message.Text = this.resourceManagerProvider.ResourceManager.GetString(
                "DataTypes.Strings",
                "DiagnosticMessages.Segment.Disabled",
                "3ea61a08-ad4b-47a9-adb9-058148286b79",
                "The segment is currently disabled.",
                "Text used in Disabled Segment View in Offline Param to indicate that the segment is disabled.");
            message.Image = (Image)this.resourceManagerProvider.ResourceManager.GetImage(
                "Namur.Icons",
                "DeviceStatus.Disabled",
                "398b73b5-6971-4a51-a203-123ae075cdaf");
            this.messageareaDisabledSegmentDiagnostics.Messages.Add(message);
        }

        private void TreeviewDeviceNavigation_DeviceLevelChanged(object sender, DeviceLevelChangedEventArgs e)
        {
            // Hide all device level panels
            this.panelSystemLevel.Visible = false;
            this.panelSystemLevel.DataPathValid = false;

            this.panelDisabledSegmentLevel.Visible = false;
            this.panelDisabledSegmentLevel.DataPathValid = false;

            this.panelSegmentLevel.Visible = false;
            this.panelSegmentLevel.DataPathValid = false;

            this.panelConfiguredNodeLevel.Visible = false;
            this.panelConfiguredNodeLevel.DataPathValid = false;

            // Decide which device level panel should be shown
            switch( e.DeviceLevel)
            {

                case DeviceLevel.System:
                    this.panelSystemLevel.Visible = true;
                    this.panelSystemLevel.DataPathValid = true;
                    break;

                case DeviceLevel.Segment:
                    this.panelSegmentLevel.Visible = true;
                    this.panelSegmentLevel.DataPathValid = true;
                    break;

                case DeviceLevel.DisabledSegment:
                    this.panelDisabledSegmentLevel.Visible = true;
                    this.panelDisabledSegmentLevel.DataPathValid = true;
                    break;

                case DeviceLevel.ConfiguredNode:
                    this.panelConfiguredNodeLevel.Visible = true;
                    this.panelConfiguredNodeLevel.DataPathValid = true;
                    break;

                case DeviceLevel.UnconfiguredNode:
                    DbC.Fail(this, "UnconfiguredNode level is not valid in Offline Parameterization!", null);       // This should not appear in Offline Param since there are no "real" unconfigured nodes.
                    break;

                default:
                    break;
            }
        }

        private void TaskitemSnapshotExplorer_Click(object sender, EventArgs e)
        {
            this.dtmFunctionController.ExecuteFunction(sender as Control);
        }
    }
}
