/*
 * Builds a wizard form that walks a segment through commissioning. The constructor hooks the GUI
 * manager lifecycle events. Localized texts are applied once the resource manager is ready, and
 * InitializeWizard runs on the first Initializing event to wire each page's Back, Next, Cancel and
 * Restart actions by page index, along with the commands those actions execute. The normal path
 * runs from the start page through tagging-init progress, tagging, monitoring-init progress,
 * monitoring, snapshot progress and snapshot overview to the result page; the cancel progress page
 * is reached from Cancel and on connection break. Each page's enter and leave handlers switch
 * DataPathValid on the control bound to that page, so its bindings are active only while the page
 * is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using Briririx.Adm.Controls.Monitoring;
using Briririx.Fdh1.Shared.Database;
using Briririx.Adm.Controls.Commissioning;
using BrinoLin.BasicDataTypes;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Fdh1.Shared.Controls;


namespace Briririx.Fdh1.Gui.CommissioningWizard
{
    /// <summary>
    /// Wizard for commissioning a segment.
    /// </summary>
    public partial class CommissioningWizardGui : BaseForm, IHostFormCallbacksClient
    {
        /// <summary>
        /// Public id that the constructor passes to guiManager.AddObservedAttribute together with
        /// the CommInformation.SegmentUuid path.
        /// </summary>
        public const int AttributeIdSegmentUuid = 2984;
        /// <summary>
        /// Ids handed to the device data observer in GuiManagerInitialized; the integer values are
        /// what AddSubscription receives, so each member must keep a distinct value.
        /// </summary>
        private enum SubscriptionId
        {
            FieldbusType = 0,
            IsPremium = 1,
            SegmentUuid = 2
        }

        /// <summary>
        /// Set by RegisterIHostFormCallbacks and dereferenced without a null check in
        /// AdvancedButtonSelectSegmentClick, so it must be registered before the user can press
        /// Select Segment.
        /// </summary>
        private IHostFormCallbacks _hostFormCallbacks;

        /// <summary>
        /// Index of progressWizardPageCancelCommissioning in wizardCommissioning.Pages, computed
        /// once in InitializeWizard. The Cancel actions, the connection-break action and
        /// ProgressWizardPageSnapshotNext all route here; with the nine pages in designer order it
        /// is 8.
        /// </summary>
        private int _cancelWizardPageIndex;
        private string _xmlDmaLoggingRoot;
        private string _lastStoredXmlDmaLoggingRoot;

        /// <summary>
        /// Created and resolved in OnResourceManagerProviderInitialization to replace the topology
        /// section header text set in the designer.
        /// </summary>
        private LocalizedString _defaultParameterSectionTopologyCaption;

        /// <summary>
        /// Created in GuiManagerInitialized and released in GuiManagerRelease; it is null until
        /// Initialized has fired, and GuiManagerRelease relies on that event having come first.
        /// </summary>
        private Observer _deviceDataObserver;
        #region Initialization

        public CommissioningWizardGui()
        {
            // Builds every page and its data path bindings; the lines below then override the base
            // form's chrome and attach the lifecycle handlers.
            InitializeComponent();

            messageArea.BlendColor = Color.White;
            // Turns off the base form's identification area, toolbars and status bar, leaving the
            // content panel with the wizard as the visible surface.
            IdentificationAreaAvailable = false;
            ToolbarsVisible = false;
            StatusBarVisible = false;

            // Initializing and Initialized each unsubscribe inside their handler, so wizard wiring
            // and observer creation run at most once even if the events are raised again.
            guiManager.Initializing += GuiManagerInitializing;
            guiManager.Initialized += GuiManagerInitialized;
            guiManager.Release += GuiManagerRelease;

            // The same path is subscribed again on the device data observer as
            // SubscriptionId.SegmentUuid once the GUI manager is initialized.
            guiManager.AddObservedAttribute(AttributeIdSegmentUuid, new DataPath("CommInformation.SegmentUuid"));
        }

        /// <summary>
        /// A later call replaces the earlier reference; the button handler uses whichever was
        /// stored last.
        /// </summary>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            _hostFormCallbacks = hostFormCallbacks;

        }

        /// <summary>
        /// The base call runs first so resourceManagerProvider.ResourceManager is ready. Every
        /// "Title" and "Description" placeholder and section caption from the designer is then
        /// overwritten with a string from the resource manager.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, System.EventArgs e)
        {
            base.OnResourceManagerProviderInitialization(sender, e);

            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager = resourceManagerProvider.ResourceManager;

            wizardCommissioning.ActionAreaMessageTooltipStyle = true;
            //
            // WizardMainPage
            //
            defaultWizardPageStart.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardMainPageFdh1.StepTitle", "898b8d0e-b77b-4c6c-bc34-c9eb97deb215", "Commissioning Wizard Start Page", "StepTitle of FDH-1 Commissioning Wizard's main page");
            // The start page's description tells the user to choose the segment topology, which
            // the topology section bound to SnapshotTopology shows.
            defaultWizardPageStart.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardMainPageFdh1.StepDescription", "d500ac60-f801-44c5-9561-3a93f125bc3f", "Select the topology of the segment", "StepDescription of FDH-1 Commissioning Wizard's main page");

            //
            // WizardSegmentPageInitFieldDeviceTagging
            //
            progressWizardPageInitFieldDeviceTagging.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepTitle", "5bf96929-0d1a-4fcb-828f-2327d413fd04", "Initializing Field Device Tagging", "StepTitle of FDH-1 Commissioning Wizard's initial Field Device tagging page");
            // Progress pages have Back and Next disabled in InitializeWizard, so this description
            // is what the user reads while tagging initializes.
            progressWizardPageInitFieldDeviceTagging.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPageInitFieldDeviceTagging.StepDescription", "fbafc10f-97bd-474d-89f0-0517d147ecae", "Please wait until field device tagging is initialized.", "StepDescription of FDH-1 Commissioning Wizard's initial Field Device tagging page");

            //
            // WizardSegmentPage1
            //
            defaultWizardPageFieldDeviceTagging.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.StepTitle", "a0f451d8-a95c-4675-a012-0494f8529c06", "Setting Field Devices Tags", "StepTitle of FDH-1 Commissioning Wizard's Field Device tagging page");
            // Refers to the fieldDeviceTagging control, which gets its data through
            // dataPathPanelFieldDeviceTagging.
            defaultWizardPageFieldDeviceTagging.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage1.StepDescription", "b5f1d772-c190-420d-889b-3c17d06d7668", "Please enter the Tag Names of the listed Field Devices or let them read automatically via a supported Host Interface.", "StepDescription of FDH-1 Commissioning Wizard's Field Device tagging page");
            //
            // WizardSegmentPage2
            //
            defaultWizardMonitoring.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.StepTitle", "bd153d01-978b-4c23-bedb-3809ee8ca21c", "Reviewing and controlling the Diagnostic Data", "StepTitle of FDH-1 Commissioning Wizard's monitoring page");
            // The monitoring page hosts the three tab pages whose texts are set further down.
            defaultWizardMonitoring.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.StepDescription", "ce2d65e0-d5bb-4603-924c-168ee527dffc", "Please verify the Diagnostic Data against abnormalities. Eliminate all problems first before you continue.", "StepDescription of FDH-1 Commissioning Wizard's Field Device monitoring page");

            //
            // WizardSegmentPage3
            //
            progressWizardPageSnapshot.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage3.StepTitle", "a75e534b-8842-450a-8de8-689d963197eb", "Recording Physical Layer Data", "StepTitle of FDH-1 Commissioning Wizard's recording snapshot page");
            // Shown on the snapshot progress page while the recording started by the monitoring
            // page's Next command runs.
            progressWizardPageSnapshot.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage3.StepDescription", "b345dd1e-6760-4c23-aa21-30066697efff", "Please wait until the Physical Layer Data has been recorded.", "StepDescription of FDH-1 Commissioning Wizard's recording snapshot page");

            //
            // WizardSegmentSnapshotOverviewPage
            //
            defaultWizardPageSnapshotOverview.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepTitle", "46028594-0e96-48ca-a422-55d54f9f1507", "Snapshot Overview", "StepTitle of FDH-1 Commissioning Wizard's snapshot overview page");
            // The snapshot overview page hosts snapshotOverview, bound to the Commissioning path.
            defaultWizardPageSnapshotOverview.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardSegmentSnapshotOverviewPage.StepDescription", "e73c2e82-47b7-4cbe-804a-9d6a9940ec5e", "Please type in an appropriate description for the Snapshot Report to be generated.", "StepDescription of FDH-1 Commissioning Wizard's snapshot overview page");


            //
            // WizardFinalPage
            //
            defaultWizardPageCommissioningResult.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.StepTitle", "b59f2cdc-e976-40cb-a9fe-a70ba594b4ff", "Commissioning completed", "StepTitle of FDH-1 Commissioning Wizard's result page");
            // The result page shows Commissioning.CommissioningResult both as a picture and as a
            // label in the Summary section.
            defaultWizardPageCommissioningResult.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.StepDescription", "4b6c8c2f-c5b5-4760-ae3a-f1ffb2432964", "The commissioning procedure has finished.", "StepDescription of FDH-1 Commissioning Wizard's result page");

            //
            // WizardCancelPage
            //
            progressWizardPageCancelCommissioning.StepTitle = resourceManager.GetString("Commissioning.Strings", "WizardCancelPage.StepTitle", "b0b4eb0e-e55a-4817-b7f3-34d8495c329d", "Canceling Commissioning", "StepTitle of FDH-1 Commissioning Wizard's canceling page");
            // Shown while the cancel page runs its CancelCommissioning start command.
            progressWizardPageCancelCommissioning.StepDescription = resourceManager.GetString("Commissioning.Strings", "WizardCancelPage.StepDescription", "c9153178-5095-4686-9c40-ca10e4eefbbd", "Please wait until the commissioning procedure has been canceled.", "StepDescription of FDH-1 Commissioning Wizard's canceling page");

            //
            // WizardMainPageMobile
            //
            parameterSectionStartSegmentConfiguration.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardMainPageMobile.ParameterSection.General", "1f2e70f2-d205-4299-8b0d-4846c97773a5", "General", "Parameter Section Title of FDH-1 Commissioning Wizard's general section on start page");
            // Replaces the designer caption "Options" on the section holding the read-device-info
            // and oscilloscope-record checkboxes.
            parameterSectionStartOptions.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardMainPageMobile.ParameterSection.Options", "cc1ea640-650e-4e8c-acb5-8ec260924b1d", "Options", "Parameter Section Title of FDH-1 Commissioning Wizard's option section on start page");
            // The topology caption comes from the Monitoring.Strings group rather than
            // Commissioning.Strings. It is built as a LocalizedString and then resolved through
            // the GetString overload that takes one.
            _defaultParameterSectionTopologyCaption = new LocalizedString("Monitoring.Strings", "Section.TopologyInformation.Caption", "f4e514f1-70c5-46da-ac8d-d98b2d6d8efc", "Topology Information", "Parameter Section Title");
            // Overwrites the designer caption "Topology Settings" on the section that holds
            // fdh1ExpertTopology.
            parameterSectionStartTopology.HeaderCaption.Text = resourceManager.GetString(_defaultParameterSectionTopologyCaption);
            // Header of the section whose picture and label both show
            // Commissioning.CommissioningResult.
            parameterSectionCommissioningResult.HeaderCaption.Text = resourceManager.GetString("Commissioning.Strings", "WizardFinalPage.ParameterSection.Summary", "37793e20-2612-4f5b-abf9-509c6c9c0a3b", "Summary", "Parameter Section Title of FDH-1 Commissioning Wizard's summary section on result page");

            //
            // WizardSegmentPage2
            //
            extendedTabPageDetailView.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.OverviewTabPage.Title", "30dc59f6-bb4c-48e9-a9c6-5a6e0985190a", "Detail View", "Tab Page Title of FDH-1 Commissioning Wizard's detail view tab page");
            // Tab texts for the monitoring page's tab control; the designer's English texts serve
            // until this handler runs.
            extendedTabPageDeviceSignalLevels.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.DeviceSignalLevelsTabPage.Title", "813a72f3-fa5d-490e-9d74-de7460f5f915", "Device Signal Levels", "Tab Page Title of FDH-1 Commissioning Wizard's device signal levels tab page");
            // Last of the three tab texts on extendedTabControl.
            extendedTabPageOverview.Text = resourceManager.GetString("Commissioning.Strings", "WizardSegmentPage2.DetailsTabPage.Title", "e2505a56-0598-49d4-9234-db53f985168b", "Overview", "Tab Page Title of FDH-1 Commissioning Wizard's details tab page");

            //
            // WizardMainPage
            //
            advancedButtonSelectSegment.Text = resourceManager.GetString( "Commissioning.Strings", "WizardMainPageFdh1.SelectSegmentButton", "d6cc6b23-aea5-4a56-86e3-64cf3eef6525", "Select Segment", "Button Text of FDH-1 Commissioning Wizard's select segment button") + "...";
        }

        #endregion Initialization

        #region GuiManager events

        /// <summary>
        /// Wizard wiring runs from Initializing, before Initialized, so every page action is
        /// configured before the observer is created.
        /// </summary>
        private void GuiManagerInitializing(object sender, EventArgs e)
        {
            // Unsubscribes before wiring. InitializeWizard attaches PageEnter, PageLeave and other
            // handlers with +=, so a second run would attach every handler twice.
            guiManager.Initializing -= GuiManagerInitializing;
            // Configures page navigation, commands and handlers.
            InitializeWizard();
        }

        /// <summary>
        /// Runs after Initializing, so the observer starts only on a fully wired wizard.
        /// </summary>
        private void GuiManagerInitialized(object sender, EventArgs e)
        {
            guiManager.Initialized -= GuiManagerInitialized;
            // The observer reports updates through DeviceDataObserverUpdate. Subscriptions use the
            // SubscriptionId values as keys: FieldbusType 0, IsPremium 1, SegmentUuid 2.
            _deviceDataObserver = new Observer(this);
            _deviceDataObserver.Update += DeviceDataObserverUpdate;
            _deviceDataObserver.AddSubscription((int)SubscriptionId.FieldbusType, new DataPath("Management.C_FIELDBUS_TYPE"));
            _deviceDataObserver.AddSubscription((int)SubscriptionId.IsPremium, new DataPath("IsPremium"));
            _deviceDataObserver.AddSubscription((int)SubscriptionId.SegmentUuid, new DataPath("CommInformation.SegmentUuid"));
            // The observer is enabled after all three subscriptions are added and before it is
            // registered with dataAccessManager.
            _deviceDataObserver.Enabled = true;
            dataAccessManager.AddObserver(_deviceDataObserver);
        }

        private void GuiManagerRelease(object sender, EventArgs e)
        {
            // Expects _deviceDataObserver to be set, which holds only if Initialized was raised
            // before Release.
            _deviceDataObserver.Release();
        }
        #endregion GuiManager events

        /// <summary>
        /// Keeps the details view, which sits directly on the detail tab page, level with the
        /// measurement grid inside dataPathPanelMonitoringDetails whenever that control moves.
        /// </summary>
        private void SegmentMeasurementsLocationChanged( object sender, EventArgs e )
        {
            if (segmentDeviceDetailsView.Visible)
            {
                // segmentMeasurements.Top is relative to the inner panel, and AutoScrollPosition.Y
                // is zero or negative once scrolled. With Top 314, a grid offset of 20 and 100 px
                // scrolled, Top becomes 314 + 20 − 100 = 234. While the view is hidden it keeps
                // its old Top.
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset + extendedTabPageDetailView.AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// Raised when the grid's selected detail path changes.
        /// </summary>
        private void SegmentMeasurementsDetailViewDataPathChanged( object sender, EventArgs e )
        {
            // The view gets the new detail path first, and then the same realignment as in
            // SegmentMeasurementsLocationChanged is applied.
            segmentDeviceDetailsView.DetailDataPath = segmentMeasurements.DetailViewDataPath;
            if (segmentDeviceDetailsView.Visible)
            {
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset + extendedTabPageDetailView.AutoScrollPosition.Y;
            }
        }

        private void AdvancedButtonSelectSegmentClick( object sender, EventArgs e )
        {
            // Asks the host to show its segment selection dialog, passing true and false as they
            // stand; on a null result nothing is written.
            Segment selectedSegment =_hostFormCallbacks.SelectSegmentFromDialog(true, false);
            if (selectedSegment != null)
            {
                string baseSnapshotTag;
                uint baseSnapshotBranchCount;

                // Only the base snapshot tag is used afterwards; the branch count output is filled
                // but not read.
                selectedSegment.GetBaseSnapshot(out baseSnapshotTag, out baseSnapshotBranchCount);
                // Executes the Commissioning.SelectSegment command with the base snapshot tag as
                // its only string argument.
                guiManager.DataAccessManager.Write(815, new DataPath("Commissioning.SelectSegment"), new CommandValue(ECommandState.Execute, new string[] { baseSnapshotTag }), null);
            }
        }

        private void DefaultWizardPageStartPageLeave(object sender, PageSwitchEventArgs e)
        {
            // The topology, options and general sections all take dataPathPanelTopology as root
            // path provider, so this one switch unbinds all three on leaving the start page.
            dataPathPanelTopology.DataPathValid = false;
            
        }

        private void ProgressWizardPageInitFieldDeviceTaggingPageEnter(object sender, PageSwitchEventArgs e)
        {
            // The page's DataPath, Commissioning.NodeTagging, is assigned in InitializeWizard and
            // is bound only while the page is shown.
            progressWizardPageInitFieldDeviceTagging.DataPathValid = true;
        }

        private void ProgressWizardPageInitFieldDeviceTaggingPageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardPageInitFieldDeviceTagging.DataPathValid = false;
        }
        
        private void DefaultWizardPageFieldDeviceTaggingPageEnter(object sender, PageSwitchEventArgs e)
        {
            // fieldDeviceTagging takes this panel as root path provider, so the panel's flag
            // switches the tagging control's binding.
            dataPathPanelFieldDeviceTagging.DataPathValid = true;
        }

        private void DefaultWizardPageFieldDeviceTaggingPageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelFieldDeviceTagging.DataPathValid = false;
        }

        private void ProgressWizardPageInitMonitoringPageEnter(object sender, PageSwitchEventArgs e)
        {
            // The page's DataPath is Commissioning, and its start command path is StartMonitoring.
            progressWizardPageInitMonitoring.DataPathValid = true;
        }

        private void ProgressWizardPageInitMonitoringPageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardPageInitMonitoring.DataPathValid = false;
        }

        private void DefaultWizardMonitoringPageEnter(object sender, PageSwitchEventArgs e)
        {
            // Switches the shared DataPathProviderComponent rather than a panel. The overview,
            // detail and signal-level panels all use it as root path provider, so one flag covers
            // every tab.
            dataPathProviderMonitoring.DataPathValid = true;
        }

        private void DefaultWizardMonitoringPageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathProviderMonitoring.DataPathValid = false;
        }

        /// <summary>
        /// When entering the snapshot page the snapshot has to be recorded.
        /// </summary>
        private void ProgressWizardPageSnapshotPageEnter(object sender, PageSwitchEventArgs e)
        {
            // Only binding is enabled here; the page's start command path,
            // $.Commissioning.StartSnapshot, is set in InitializeWizard.
            progressWizardPageSnapshot.DataPathValid = true;
        }

        private void ProgressWizardPageSnapshotPageLeave(object sender, PageSwitchEventArgs e)
        {
            // Unbinds Segment.SnapshotCreation whichever page the wizard moves to, including the
            // cancel page.
            progressWizardPageSnapshot.DataPathValid = false;
        }

        /// <summary>
        /// The configured Next target is the snapshot overview page. On Done the event args are
        /// left untouched and that target stands.
        /// </summary>
        private void ProgressWizardPageSnapshotNext(object sender, ExtActionPageSwitchEventArgs e)
        {
            // If the Snapshot is not successfully recorded, cancel commissioning
            if (progressWizardPageSnapshot.CommandResult != ECommandState.Done)
            {
                // The redirected switch is set to execute its command before the wizard moves to
                // the cancel page.
                e.CommandExecution = CommandBehavior.Execute;
                e.NewIndex = _cancelWizardPageIndex;
            }
        }

        /// <summary>
        /// Runs after Commissioning.GenerateSnapshotReport finishes on the overview page's Next.
        /// </summary>
        private void DefaultWizardPageSnapshotOverviewNextActionSwitchCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            // The back button on the final page is only enabled if generating the snapshot report did not succeed.
            if (e.CommandExecutionResult == ECommandState.Done)
            {
                // The result page's Back starts disabled in InitializeWizard. A successful report
                // keeps it disabled, and any other result enables it so the user can return to the
                // snapshot overview page.
                defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.False;
            }
            else
            {
                defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.True;
            }

            // Read the report, since it wasn't observed yet
            guiManager.DataAccessManager.Read(0, new DataPath("Commissioning.SnapshotReport"), ReadRecordedSnapshotResponse);
        }

        private void DefaultWizardPageSnapshotOverviewEnter(object sender, PageSwitchEventArgs e)
        {
            // snapshotOverview has its own DataPath, Commissioning, and no root path provider, so
            // it is switched directly.
            snapshotOverview.DataPathValid = true;
        }

        private void DefaultWizardPageSnapshotOverviewLeave(object sender, PageSwitchEventArgs e)
        {
            snapshotOverview.DataPathValid = false;
        }

        private void DefaultWizardPageCommissioningResultPageCommissioningResultEnter(object sender, PageSwitchEventArgs e)
        {
            // Root of the Summary section, whose picture and label both read
            // Commissioning.CommissioningResult.
            dataPathPanelCommissioningResult.DataPathValid = true;
        }

        private void DefaultWizardPageCommissioningResultPageCommissioningResultLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelCommissioningResult.DataPathValid = false;
        }
        
        // Cancelling commissioning
        private void ProgressWizardPageCancelCommissioningCommissioningEnter(object sender, PageSwitchEventArgs e)
        {
            // The page's DataPath is Commissioning, and its start command path,
            // CancelCommissioning, is set in InitializeWizard.
            progressWizardPageCancelCommissioning.DataPathValid = true;
        }

        private void ProgressWizardPageCancelCommissioningCommissioningLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardPageCancelCommissioning.DataPathValid = false;
        }

        // Initializes the wizard on startup
        private void InitializeWizard()
        {
            // Both measurement controls are put into Standard mode before any page binds data.
            systemMeasurements.DisplayMode = SystemMeasurements.Mode.Standard;
            segmentMeasurements.DisplayMode = SegmentMeasurements.Mode.Standard;

            // Page indices are looked up with IndexOf rather than written as numbers, so
            // reordering Pages keeps the targets right. A page missing from Pages would yield −1.
            wizardCommissioning.StartPageIndex = wizardCommissioning.Pages.IndexOf(defaultWizardPageStart);

            _cancelWizardPageIndex = wizardCommissioning.Pages.IndexOf(progressWizardPageCancelCommissioning);
            // A connection break on any page switches to the cancel page, except on the result
            // page, whose ConnectionBreak handler below cancels the switch.
            wizardCommissioning.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
            wizardCommissioning.ConnectionBreakAction.SwitchTo = PageSelection.Specified;
            
            //
            // WizardMainPage
            //
            defaultWizardPageStart.BackAction.Enabled = BooleanSetting.False;
            // Next on the start page executes Commissioning.SetTopology and then switches to the
            // tagging-init progress page, index 1.
            defaultWizardPageStart.NextAction.CommandDataPath = new DataPath("Commissioning.SetTopology");
            defaultWizardPageStart.NextAction.CommandExecution = CommandBehavior.Execute;
            defaultWizardPageStart.NextAction.SessionAction = SessionAction.Allowed;
            defaultWizardPageStart.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardPageInitFieldDeviceTagging);
            defaultWizardPageStart.NextAction.SwitchTo = PageSelection.Specified;
            // Enter and leave handlers for every page are attached only here.
            defaultWizardPageStart.PageEnter += DefaultWizardPageStartPageEnter;
            defaultWizardPageStart.PageLeave += DefaultWizardPageStartPageLeave;
            //
            // WizardSegmentPageInitFieldDeviceTagging
            //
            progressWizardPageInitFieldDeviceTagging.BackAction.Enabled = BooleanSetting.False;
            // Cancel routes to the cancel page on every page except the result and cancel pages,
            // where Cancel is disabled.
            progressWizardPageInitFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            progressWizardPageInitFieldDeviceTagging.CancelAction.SwitchTo = PageSelection.Specified;
            // While shown, the progress page binds to Commissioning.NodeTagging, and Back and Next
            // are both disabled.
            progressWizardPageInitFieldDeviceTagging.DataPath = new DataPath("Commissioning.NodeTagging");
            progressWizardPageInitFieldDeviceTagging.NextAction.Enabled = BooleanSetting.False;
            progressWizardPageInitFieldDeviceTagging.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageFieldDeviceTagging);
            progressWizardPageInitFieldDeviceTagging.NextAction.SwitchTo = PageSelection.Specified;
            progressWizardPageInitFieldDeviceTagging.PageEnter += ProgressWizardPageInitFieldDeviceTaggingPageEnter;
            progressWizardPageInitFieldDeviceTagging.PageLeave += ProgressWizardPageInitFieldDeviceTaggingPageLeave;
            //
            // WizardSegmentPage1
            //
            defaultWizardPageFieldDeviceTagging.BackAction.CommandDataPath = new DataPath("Commissioning.NodeTagging.Cancel");
            defaultWizardPageFieldDeviceTagging.BackAction.CommandExecution = CommandBehavior.Execute;
            defaultWizardPageFieldDeviceTagging.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageStart);
            defaultWizardPageFieldDeviceTagging.BackAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            defaultWizardPageFieldDeviceTagging.CancelAction.SwitchTo = PageSelection.Specified;
            // Next here sets no command path; it only switches to the monitoring-init progress
            // page, index 3.
            defaultWizardPageFieldDeviceTagging.NextAction.SessionAction = SessionAction.Allowed;
            defaultWizardPageFieldDeviceTagging.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardPageInitMonitoring);
            defaultWizardPageFieldDeviceTagging.NextAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageFieldDeviceTagging.PageEnter += DefaultWizardPageFieldDeviceTaggingPageEnter;
            defaultWizardPageFieldDeviceTagging.PageLeave += DefaultWizardPageFieldDeviceTaggingPageLeave;
            //
            // WizardSegmentPageInitMonitoring
            //
            progressWizardPageInitMonitoring.BackAction.Enabled = BooleanSetting.False;
            progressWizardPageInitMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            progressWizardPageInitMonitoring.CancelAction.SwitchTo = PageSelection.Specified;
            // Binds to Commissioning and runs the relative start command StartMonitoring beneath
            // it.
            progressWizardPageInitMonitoring.DataPath = new DataPath("Commissioning");
            progressWizardPageInitMonitoring.StartCommandDataPath = new DataPath("StartMonitoring");
            progressWizardPageInitMonitoring.NextAction.Enabled = BooleanSetting.False;
            progressWizardPageInitMonitoring.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardMonitoring);
            progressWizardPageInitMonitoring.NextAction.SwitchTo = PageSelection.Specified;
            progressWizardPageInitMonitoring.PageEnter += ProgressWizardPageInitMonitoringPageEnter;
            progressWizardPageInitMonitoring.PageLeave += ProgressWizardPageInitMonitoringPageLeave;
            //
            // WizardSegmentPage2
            //
            defaultWizardMonitoring.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardPageInitFieldDeviceTagging);
            defaultWizardMonitoring.BackAction.SwitchTo = PageSelection.Specified;
            defaultWizardMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            defaultWizardMonitoring.CancelAction.SwitchTo = PageSelection.Specified;
            // Next executes Commissioning.StartSnapshot with ExecuteAsync, where the other
            // command-carrying Next actions use Execute, and switches to the snapshot progress
            // page, index 5.
            defaultWizardMonitoring.NextAction.CommandDataPath = new DataPath("Commissioning.StartSnapshot");
            defaultWizardMonitoring.NextAction.CommandExecution = CommandBehavior.ExecuteAsync;
            defaultWizardMonitoring.NextAction.SessionAction = SessionAction.Allowed;
            defaultWizardMonitoring.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardPageSnapshot);
            defaultWizardMonitoring.NextAction.SwitchTo = PageSelection.Specified;
            defaultWizardMonitoring.PageEnter += DefaultWizardMonitoringPageEnter;
            defaultWizardMonitoring.PageLeave += DefaultWizardMonitoringPageLeave;
            //
            // WizardSegmentPage3
            //
            progressWizardPageSnapshot.BackAction.Enabled = BooleanSetting.False;
            progressWizardPageSnapshot.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            progressWizardPageSnapshot.CancelAction.SwitchTo = PageSelection.Specified;
            // The page binds to Segment.SnapshotCreation, outside Commissioning, and its start
            // command is written in the $.Commissioning.StartSnapshot form.
            progressWizardPageSnapshot.DataPath = new DataPath("Segment.SnapshotCreation");
            progressWizardPageSnapshot.StartCommandDataPath = new DataPath("$.Commissioning.StartSnapshot");
            // This handler replaces the overview target with the cancel page whenever the
            // recording result is not Done.
            progressWizardPageSnapshot.Next += ProgressWizardPageSnapshotNext;
            // Next carries the Commissioning.CancelCommissioning command path and ExecuteAsync,
            // stays disabled, and targets the snapshot overview page, index 6.
            progressWizardPageSnapshot.NextAction.CommandDataPath = new DataPath("Commissioning.CancelCommissioning");
            progressWizardPageSnapshot.NextAction.CommandExecution = CommandBehavior.ExecuteAsync;
            progressWizardPageSnapshot.NextAction.Enabled = BooleanSetting.False;
            progressWizardPageSnapshot.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageSnapshotOverview);
            progressWizardPageSnapshot.NextAction.SwitchTo = PageSelection.Specified;
            progressWizardPageSnapshot.PageEnter += ProgressWizardPageSnapshotPageEnter;
            progressWizardPageSnapshot.PageLeave += ProgressWizardPageSnapshotPageLeave;
            //
            // WizardSegmentPageGenerateReport
            //
            defaultWizardPageSnapshotOverview.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardPageInitMonitoring);
            defaultWizardPageSnapshotOverview.BackAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageSnapshotOverview.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            defaultWizardPageSnapshotOverview.CancelAction.SwitchTo = PageSelection.Specified;
            // Next executes Commissioning.GenerateSnapshotReport. Its finished handler decides the
            // result page's Back state and reads Commissioning.SnapshotReport.
            defaultWizardPageSnapshotOverview.NextAction.CommandDataPath = new DataPath("Commissioning.GenerateSnapshotReport");
            defaultWizardPageSnapshotOverview.NextAction.CommandExecution = CommandBehavior.Execute;
            defaultWizardPageSnapshotOverview.NextAction.CommandExecutionFinished += DefaultWizardPageSnapshotOverviewNextActionSwitchCommandExecutionFinished;
            defaultWizardPageSnapshotOverview.NextAction.SessionAction = SessionAction.Allowed;
            defaultWizardPageSnapshotOverview.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageCommissioningResult);
            defaultWizardPageSnapshotOverview.NextAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageSnapshotOverview.PageEnter += DefaultWizardPageSnapshotOverviewEnter;
            defaultWizardPageSnapshotOverview.PageLeave += DefaultWizardPageSnapshotOverviewLeave;
            //
            // WizardFinalPage
            //
            defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.False;
            defaultWizardPageCommissioningResult.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageSnapshotOverview);
            defaultWizardPageCommissioningResult.BackAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageCommissioningResult.CancelAction.Enabled = BooleanSetting.False;
            defaultWizardPageCommissioningResult.CloseVisible = true;
            // Cancels the connection-break switch on this page, so a lost connection leaves the
            // result showing instead of moving to the cancel page.
            defaultWizardPageCommissioningResult.ConnectionBreak += delegate(object sender, ExtActionPageSwitchEventArgs args) { args.Cancel = true; };
            defaultWizardPageCommissioningResult.NextAction.Enabled = BooleanSetting.False;
            defaultWizardPageCommissioningResult.PageEnter += DefaultWizardPageCommissioningResultPageCommissioningResultEnter;
            defaultWizardPageCommissioningResult.PageLeave += DefaultWizardPageCommissioningResultPageCommissioningResultLeave;
            // Restart executes Commissioning.RestartCommissioning and jumps to StartPageIndex,
            // which must already be assigned above for this target to be right.
            defaultWizardPageCommissioningResult.RestartAction.CommandDataPath = new DataPath("Commissioning.RestartCommissioning");
            defaultWizardPageCommissioningResult.RestartAction.CommandExecution = CommandBehavior.Execute;
            defaultWizardPageCommissioningResult.RestartAction.SpecifiedPage = wizardCommissioning.StartPageIndex;
            defaultWizardPageCommissioningResult.RestartAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageCommissioningResult.RestartVisible = true;
            //
            // WizardCancelPage
            //
            progressWizardPageCancelCommissioning.BackAction.Enabled = BooleanSetting.False;
            progressWizardPageCancelCommissioning.CancelAction.Enabled = BooleanSetting.False;
            progressWizardPageCancelCommissioning.DataPath = new DataPath("Commissioning");
            progressWizardPageCancelCommissioning.NextAction.Enabled = BooleanSetting.False;
            progressWizardPageCancelCommissioning.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardPageCommissioningResult);
            progressWizardPageCancelCommissioning.NextAction.SwitchTo = PageSelection.Specified;
            progressWizardPageCancelCommissioning.PageEnter += ProgressWizardPageCancelCommissioningCommissioningEnter;
            progressWizardPageCancelCommissioning.PageLeave += ProgressWizardPageCancelCommissioningCommissioningLeave;
            // Relative to the page's DataPath Commissioning, in the same form as the
            // monitoring-init page's StartMonitoring.
            progressWizardPageCancelCommissioning.StartCommandDataPath = new DataPath("CancelCommissioning");

        }
    }
}
