/*
 * Builds a commissioning wizard form that leads through segment steps on progress pages, where the
 * user waits, and default pages, where the user enters or reviews data. The constructor creates
 * the designer controls and attaches handlers to the guiManager lifecycle events. The Initializing
 * handler then runs the wizard setup once and makes the wizard visible. Text is assigned
 * separately, in the resource manager provider's initialization callback. That callback reads one
 * IResourceManager and writes localized captions, step titles, step descriptions and messages into
 * the controls declared at the end. It also stores a warning message template and two report error
 * strings in fields for later use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using CoDIA;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes;
using Briririx.Services;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;

namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
    public partial class CommissioningWizard : BaseForm
    {
        // index of wizard page, that cancel button navigates to
        private int _cancelWizardPageIndex;

        /// <summary>
        /// Write-lock state for the form: an observer, plus a message template and the command
        /// offered with that message, held as fields so they live as long as the form instance.
        /// </summary>
        private Observer _writeLockObserver;
        private MessageTemplate messageTemplateWritelock;
        private MessageCommand cmdRemoveWriteLock;
        /// <summary>
        /// Warning message whose texts use WizardSegmentPage1 keys, the same prefix as the field
        /// device tagging page. It is created in OnResourceManagerProviderInitialization together
        /// with its command, so it stays null until that callback has run.
        /// </summary>
        private MessageTemplate _messageTaggingAllWarningsIgnored;
        private Observer _snapshotReportObserver;

        private string _resourcesPath;
        /// <summary>
        /// Title and text for the error message box about showing a report. Both are
        /// LocalizedString objects created in OnResourceManagerProviderInitialization, so they are
        /// null before that callback runs.
        /// </summary>
        private LocalizedString _errorMsgShowReportTitle;
        private LocalizedString _errorMsgShowReportText;

        #region public methods
        /// <summary>
        /// Creates the designer controls, then subscribes to the three guiManager lifecycle events.
        /// No wizard setup happens here; that waits for the Initializing event.
        /// </summary>
        public CommissioningWizard()
        {
            // Creates the controls declared in the Design region, including wizardCommissioning,
            // which the Initializing handler below reads and changes.
            InitializeComponent();

            //Eventhandler
            guiManager.Initializing += GuiManager_Initializing;
            // Only the Initializing handler detaches itself further down; these two subscriptions
            // are not removed in this constructor.
            guiManager.Initialized += GuiManager_Initialized;
            guiManager.Release += GuiManager_Release;
        }
        #endregion;



        /// <summary>
        /// Runs the wizard setup on the first Initializing event only. It unsubscribes itself
        /// first, so a repeated Initializing event does not call InitializeWizardAdm a second time.
        /// </summary>
        private void GuiManager_Initializing(object sender, EventArgs e)
        {
            // Remove Event
            guiManager.Initializing -= GuiManager_Initializing;

            // Setup comes before the wizard is shown. If InitializeWizardAdm throws, the next line
            // is skipped and Visible is not set to true here.
            InitializeWizardAdm();
            // The wizard becomes visible only once the setup call has returned.
            wizardCommissioning.Visible = true;
        }


        #region resources
        /// <summary>
        /// Localization step: after the base handler runs, reads the provider's resource manager
        /// once and assigns the wizard's captions, tab titles, step titles, step descriptions and
        /// messages. Each GetString call passes a string set name, a key, an identifier, the
        /// English wording and a note on where the text appears. The set name and key together
        /// select the text, so renaming either changes which entry is read.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base call runs before anything below reads
            // resourceManagerProvider.ResourceManager.
            base.OnResourceManagerProviderInitialization(sender, e);

            // One manager instance serves every GetString and GetImage call in this method. Only
            // the two LocalizedString fields near the end are built without it.
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

            // set property for wizard tooltip mode
            wizardCommissioning.ActionAreaMessageTooltipStyle = true;

            // Three string sets are used. Briririx.ZenraFen.Controls.Strings supplies this
            // headline and the segment alarm texts at the end. CommissioningWizard.Strings
            // supplies the start page. Commissioning.Strings supplies the remaining step texts.
            expandoTreeNavigation.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TreeNavigation", "32144245-5ab4-4f9c-8cd4-ffd07a4f219b",
                                                             "Device Navigation",
                                                             "Headline for Tree Navigation in Dgw Commissioning Gui");

            #region WizardStartPage
            // Message area

            // Segment Commissioning
            parameterSectionSegmentCommissioning.HeaderCaption.Text = resourceManager.GetString("CommissioningWizard.Strings", "WizardStartPage.ParameterSection.SegmentCommissioning", "90bdd386-c3fb-4259-86d1-4921cb30feab",
                                                             "Segment Commissioning", "ZENRAFEN Commissioning Wizard Parameter Section Title");

            // The start page hint passes null as the first template argument and the step
            // description as the second, with the information icon from PrireLin.CommonImages. Add
            // puts this template into the message area's Messages collection.
            this.messageareaStartCommissionHint.Messages.Add(new MessageTemplate(null,
                        resourceManager.GetString("CommissioningWizard.Strings", "WizardStartPage.StepDescription", "bc6babf8-e67a-4930-887e-b1381c869731",
                                                  "Please start the automated commissioning procedure for a segment. Disable a segment if its monitoring is not required.",
                                                  "StepDescription of ZENRAFEN Commissioning Wizard start page: Starting Automated Commissioning"),
                                                  resourceManager.GetImage("PrireLin.CommonImages", "IconStyle.Information")));
            #endregion

            #region wizardSegmentPageInitCommissioning
            // Progress pages get texts asking the user to wait. Default pages get texts asking for
            // input or review. Each pair is set here in the order init page, then the page it
            // prepares.
            progressWizardPageInitCommissioning.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitCommissioning.StepTitle", "5a337d75-c921-44b2-898e-589c05b879bf",
                                                                         "Initialize Segment Commissioning",
                                                                         "StepTitle of ZENRAFEN Commissioning Wizard Segment Init Commissioning page: Initialize Segment Commissioning");

            progressWizardPageInitCommissioning.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitCommissioning.StepDescription", "a2a1bfb5-88cf-4aa0-904c-d877f1ccea49",
                                                                    "Please wait until the segment commissioning procedure has been initialized.",
                                                                    "StepDescription of ZENRAFEN Commissioning Wizard Segment Init Commissioning page: Initialize Segment Commissioning");
            #endregion
            #region wizardPageSegmentTopology
            // The topology page uses the WizardSegmentTopologyPage prefix, while the tagging,
            // monitoring, snapshot and configuration pages use numbered WizardSegmentPageN keys.
            // Search both forms when tracing a string.
            defaultWizardPageSegmentTopology.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentTopologyPage.StepTitle", "4255ff93-7f24-4cf2-af32-4be7140060f5",
                                                                                   "Segment Topology",
                                                                                   "StepTitle of ZENRAFEN Commissioning Wizard Segment Topology page: Segment Topology");

            defaultWizardPageSegmentTopology.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentTopologyPage.StepDescription", "0cd22538-07c3-438c-9737-17625652cdbd",
                                                                        "Please state the Segment's topology precisely as possible.",
                                                                        "StepDescription of ZENRAFEN Commissioning Wizard Segment Topology page: Segment Topology");
            #endregion
            #region wizardSegmentPageInitFieldDeviceTagging
            // Key prefixes do not follow field names. This progress page uses
            // WizardSegmentPageInitFieldDeviceTagging, while the tagging page itself and its
            // System Tags section use WizardSegmentPage1.
            progressWizardPageInitFieldDeviceTagging.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepTitle", "43fd7b34-581c-43cd-9c72-a66cb2c177c1",
                                                                         "Initializing Field Device Tagging",
                                                                         "StepTitle of ZENRAFEN initial Field Device tagging page in SegmentWizard");

            progressWizardPageInitFieldDeviceTagging.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepDescription", "49be2bea-1c57-49bf-ac06-115ad617ef98",
                                                                         "Please wait until field device tagging is initialized.",
                                                                         "StepDescription of ZENRAFEN initial Field Device tagging page in SegmentWizard");

            // System topology section
            parameterSectionFieldDeviceTaggingSystemTags.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.ParameterSection.SystemTags", "996238be-74a2-4147-9bb3-e64f6f737757",
                                                             "System Tags", "Parameter Section Title");
            #endregion

            #region wizardPageFieldDeviceTagging
            // WizardSegmentPage1 keys also supply the all-warnings message and its command label
            // further down in this method.
            defaultWizardPageFieldDeviceTagging.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.StepTitle", "c85dd77a-7de1-4e32-b071-8a9d3e519af4",
                                                                     "Setting Field Devices Tags",
                                                                     "StepTitle of 1st page in  ZENRAFEN SegmentWizard: Setting Field Devices Tags");

            defaultWizardPageFieldDeviceTagging.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.StepDescription", "6a7c4d6b-26b3-49d9-bc1f-004a3b3d2c9f",
                                                                      "Please enter the Tag Names of the listed Field Devices or let them read automatically via a supported Host Interface.",
                                                                      "StepDescription of 1st page in  ZENRAFEN SegmentWizard: Setting Field Devices Tags");
            #endregion
            #region wizardSegmentPageInitMonitoring
            // The progress page that prepares the monitoring page uses
            // WizardSegmentPageInitMonitoring keys, separate from the WizardSegmentPage2 keys of
            // the page it precedes.
            progressWizardPageInitMonitoring.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitMonitoring.StepTitle", "7bba7037-7966-4625-879c-1a0a0782f233",
                                                                         "Initializing Data for Diagnostic Overview",
                                                                         "StepTitle of initial Diagnostic Data page in  ZENRAFEN SegmentWizard");

            progressWizardPageInitMonitoring.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitMonitoring.StepDescription", "f38432c9-a732-47cf-bb46-f7a7282e07fd",
                                                                         "Please wait until diagnostic data is initialized.",
                                                                         "StepDescription of initial Diagnostic Data page in  ZENRAFEN SegmentWizard");
            #endregion
            #region wizardPageMonitoring
            // The monitoring page uses WizardSegmentPage2 keys, and so do its three tab titles.
            // Note how the names cross: the SystemSegmentMeasurements tab reads
            // OverviewTabPage.Title with the default Detail View, while the Overview tab reads
            // DetailsTabPage.Title with the default Overview.
            defaultWizardPageMonitoring.StepTitle   = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.StepTitle", "650e4e2d-e155-45b2-9f54-cbaf2b876aa0",
                                                                     "Reviewing and controlling the Diagnostic Data",
                                                                     "StepTitle of 2nd page in ZENRAFEN SegmentWizard: Reviewing and controlling the Diagnostic Data");

            defaultWizardPageMonitoring.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.StepDescription", "300e51e9-4d42-48ad-99d2-72d16eb24e9d",
                                                                      "Please verify the Diagnostic Data against abnormalities. Eliminate all problems first before you continue.",
                                                                      "StepDescription of 2nd page in ZENRAFEN SegmentWizard: Reviewing and controlling the Diagnostic Data");

            // tab page with XControlAbstract
            advancedTabPageMonitoringSystemSegmentMeasurements.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.OverviewTabPage.Title", "2484c590-5209-4b5e-abe1-27b8a5555e08", "Detail View", "Tab Page Title");

            // tab page with XControlAbstract
            advancedTabPageMonitoringDeviceSignalLevels.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.DeviceSignalLevelsTabPage.Title", "27a0ce1f-5010-40e3-86a1-2b600b07bcb5", "Device Signal Levels", "Tab Page Title");

            // tab page details 
            advancedTabPageMonitoringOverview.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.DetailsTabPage.Title", "e642bd53-032e-4ad2-9b76-67a15d18253e", "Overview", "Tab Page Title");

            // Icon for the all-warnings message, read from the DataTypes.Images set under
            // Snapshot.QualityOos. This GetImage call passes an identifier as a third argument,
            // unlike the two-argument call used for the start page icon.
            System.Drawing.Image img = resourceManager.GetImage("DataTypes.Images", "Snapshot.QualityOos", "27e7554b-ad2d-4864-8732-1050d6813cd9");

            // msgText first holds the warning sentence and is reused two lines later for the
            // command label.
            string msgText = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.AllWarningsIgnored", "7da1179c-cc40-45a7-9d5f-0d5846a600d5",
                                                          "You have to ignore all warnings to proceed!", "Warning: Not all warnings are ignored");
            // The warning text goes in the first template argument and an empty string in the
            // second, the reverse of the start page hint, which passes null first and its text
            // second.
            _messageTaggingAllWarningsIgnored = new MessageTemplate(msgText, "", img);
            // Reassigning msgText does not change the template built above, because the earlier
            // string was already passed to its constructor. The new value only labels the command.
            msgText = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.IgnoreAllWarnings", "f44f032f-6ca6-4666-8150-9d983c1db0da",
                                                          "Ignore all warnings", "Warning: Not all warnings are ignored");
            // Binds the Ignore all warnings label to CommandTaggingIgnoreActiveNodeWarnings. The
            // template is newly created each time this callback runs, so it holds exactly this one
            // command after the Add.
            _messageTaggingAllWarningsIgnored.Commands.Add(new MessageCommand(msgText, CommandTaggingIgnoreActiveNodeWarnings));

            #endregion

            #region wizardPageSnapshotOverview
            // The snapshot overview page asks for a report description and uses
            // WizardSegmentSnapshotOverviewPage keys. Its texts are set before those of the
            // recording page.
            defaultWizardPageSnapshotOverview.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepTitle", "219e59a9-a8ca-4eab-b682-61b5f79b64bb",
                                                                     "Snapshot Overview",
                                                                     "StepTitle of  ZENRAFEN Commissioning Wizard Snapshot overview page: Snapshot Overview");

            defaultWizardPageSnapshotOverview.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepDescription", "7e112a4a-6630-43c0-ad77-1cea9bd98254",
                                                                      "Please type in an appropriate description for the Snapshot Report to be generated.",
                                                                      "StepDescription of  ZENRAFEN Commissioning Wizard Snapshot overview page: Snapshot Overview");
            #endregion

            #region wizardPageSnapshot
            // The recording page is a progress page keyed WizardSegmentPage3, and the report
            // review page below uses WizardSegmentPage4. Taken with 1 for tagging, 2 for
            // monitoring and 5 for configuration, these numbers name the pages, not their order in
            // the wizard.
            progressWizardPageSnapshot.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage3.StepTitle", "08ea1984-50fd-4da0-9933-1aee857ac758",
                                                                     "Recording Physical Layer Data",
                                                                     "StepTitle of 3rd page in ZENRAFEN SegmentWizard: Recording Physical Layer Data");

            progressWizardPageSnapshot.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage3.StepDescription", "7bbd183f-3f33-4e63-9b7c-2573d77e07be",
                                                                      "Please wait until the Physical Layer Data has been recorded.",
                                                                     "StepDescription of 3rd page in ZENRAFEN SegmentWizard: Recording Physical Layer Data");
            #endregion
            #region wizardPageSnapshotReport
            // Texts for reviewing the physical layer measurement report, keyed WizardSegmentPage4.
            defaultWizardPageSnapshotReport.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage4.StepTitle", "c8ef3dbe-d335-42c4-aae8-ad185d114b15",
                                                                     "Reviewing the Physical Layer Measurement Report",
                                                                     "StepTitle of 4th page in ZENRAFEN SegmentWizard: Reviewing the Physical Layer Measurement Report");

            defaultWizardPageSnapshotReport.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage4.StepDescription", "3f743a68-ea2f-47fd-b209-c7c4fd72b0cd",
                                                                      "Please follow up the built Measurement Report. It will be saved now and be accessible in the Snapshort Explorer afterwards.",
                                                                      "StepDescription of 4th page in ZENRAFEN SegmentWizard: Reviewing the Physical Layer Measurement Report");
            #endregion

            #region wizardPageConfiguration
            // General 
            parameterSectionConfigurationGeneral.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.Configuration", "1e2d88e3-abeb-4ee2-9d8f-d1ed1901df07",
                                                             "Configuration", "Parameter Section Title");

            // Segment limit values (abstract fdconfmeasurements)
            parameterSectionSegmentLimitValues.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.SegmentLimitValues", "428cf25d-bc79-40ea-bdb6-6740173b5f15",
                                                             "Segment Limit Values", "Parameter Section Title");

            // naming of alarm SigMinAlrm, SigLowAlrm,SigHighAlrm, SigMaxAlrm
            parameterSectionNodeSignalLevelLimitValues.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage5.ParameterSection.NodesSignalLevelLimitValues", "023d7230-0fd1-4f5e-be02-d0a1e4ca5bd9",
                                                             "Nodes Signal Level Limit Values", "Parameter Section Title");

            // The configuration page and its General, Segment Limit Values and Nodes Signal Level
            // Limit Values sections use WizardSegmentPage5 keys. The Segment Alarms section, whose
            // field name also starts with Configuration, is set at the end of the method from
            // Briririx.ZenraFen.Controls.Strings.
            defaultWizardPageConfiguration.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage5.StepTitle", "b6c738b5-9cf2-4b9f-bcdb-3b708c05ee3f",
                                                                     "Setting the Advanced Diagnostic Module's configuration",
                                                                     "StepTitle of 5th page in ZENRAFEN SegmentWizard: Setting the Advanced Diagnostic Module's configuration");

            defaultWizardPageConfiguration.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage5.StepDescription", "3e275b84-e840-4177-9ae0-cdba62821724",
                                                                      "Please verify the calculated min. and max. limit values and modify them if necessary. Confirm to initiate the Diagnostic Module's configuration.",
                                                                      "StepDescription of 5th page in ZENRAFEN SegmentWizard: Setting the Advanced Diagnostic Module's configuration");
            #endregion



            // Summary Section
            parameterSectionCommissioningResultSummary.HeaderCaption.Text	= resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.ParameterSection.Summary", "bb363367-c905-4708-ba2f-1ade31ecf046",
                                                             "Summary", "Parameter Section Title");


            #region wizardPageCommissioningResult

            // Final page texts. The Summary section header set just above uses the same
            // WizardFinalPage prefix.
            defaultWizardPageCommissioningResult.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.StepTitle", "ec4c12e7-993a-4aa8-8978-bfb17cc0f717",
                                                                     "Commissioning completed",
                                                                     "StepTitle of  ZENRAFEN Commissioning Wizard final page: Commissioning completed");

            defaultWizardPageCommissioningResult.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.StepDescription", "151b1b26-451a-40d2-a8be-30a6f4d0f10d",
                                                                      "The commissioning procedure has finished.",
                                                                      "StepDescription of ZENRAFEN Commissioning Wizard final page: Commissioning completed");
            #endregion

            #region cancel page
            // The cancel page is a progress page whose texts ask the user to wait until canceling
            // has finished. Its keys start with WizardCancelPage.
            progressWizardPageCancelCommissioning.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardCancelPage.StepTitle", "11c6840c-58c3-4002-9ac1-f4da3fcfae6b",
                                                                         "Canceling Commissioning",
                                                                         "StepTitle of ZENRAFEN Commissioning Wizard Cancel page: Canceling Commissioning");

            progressWizardPageCancelCommissioning.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardCancelPage.StepDescription", "64087075-ae91-49fd-98a5-8019c532253b",
                                                                         "Please wait until the commissioning procedure has been canceled.",
                                                                         "StepDescription of ZENRAFEN Commissioning Wizard Cancel page: Canceling Commissioning");
            #endregion

            #region wizardSegmentPageOsciRecords

            // The oscilloscope recording page is the last step page to receive texts in this
            // method, using WizardSegmentOsciRecordsPage keys.
            progressWizardPageOsciRecords.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentOsciRecordsPage.StepTitle", "2831e131-5d6e-490c-a74b-00ff63d7fb09",
                                                                         "Performing Oscilloscope Recordings",
                                                                         "StepTitle of Commissioning Wizard Segment Osci Records page: Performing Oscilloscope Recordings");

            progressWizardPageOsciRecords.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentOsciRecordsPage.StepDescription", "ee0e4fe9-610d-43d2-a784-7388b3c580c4",
                                                                         "Please wait until the Oscilloscope Recordings have been finished.",
                                                                         "StepDescription of Commissioning Wizard Segment Osci Records page: Performing Oscilloscope Recordings");

            #endregion

            #region general

            // Unlike the texts above, these two are stored as LocalizedString objects holding set,
            // key, identifier, default and description, rather than being read through
            // resourceManager in this method.
            _errorMsgShowReportTitle = new LocalizedString("Commissioning.Strings", "ErrorMessage.ShowReport.Title", "03723399-d480-4283-9f91-e541fae0c882", "Show report",
                           "Title for the messagebox that is shown, when an error occurred while attempting to show the selected report.");


            // This text uses the ZENRAFEN specific key, while the title uses the general ShowReport
            // key.
            _errorMsgShowReportText = new LocalizedString("Commissioning.Strings", "ErrorMessage.ShowReportZenraFen.Text", "00000000-0003-0000-002E-000000000001",
                "An error occurred while attempting to show the generated report!", "Text for the messagebox that is shown, when an error occurred while attempting to show the generated ZENRAFEN report.");

            #endregion


            // Parameter Section Title Fieldbus Power Supply
            parameterSectionConfigurationSegmentAlarms.HeaderCaption.Text = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentAlarms", "ce8ad26e-6862-4ac6-b60b-b9dbffb8d219",
                                                             "Segment Alarms", "Section header Segment Alarms");
            // Labels go through LabelSettings.FixedText. The two keys share the
            // ADM.Segment.Label.FieldbusPowerSupply prefix and differ only in the PS_A and PS_B
            // suffix. booleanCheckboxTrunkAlarm gets no label here.
            booleanCheckboxPSA.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_A", "b4528171-2dd0-43ab-9d5e-f2a5fcff934f",
                                                                        "Powersupply Module A", "Label for Alarm status and checkbox for Powersupply Module A");
            booleanCheckboxPSB.LabelSettings.FixedText = resourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_B", "11b9e998-b5b8-4044-a9cf-0f924da6fd33",
                                                                        "Powersupply Module B", "Label for Alarm status and checkbox for Powersupply Module B");
        }
        #endregion

        #region Variable
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Design

        /// <summary>
        /// Designer-created controls. The resource callback above sets texts on many of them by
        /// field name, so a rename here must also be made there.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter;
        /// <summary>
        /// The wizard whose Visible flag the Initializing handler sets to true after setup.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizardCommissioning;

        /// <summary>
        /// A DataPathPanel field is declared under a name for each place it is used, such as the
        /// overview, configuration, monitoring, result and tagging pages.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelCommissioningAdmOverview;

        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentCommissioning;
        /// <summary>
        /// Four segment commissioning controls, numbered 1 to 4. None of them receives text in the
        /// resource callback.
        /// </summary>
        private Briririx.ZenraFen.Controls.SegmentCommissioningControl segmentCommissioningControl1;
        private Briririx.ZenraFen.Controls.SegmentCommissioningControl segmentCommissioningControl2;
        private Briririx.ZenraFen.Controls.SegmentCommissioningControl segmentCommissioningControl3;
        private Briririx.ZenraFen.Controls.SegmentCommissioningControl segmentCommissioningControl4;

        /// <summary>
        /// Wizard pages come in three declared types: ProgressWizardPage, DefaultWizardPage and the
        /// plain WizardPage wizardPage1 at the end of this region.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageInitCommissioning;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageSegmentTopology;

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageInitFieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageFieldDeviceTagging;

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageInitMonitoring;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageMonitoring;

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageSnapshot;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageSnapshotOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageSnapshotReport;

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageConfiguration;

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageCommissioningResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageCancelCommissioning;

        /// <summary>
        /// Report viewer control declared beside the snapshot pages. The resource callback sets no
        /// text on it.
        /// </summary>
        private Briririx.Adm.Controls.Reporting.ReportViewer snapshotReportViewer;

        /// <summary>
        /// Receives the start page hint that the resource callback adds.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaStartCommissionHint;
        private Briririx.Adm.Controls.Monitoring.ExpertTopologySection expertTopology;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage advancedTabPageMonitoringSystemSegmentMeasurements;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage advancedTabPageMonitoringDeviceSignalLevels;
        private Briririx.ZenraFen.Controls.Measurement.DeviceMeasurements deviceMeasurements;
        /// <summary>
        /// Monitoring tab control. Its three tab pages are separate fields and get their titles in
        /// the resource callback.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl advancedTabControlMonitoring;
        private Briririx.ZenraFen.Controls.Measurement.SystemSegmentMeasurements systemSegmentMeasurements;

        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelWizardPageConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelWizardPageMonitoring;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelWizardPageCommissioningResult;

        /// <summary>
        /// Declared with the field name identificationAreaOffline but typed
        /// IdentificationAreaOnline. Go by the type when working with it.
        /// </summary>
        private Briririx.ZenraFen.Controls.IdentificationAreaOnline identificationAreaOffline;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionCommissioningResultSummary;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelCommissioningResultSummary;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxCommissioningResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelCommissioningResult;

        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage advancedTabPageMonitoringOverview;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelClearOutdatedMessages;
        private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonClearOutdatedMessages;
        private Briririx.Adm.Controls.Monitoring.ExpertDiagnostics expertDiagnosticsMonitoringOverview;
        private Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea dgwSegmentDiagnosisMonitoringOverview;


        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelMonitoringOverview;

        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionConfigurationGeneral;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelConfigurationSegmentTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionMonitoringExpertMessages;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionMonitoringSegmentQuality;
        /// <summary>
        /// The only AdmSegmentDataPathProvider field, declared among the per-page DataPathPanel
        /// fields.
        /// </summary>
        private Briririx.ZenraFen.Controls.AdmSegmentDataPathProvider segmentDataPathProvider;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelWizardPageFieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFieldDeviceTaggingSystemTags;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxAdmBlockTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxSegmentTag;
        /// <summary>
        /// Configuration measurement controls: DgwSegmentConfMeasurementsOnline here and
        /// FDConfMeasurements a few fields below. Neither gets text in the resource callback; only
        /// their section headers do.
        /// </summary>
        private Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOnline dgwSegmentConfMeasurementsOnline;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentLimitValues;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionNodeSignalLevelLimitValues;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelConfiguartionBoardType;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelConfigurationAdmTag;
        private Briririx.ZenraFen.Controls.Parameterization.FDConfMeasurements fdConfMeasurements;
        private Briririx.Adm.Controls.Commissioning.FieldDeviceTagging fieldDeviceTagging;
        private Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView segmentDeviceDetailsView;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionConfigurationSegmentAlarms;
        /// <summary>
        /// Trunk alarm checkbox. Unlike booleanCheckboxPSA and booleanCheckboxPSB, it gets no label
        /// text in the resource callback.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxTrunkAlarm;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxPSB;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxPSA;
        /// <summary>
        /// Task pane and expando. The expando's Text is set to the Device Navigation headline at
        /// the start of the resource callback.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskPane;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoTreeNavigation;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemGeneral;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumXDStatusSystem;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel stringInformationTag;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionCommissioned;
        /// <summary>
        /// Grid typed TBAdmOverviewCommissionedGrid, declared next to the sectionCommissioned
        /// grouping section. The resource callback sets no text on either.
        /// </summary>
        private Briririx.ZenraFen.Controls.Parameterization.Online.TBAdmOverviewCommissionedGrid tbAdmOverviewCommissionedGrid;

        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelCommissioningOverview;

        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelMain;
        private Briririx.Adm.Controls.Commissioning.SnapshotOverview snapshotOverview;
        /// <summary>
        /// Progress page for the oscilloscope recordings, declared after the other pages. Its title
        /// and description are set at the end of the page texts in the resource callback.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageOsciRecords;
        /// <summary>
        /// Navigation tree typed ZenraFenNavigationTreeviewOnline, declared under the field name
        /// treeViewAdmSelector.
        /// </summary>
        private Briririx.ZenraFen.Controls.DeviceNavigation.ZenraFenNavigationTreeviewOnline treeViewAdmSelector;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelCommissioningAdmOverviewLayout;
        /// <summary>
        /// The only field declared as a plain WizardPage. It receives no step title or description
        /// in the resource callback.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage wizardPage1;
        #endregion
        #endregion
    }
}
