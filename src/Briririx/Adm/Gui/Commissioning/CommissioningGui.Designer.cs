namespace Briririx.Adm.Gui.Commissioning
{
    using PrireLin.Frameworks;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
    using PrireLin.Components.GUI.NativeControls;
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using PrireLin.Components.GUI.Xceed.Grid;
    using Xceed.Grid;
    
    public partial class CommissioningGui : BaseForm
    {
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            // Determine Resource Manager first
            BrinoLin.Infrastructure.Localization.IResourceManager rm = this.resourceManagerProvider.ResourceManager;

            // The Wizard Control must show status info on the right side
            this.wizardCommissioning.ActionAreaMessageTooltipStyle = true;

            // Commissioning Wizard Main page texts
            this.defaultWizardMainPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardMainPage.StepTitle", "3dcd27bb-4c1f-424c-adeb-afef30abe6ee", "Starting Automated Commissioning", "StepTitle of Commissioning Wizard main page: Starting Automated Commissioning");
            this.defaultWizardMainPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardMainPage.StepDescription", "06278184-4517-4665-9799-7ad1a187c948", "Please start the Automated Commissioning procedure for the System or for a Segment. Disable a Segment if its monitoring is not required.", "StepDescription of Commissioning Wizard main page: Starting Automated Commissioning");
            
            this.defaultWizardMainPageMobile.StepTitle = rm.GetString("Commissioning.Strings", "WizardMainPageMobile.StepTitle", "ca0f3366-c925-48a4-a684-06985171cdbf", "Starting Automated Commissioning", "StepTitle of Commissioning Wizard Mobile main page: Starting Automated Commissioning");
            this.defaultWizardMainPageMobile.StepDescription = rm.GetString("Commissioning.Strings", "WizardMainPageMobile.StepDescription", "373b8686-4d65-4385-b9a1-5fe548ee8824", "Please start the Automated Commissioning procedure for the DM-AM.", "StepDescription of Commissioning Wizard Mobile main page: Starting Automated Commissioning");                       

            // System Commissioning Wizard, page 1
            this.defaultWizardSystemPage1.StepTitle = rm.GetString("Commissioning.Strings", "WizardSystemPage1.StepTitle", "1d2c674b-18bc-4010-a116-9f6edb8774fb", "Verifying the Motherboard Properties", "StepTitle of 1st page in SystemWizard: Verifying the Motherboard Properties");
            this.defaultWizardSystemPage1.StepDescription = rm.GetString("Commissioning.Strings", "WizardSystemPage1.StepDescription", "c76d85c7-2572-4ecf-bfa2-6139603de322", "Please verify the Motherboard configuration and the current status of the Bulk Power Supply Input Voltages against abnormalities.", "StepDescription of 1st page in SystemWizard: Verifying the Motherboard Properties");

            // System Commissioning Wizard, page 2
            this.progressWizardSystemPage2.StepTitle = rm.GetString("Commissioning.Strings", "WizardSystemPage2.StepTitle", "43d8f846-19a3-4fb7-9768-d33daa2b31ab", "Recording Motherboard Data", "StepTitle of 2nd page in SystemWizard: Recording Motherboard Data");
            this.progressWizardSystemPage2.StepDescription = rm.GetString("Commissioning.Strings", "WizardSystemPage2.StepDescription", "dad0b86d-f34e-42bb-8cd8-3875cf16184a", "Please wait until the Motherboard Data has been recorded.", "StepDescription of 2nd page in SystemWizard: Recording Motherboard Data");

            // System Commissioning Wizard, page 3
            this.defaultWizardSystemPage3.StepTitle = rm.GetString("Commissioning.Strings", "WizardSystemPage3.StepTitle", "b65fcb78-653a-4853-bb5c-9423ae82c8c9", "Reviewing the Motherboard Data", "StepTitle of 3rd page in SystemWizard: Reviewing the Motherboard Data");
            this.defaultWizardSystemPage3.StepDescription = rm.GetString("Commissioning.Strings", "WizardSystemPage3.StepDescription", "d5e8aafe-cb41-4323-8295-1714771fedf1", "Please verify the calculated min. and max. limit values and modify them if necessary.", "StepDescription of 3rd page in SystemWizard: Reviewing the Motherboard Data");

            // System Commissioning Wizard, page 4
            this.progressWizardSystemPage4.StepTitle = rm.GetString("Commissioning.Strings", "WizardSystemPage4.StepTitle", "ef5d0949-56e9-4814-a5c6-7d7b99b5a1d2", "Downloading and completion of the configuration", "StepTitle of 4th page in SystemWizard: Downloading and completion of the configuration");
            this.progressWizardSystemPage4.StepDescription = rm.GetString("Commissioning.Strings", "WizardSystemPage4.StepDescription", "229e05b0-e42b-4549-a1de-a956e03cfac5", "Please wait until the configuration has been transferred to the module.", "StepDescription of 4th page in SystemWizard: Downloading and completion of the configuration");

            // System-before-Segment Page of Segment Commissioning Wizard
            this.defaultWizardSystemBeforeSegmentPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardSystemBeforeSegmentPage.StepTitle", "dcf374e6-4121-489f-9910-ddc9e0ec4f29", "System Commissioning before Segment Commissioning", "StepTitle of wizard page which is shown if Segment Commissioning was started before System Commissioning was executed");
            this.defaultWizardSystemBeforeSegmentPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardSystemBeforeSegmentPage.StepDescription", "874bb9c9-8d62-409c-b174-a27674e7ee59", "Please run System Commission Wizard first.", "StepDescription of wizard page which is shown if Segment Commissioning was started before System Commissioning was executed");
            
            // Segment Commissioning Wizard, page 0 (InitFieldDeviceTagging)
            this.progressWizardSegmentPageInitFieldDeviceTagging.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepTitle", "75acc5ac-ccdb-461b-8a68-59b467d0c929", "Initializing Field Device Tagging", "StepTitle of initial Field Device tagging page in SegmentWizard");
            this.progressWizardSegmentPageInitFieldDeviceTagging.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepDescription", "5ffc3bcb-970b-4cdb-942c-528ec49fc46d", "Please wait until field device tagging is initialized.", "StepDescription of initial Field Device tagging page in SegmentWizard");
            
            // Segment Commissioning Wizard, page 1
            this.defaultWizardSegmentPage1.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage1.StepTitle", "631e9949-e5e9-42aa-b8e8-f057aaa04025", "Setting Field Devices Tags", "StepTitle of 1st page in SegmentWizard: Setting Field Devices Tags");
            this.defaultWizardSegmentPage1.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage1.StepDescription", "7896a907-591e-4a63-9f1b-aa4c40e9768b", "Please enter the Tag Names of the listed Field Devices or let them read automatically via a supported Host Interface.", "StepDescription of 1st page in SegmentWizard: Setting Field Devices Tags");

            // Segment Commissioning Wizard, page 1A (InitMonitoringData)
            this.progressWizardSystemPageInitMonitoring.StepTitle = this.progressWizardSegmentPageInitMonitoring.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitMonitoring.StepTitle", "9674036e-01f2-4cf1-a23b-b83dc556709d", "Initializing Data for Diagnostic Overview", "StepTitle of initial Diagnostic Data page in SegmentWizard");
            this.progressWizardSystemPageInitMonitoring.StepDescription = this.progressWizardSegmentPageInitMonitoring.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitMonitoring.StepDescription", "18dd520b-58e4-4eab-90fb-c83115ab6ffa", "Please wait until diagnostic data is initialized.", "StepDescription of initial Diagnostic Data page in SegmentWizard");
            
            // Segment Commissioning Wizard, page 2
            this.defaultWizardSegmentPage2.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage2.StepTitle", "62d0f917-23f2-4f1f-9bf6-8c319f235676", "Reviewing and controlling the Diagnostic Data", "StepTitle of 2nd page in SegmentWizard: Reviewing and controlling the Diagnostic Data");
            this.defaultWizardSegmentPage2.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage2.StepDescription", "d3d53946-9868-4a75-a3aa-e0f944bd737b", "Please verify the Diagnostic Data against abnormalities. Eliminate all problems first before you continue.", "StepDescription of 2nd page in SegmentWizard: Reviewing and controlling the Diagnostic Data");
            
            // Segment Commissioning Wizard, page 3
            this.progressWizardSegmentPage3.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage3.StepTitle", "75f5881c-2668-4a46-bbf8-9ed99c54f010", "Recording Physical Layer Data", "StepTitle of 3rd page in SegmentWizard: Recording Physical Layer Data");
            this.progressWizardSegmentPage3.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage3.StepDescription", "8ae2c78d-3459-4e33-9eeb-11b18210af3c", "Please wait until the Physical Layer Data has been recorded.", "StepDescription of 3rd page in SegmentWizard: Recording Physical Layer Data");

            // Segment Commissioning Wizard, page 4
            this.defaultWizardSegmentPage4.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage4.StepTitle", "25cfa599-1bf5-417c-a780-80960e2c365c", "Reviewing the Physical Layer Measurement Report", "StepTitle of 4th page in SegmentWizard: Reviewing the Physical Layer Measurement Report");
            this.defaultWizardSegmentPage4.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage4.StepDescription", "78a8f89f-2b27-45ab-a41f-ddd17a0d344c", "Please follow up the built Measurement Report. It will be saved now and be accessible in the Snapshort Explorer afterwards.", "StepDescription of 4th page in SegmentWizard: Reviewing the Physical Layer Measurement Report");

            // Segment Commissioning Wizard, page 5
            this.defaultWizardSegmentPage5.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.StepTitle", "46720e2a-1c81-4fc4-a949-e0e8c4beb5af", "Setting the Advanced Diagnostic Module's configuration", "StepTitle of 5th page in SegmentWizard: Setting the Advanced Diagnostic Module's configuration");
            this.defaultWizardSegmentPage5.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.StepDescription", "ddc389a0-31d5-4c7e-973d-58c81f9fd546", "Please verify the calculated min. and max. limit values and modify them if necessary. Confirm to initiate the Diagnostic Module's configuration.", "StepDescription of 5th page in SegmentWizard: Setting the Advanced Diagnostic Module's configuration");

            // Segment Commissioning Wizard, page 6
            this.progressWizardSegmentPage6.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPage6.StepTitle", "53a8370b-af4f-49ee-935a-f4750c0ce8e3", "Downloading and completion of the configuration", "StepTitle of 6th page in SegmentWizard: Downloading and completion of the configuration");
            this.progressWizardSegmentPage6.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPage6.StepDescription", "9ceb7683-7952-436b-a489-8cbd6b96e46a", "Please wait until the configuration has been transferred to the module.", "StepDescription of 6th page in SegmentWizard: Downloading and completion of the configuration");

            this.defaultWizardSegmentSnapshotOverviewPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepTitle", "0fd6210d-5ced-4861-9b59-41d2bbd98fc5", "Snapshot Overview", "StepTitle of Commissioning Wizard Snapshot overview page: Snapshot Overview");
            this.defaultWizardSegmentSnapshotOverviewPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepDescription", "1eac4d98-9c75-4689-a463-e727e229497c", "Please type in an appropriate description for the Snapshot Report to be generated.", "StepDescription of Commissioning Wizard Snapshot overview page: Snapshot Overview");

            // Commissioning Wizard Final page texts
            this.defaultWizardFinalPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardFinalPage.StepTitle", "3e4a101d-2d80-434c-970a-45b727f2912e", "Commissioning completed", "StepTitle of Commissioning Wizard final page: Commissioning completed");
            this.defaultWizardFinalPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardFinalPage.StepDescription", "88ed4aeb-5e24-40cf-8107-ecbda8da6491", "The commissioning procedure has finished.", "StepDescription of Commissioning Wizard final page: Commissioning completed");

            // Commissioning Wizard Segment Topology page texts
            this.defaultWizardSegmentTopologyPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentTopologyPage.StepTitle", "9c971f42-ef6f-433e-84c5-500006a200f5", "Segment Topology", "StepTitle of Commissioning Wizard Segment Topology page: Segment Topology");
            this.defaultWizardSegmentTopologyPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentTopologyPage.StepDescription", "ac3d44e1-ad39-48bd-acf6-8d85e59644a7", "Please state the Segment's topology precisely as possible.", "StepDescription of Commissioning Wizard Segment Topology page: Segment Topology");

            // Commissioning Wizard Cancel page texts
            this.progressWizardCancelPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardCancelPage.StepTitle", "e4859c9b-1441-4133-9b80-ffcddd3ce37c", "Canceling Commissioning", "StepTitle of Commissioning Wizard Cancel page: Canceling Commissioning");
            this.progressWizardCancelPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardCancelPage.StepDescription", "8916f2d3-29da-4b26-b18c-531d30063602", "Please wait until the commissioning procedure has been canceled.", "StepDescription of Commissioning Wizard Cancel page: Canceling Commissioning");

            // Commissioning Wizard Segment InitCommissioning page texts
            this.progressWizardSegmentPageInitCommissioning.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitCommissioning.StepTitle", "d99d8e2a-59a4-4847-9f8a-8f6a1f75913c", "Initialize Segment Commissioning", "StepTitle of Commissioning Wizard Segment Init Commissioning page: Initialize Segment Commissioning");
            this.progressWizardSegmentPageInitCommissioning.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentPageInitCommissioning.StepDescription", "165e4f8a-9864-4093-9d58-4bc90799b8eb", "Please wait until the segment commissioning procedure has been initialized.", "StepDescription of Commissioning Wizard Segment Init Commissioning page: Initialize Segment Commissioning");
            
            // Commissioning Wizard Segment Osci Records page texts
            this.progressWizardSegmentOsciRecordsPage.StepTitle = rm.GetString("Commissioning.Strings", "WizardSegmentOsciRecordsPage.StepTitle", "9f716061-9191-4b76-98a9-f1270a2f14f3", "Performing Oscilloscope Recordings", "StepTitle of Commissioning Wizard Segment Osci Records page: Performing Oscilloscope Recordings");
            this.progressWizardSegmentOsciRecordsPage.StepDescription = rm.GetString("Commissioning.Strings", "WizardSegmentOsciRecordsPage.StepDescription", "74cbbf53-1304-4fcd-b5b5-24ba9398d6c2", "Please wait until the Oscilloscope Recordings have been finished.", "StepDescription of Commissioning Wizard Segment Osci Records page: Performing Oscilloscope Recordings");
             
            
            // Buttons
            this.buttonSystemCommissioning.Text = rm.GetString("Commissioning.Strings", "WizardMainPage.Button.SystemCommissioning", "569a5f84-7320-4f8b-b0d7-bd793417b88a", "System Commissioning", "Button Text");
            string SegmentCommissioningButtonText = rm.GetString("Commissioning.Strings", "WizardMainPage.Button.SegmentCommissioning", "5415eb36-7498-41d3-a425-316c2af60f0f", "Segment {0}", "Segment Commissioning Start Button Text");
            this.buttonSegment1Commissioning.Text = string.Format(SegmentCommissioningButtonText, "1");
            this.buttonSegment2Commissioning.Text = string.Format(SegmentCommissioningButtonText, "2");
            this.buttonSegment3Commissioning.Text = string.Format(SegmentCommissioningButtonText, "3");
            this.buttonSegment4Commissioning.Text = string.Format(SegmentCommissioningButtonText, "4");
                        
            // Grouping Sections
            this.parameterSectionFinalPageSummary.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardFinalPage.ParameterSection.Summary", "fe2661d8-3f7a-4a07-88d8-dcd8de095f6c", "Summary", "Parameter Section Title");
            this.parameterSectionMainPageGeneral.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardMainPage.ParameterSection.General", "268168b1-b34f-48b5-a937-e930fb2867df", "General", "Parameter Section Title");
            this.parameterSectionMainPageSystemCommissioning.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardMainPage.ParameterSection.SystemCommissioning", "9ddab5e2-c64a-424f-877e-a61cd4846ee8", "System Commissioning", "Parameter Section Title");
            this.parameterSectionMainPageSegmentCommissioning.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardMainPage.ParameterSection.SegmentCommissioning", "7339c248-ee5c-4b33-bdc7-24b7d38b0cf2", "Segment Commissioning", "Parameter Section Title");
            this.parameterSectionMainPageMobileGeneral.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardMainPageMobile.ParameterSection.General", "f7148737-baf9-4b70-9eed-029b6ac4deb5", "General", "Parameter Section Title");
            this.parameterSectionSystemPage1MotherboardConfiguration.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSystemPage1.ParameterSection.MotherboardConfiguration", "6f38f492-8e58-44c7-817e-8ce30afea048", "Motherboard Measurement", "Parameter Section Title");
            this.parameterSectionSystemPage3MotherboardBulkSupplyInputVoltages.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSystemPage3.ParameterSection.MotherboardBulkSupplyInputVoltages", "971f5137-c5df-4294-81b7-63738a615637", "Motherboard Bulk Supply Input Voltages", "Parameter Section Title");
            this.parameterSectionSystemPage3MotherboardConfiguration.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSystemPage3.ParameterSection.MotherboardConfiguration", "efb234a7-df93-4945-9eb1-8f9acda58a18", "Motherboard Configuration", "Parameter Section Title");
            this.parameterSectionSystemBeforeSegmentPage.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSystemBeforeSegmentPage.ParameterSection.SystemCommissioning", "bb4c57e9-7bb9-40c3-8b24-3b0a0868c7ff", "System Commissioning", "Parameter Section Title");
            this.parameterSectionSegmentPage1SegmentConfiguration.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage1.ParameterSection.SegmentConfiguration", "f17977b8-5ea8-4dc3-898c-327677a2e047", "Segment Configuration", "Parameter Section Title");
            this.parameterSectionSegmentPage5NodeConfiguration.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.NodeConfiguration", "559b93a4-1f2e-42f7-8609-71d2dae3606d", "Field Device Configuration", "Parameter Section Title");
            this.parameterSectionSegmentPage5NodesSignalLevelLimitValues.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.NodesSignalLevelLimitValues", "c40530b3-5256-409e-ac1e-2acf627ebfeb", "Nodes Signal Level Limit Values", "Parameter Section Title");
            this.parameterSectionSegmentPage5SegmentConfiguration.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.SegmentConfiguration", "3380ec09-26de-4b36-821e-c95b21ab48fe", "Segment Configuration", "Parameter Section Title");
            this.parameterSectionSegmentPage5SegmentLimitValues.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.SegmentLimitValues", "e0fbd01f-861b-4384-b9a8-82685963ef0f", "Segment Limit Values", "Parameter Section Title");
            this.parameterSectionFinalPageRelayOutputSettings.HeaderCaption.Text = rm.GetString("Commissioning.Strings", "WizardFinalPage.ParameterSection.RelayOutputSettings", "ab1e8923-738d-40e1-970e-9e78fdf2dbaf", "HD2-DM-A.RO Settings", "Parameter Section Title");

            // Tab Pages
            this.extendedTabPageDetailView.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage2.OverviewTabPage.Title", "1203c088-8da5-4548-bd1d-bc180fb41c6e", "Detail View", "Tab Page Title");
            this.extendedTabPageDeviceSignalLevels.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage2.DeviceSignalLevelsTabPage.Title", "9c46f19c-1c61-498e-aaca-e370e88bb45e", "Device Signal Levels", "Tab Page Title");
            this.extendedTabPageOverview.Text = rm.GetString("Commissioning.Strings", "WizardSegmentPage2.DetailsTabPage.Title", "c148eb14-5510-4298-996f-a616ca823191", "Overview", "Tab Page Title");

            #region TabPage 1, 3, 5

            InitializeSystemPage3VoltagesGrid();
            InitializeSegmentPage5SegmentLimitValuesGrid();
            InitializeSegmentPage5NodesSignalLevelLimitValuesGrid();

            #endregion

            // WARNINGS MESSAGES, User Dialog Texts

            // Determine Image
            System.Drawing.Bitmap errorIcon = rm.GetImage("DataTypes.Images", "Snapshot.QualityOos", "736536ca-b195-45a3-8246-5cb722544f65");

            #region WARNINGS MESSAGES

            // Warning: not all warnings are ignored
            string sTaggingAllWarningsIgnored = rm.GetString("Commissioning.Strings", "WizardSegmentPage1.AllWarningsIgnored", "88717e49-5e21-44f1-bc5e-fa0be670e938", "You have to ignore all warnings to proceed!", "Warning: Not all warnings are ignored");

            messageTaggingAllWarningsIgnored = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(
                sTaggingAllWarningsIgnored, 
                "", 
                errorIcon);

            sTaggingAllWarningsIgnored = rm.GetString("Commissioning.Strings", "WizardSegmentPage1.IgnoreAllWarnings", "4b7cf763-603b-4b39-93bc-34502f76e90e", "Ignore all warnings", "Warning: Not all warnings are ignored");

            this.messageTaggingAllWarningsIgnored.Commands.Add(new PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand(sTaggingAllWarningsIgnored, this.CommandTaggingIgnoreActiveNodeWarnings));

            #endregion

            #region MESSAGE BOX STRINGS

            _errorMsgShowReportTitle = new BrinoLin.Infrastructure.Localization.LocalizedString("Commissioning.Strings", "ErrorMessage.ShowReport.Title", "877913d1-5e46-4c4b-9dd2-6b3a9f7ea307", "Show report", "Title for the messagebox that is shown, when an error occurred while attempting to show the selected report.");
            _errorMsgShowReportText = new BrinoLin.Infrastructure.Localization.LocalizedString("Commissioning.Strings", "ErrorMessage.ShowReport.Text", "00000000-0003-0000-0012-00000000000E", "An error occurred while attempting to show the generated report!", "Text for the messagebox that is shown, when an error occurred while attempting to show the generated report.");

            #endregion

            #region MISC


            this.advancedLabelSystemBeforeSegmentPage.Text = rm.GetString("Commissioning.Strings", "WizardSystemBeforeSegmentPage.Label", "de056a7c-6e41-4fc4-859a-17caf030155b", "It is highly recommended to run System Commissioning before starting a Segment Commissioning run.", "Warning message of System-before-Segment-Page wizard page which is shown if Segment Commissioning was started before System Commissioning was executed");


            this.alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = rm.GetString("Commissioning.Strings", "AlarmConfiguredInactiveDevices.Label", "89bbe167-3c3b-42ed-8de4-d2203af52cc7", "Inactive Configured Devices Alarm", "Inactive Configured Devices Alarm in Field Devices Configuration (Commissioning Wizard)");
            this.alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = rm.GetString("Commissioning.Strings", "AlarmUnconfiguredActiveDevices.Label", "538df3bf-f7be-4548-b3f1-f76a38dcba97", "Unconfigured Active Devices Alarm", "Label used for Unconfigured Active Devices Alarm in Field Devices Configuration (Commissioning Wizard)");
            this.alarmEditorControlTrunkAlarm.LabelSettings.FixedText = rm.GetString("Commissioning.Strings", "TrunkAlarm.Label", "883e558a-b308-40f6-aaac-1ea01453fb3a", "Trunk Alarm", "Label used for Trunk Alarm in Segment Configuration (Commissioning Wizard)");

            #endregion
        }
    }
}
