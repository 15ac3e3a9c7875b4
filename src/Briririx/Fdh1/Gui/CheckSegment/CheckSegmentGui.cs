/*
 * Runs a five-page wizard for a segment check. On the start page the user picks options. A
 * progress page sends StartSnapshot under Segment.SnapshotCreation and waits for the result. A
 * text page then collects a report description, and the result page shows SnapshotResult with a
 * restart button. A second progress page sends CancelSnapshot. The controls are bound to data
 * items through DataPath values and driven by guiManager, whose Initialized event triggers a
 * single InitializeWizard call that wires the page actions and events. Page texts are filled
 * separately, once the resource manager is ready. The cancel page index computed during wiring is
 * shared by the cancel actions, the connection-break action and the record page's failure
 * redirect.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Briririx.DataTypes;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Services;
using BrinoLin.Infrastructure.Localization;
using PrireLin;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;

#endregion // using

namespace Briririx.Fdh1.Gui.CheckSegment
{
    /// <summary>
    /// Input GUI of Check Segment Module.
    /// </summary>
    public partial class CheckSegmentGui : BaseForm, IHostFormCallbacksClient
    {

        #region Constructor

        /// <summary>
        /// Hides the identification area, toolbars and status bar so the wizard fills the form.
        /// Page wiring is deferred until guiManager raises Initialized, which GuiManagerInitialized
        /// handles.
        /// </summary>
        public CheckSegmentGui() {
            InitializeComponent();
            
            messageArea.BlendColor = Color.White;
            IdentificationAreaAvailable = false;
            ToolbarsVisible = false;
            StatusBarVisible = false;

            guiManager.Initialized += GuiManagerInitialized;

        }

        #endregion // Constructor

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose call, not from a finalizer, and
            // only if it exists; base.Dispose runs in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the pages in the order start, record snapshot, report description, result, cancel,
        /// which fixes their indices at 0 to 4 for the IndexOf lookups in InitializeWizard. Layout
        /// is suspended and ISupportInitialize controls are begun before the property settings and
        /// resumed afterwards, so the changes apply in one pass. Both start-page checkboxes dock to
        /// the top; the one added last docks first, so OsciRecords sits above ReadDeviceInfo,
        /// matching their locations.
        /// </summary>
        private void InitializeComponent() {
            this.wizardCheckSegment = new Wizard();
            this.defaultWizardPageStart = new DefaultWizardPage();
            this.booleanCheckboxReadDeviceInfo = new BooleanCheckbox();
            this.booleanCheckboxOsciRecords = new BooleanCheckbox();
            this.progressWizardPageRecordSnapshot = new ProgressWizardPage();
            this.defaultWizardPageReportDescription = new DefaultWizardPage();
            this.advancedTextBoxReportDescription = new AdvancedTextBox();
            this.defaultWizardPageResult = new DefaultWizardPage();
            this.enumPictureboxResult = new EnumPicturebox();
            this.universalLabelResult = new UniversalLabel();
            this.progressWizardPageCancel = new ProgressWizardPage();
            this.panelContent.SuspendLayout();
            this.wizardCheckSegment.SuspendLayout();
            this.defaultWizardPageStart.PanelContent.SuspendLayout();
            this.defaultWizardPageStart.SuspendLayout();
            ((ISupportInitialize)(this.booleanCheckboxReadDeviceInfo)).BeginInit();
            ((ISupportInitialize)(this.booleanCheckboxOsciRecords)).BeginInit();
            this.progressWizardPageRecordSnapshot.SuspendLayout();
            this.defaultWizardPageReportDescription.PanelContent.SuspendLayout();
            this.defaultWizardPageReportDescription.SuspendLayout();
            this.defaultWizardPageResult.PanelContent.SuspendLayout();
            this.defaultWizardPageResult.SuspendLayout();
            ((ISupportInitialize)(this.enumPictureboxResult)).BeginInit();
            ((ISupportInitialize)(this.universalLabelResult)).BeginInit();
            this.progressWizardPageCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = ApplicationType.Default;
            // 
            // messageArea
            // 
            this.messageArea.Size = new Size(700, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new Size(700, 0);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new Size(611, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.wizardCheckSegment);
            this.panelContent.Location = new Point(0, 35);
            this.panelContent.Size = new Size(700, 402);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new Point(0, 437);
            this.panelActionArea.Size = new Size(700, 40);
            this.panelActionArea.Visible = false;
            // 
            // wizardCheckSegment
            // 
            this.wizardCheckSegment.Location = new Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardCheckSegment, true);
            this.wizardCheckSegment.Name = "wizardCheckSegment";
            this.wizardCheckSegment.Pages.AddRange(new WizardPage[] {
                this.defaultWizardPageStart,
                this.progressWizardPageRecordSnapshot,
                this.defaultWizardPageReportDescription,
                this.defaultWizardPageResult,
                this.progressWizardPageCancel});
            this.wizardCheckSegment.Size = new Size(700, 402);
            this.wizardCheckSegment.TabIndex = 0;
            // 
            // defaultWizardPageStart
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageStart, true);
            this.defaultWizardPageStart.Location = new Point(0, 0);
            this.defaultWizardPageStart.Name = "defaultWizardPageStart";
            this.defaultWizardPageStart.PanelContent.Controls.Add(this.booleanCheckboxReadDeviceInfo);
            this.defaultWizardPageStart.PanelContent.Controls.Add(this.booleanCheckboxOsciRecords);
            this.defaultWizardPageStart.PanelContent.Padding = new Padding(16);
            this.defaultWizardPageStart.Size = new Size(700, 354);
            this.defaultWizardPageStart.TabIndex = 1;
            // 
            // booleanCheckboxReadDeviceInfo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxReadDeviceInfo, true);
            this.booleanCheckboxReadDeviceInfo.AutoSize = true;
            this.booleanCheckboxReadDeviceInfo.CheckboxOptions.Size = new Size(668, 17);
            this.booleanCheckboxReadDeviceInfo.CheckboxOptions.Text = CaptionStyle.Label;
            this.booleanCheckboxReadDeviceInfo.DataPath = new DataPath("Segment.SnapshotCreation.ReadDeviceInfo");
            this.booleanCheckboxReadDeviceInfo.DataPathValid = true;
            this.booleanCheckboxReadDeviceInfo.Dock = DockStyle.Top;
            this.booleanCheckboxReadDeviceInfo.LabelSettings.Visible = false;
            this.booleanCheckboxReadDeviceInfo.Location = new Point(16, 33);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxReadDeviceInfo, true);
            this.booleanCheckboxReadDeviceInfo.Name = "booleanCheckboxReadDeviceInfo";
            this.booleanCheckboxReadDeviceInfo.Padding = new Boundary(0, 8, 0, 0);
            this.booleanCheckboxReadDeviceInfo.ParameterStateVisibility = ControlVisibility.Hidden;
            this.booleanCheckboxReadDeviceInfo.Size = new Size(668, 25);
            this.booleanCheckboxReadDeviceInfo.TabIndex = 5;
            // 
            // booleanCheckboxOsciRecords
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxOsciRecords, true);
            this.booleanCheckboxOsciRecords.AutoSize = true;
            this.booleanCheckboxOsciRecords.CheckboxOptions.Size = new Size(668, 17);
            this.booleanCheckboxOsciRecords.CheckboxOptions.Text = CaptionStyle.Label;
            this.booleanCheckboxOsciRecords.DataPath = new DataPath("Segment.SnapshotCreation.DoOsciRecords");
            this.booleanCheckboxOsciRecords.DataPathValid = true;
            this.booleanCheckboxOsciRecords.Dock = DockStyle.Top;
            this.booleanCheckboxOsciRecords.LabelSettings.Visible = false;
            this.booleanCheckboxOsciRecords.Location = new Point(16, 16);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxOsciRecords, true);
            this.booleanCheckboxOsciRecords.Name = "booleanCheckboxOsciRecords";
            this.booleanCheckboxOsciRecords.ParameterStateVisibility = ControlVisibility.Hidden;
            this.booleanCheckboxOsciRecords.Size = new Size(668, 17);
            this.booleanCheckboxOsciRecords.TabIndex = 4;
            // 
            // progressWizardPageRecordSnapshot
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageRecordSnapshot, true);
            this.progressWizardPageRecordSnapshot.BackAction.Enabled = BooleanSetting.False;
            this.progressWizardPageRecordSnapshot.Location = new Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressWizardPageRecordSnapshot, true);
            this.progressWizardPageRecordSnapshot.Name = "progressWizardPageRecordSnapshot";
            this.progressWizardPageRecordSnapshot.NextAction.Enabled = BooleanSetting.False;
            this.progressWizardPageRecordSnapshot.Size = new Size(700, 354);
            this.progressWizardPageRecordSnapshot.TabIndex = 3;
            // 
            // defaultWizardPageReportDescription
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageReportDescription, true);
            this.defaultWizardPageReportDescription.Location = new Point(0, 0);
            this.defaultWizardPageReportDescription.Name = "defaultWizardPageReportDescription";
            this.defaultWizardPageReportDescription.PanelContent.AutoScroll = true;
            this.defaultWizardPageReportDescription.PanelContent.Controls.Add(this.advancedTextBoxReportDescription);
            this.defaultWizardPageReportDescription.PanelContent.Padding = new Padding(16);
            this.defaultWizardPageReportDescription.Size = new Size(700, 354);
            this.defaultWizardPageReportDescription.TabIndex = 7;
            // 
            // advancedTextBoxReportDescription
            // 
            this.advancedTextBoxReportDescription.Dock = DockStyle.Fill;
            this.advancedTextBoxReportDescription.Location = new Point(16, 16);
            this.advancedTextBoxReportDescription.Multiline = true;
            this.advancedTextBoxReportDescription.Name = "advancedTextBoxReportDescription";
            this.advancedTextBoxReportDescription.ScrollBars = ScrollBars.Both;
            this.advancedTextBoxReportDescription.Size = new Size(668, 266);
            this.advancedTextBoxReportDescription.TabIndex = 4;
            // 
            // defaultWizardPageResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageResult, true);
            this.defaultWizardPageResult.Location = new Point(0, 0);
            this.defaultWizardPageResult.Name = "defaultWizardPageResult";
            this.defaultWizardPageResult.PanelContent.Controls.Add(this.enumPictureboxResult);
            this.defaultWizardPageResult.PanelContent.Controls.Add(this.universalLabelResult);
            this.defaultWizardPageResult.PanelContent.Padding = new Padding(16);
            this.defaultWizardPageResult.Size = new Size(1024, 622);
            this.defaultWizardPageResult.TabIndex = 5;
            // 
            // enumPictureboxResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumPictureboxResult, true);
            this.enumPictureboxResult.AutoSize = true;
            this.enumPictureboxResult.DataPath = new DataPath("Segment.SnapshotCreation.SnapshotResult");
            this.enumPictureboxResult.DataPathValid = true;
            this.enumPictureboxResult.LabelSettings.Visible = false;
            this.enumPictureboxResult.Location = new Point(24, 16);
            this.guiManager.SetManagedByGuiFramework(this.enumPictureboxResult, true);
            this.enumPictureboxResult.Name = "enumPictureboxResult";
            this.enumPictureboxResult.ParameterStateVisibility = ControlVisibility.Hidden;
            this.enumPictureboxResult.Size = new Size(80, 16);
            this.enumPictureboxResult.TabIndex = 0;
            // 
            // universalLabelResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelResult, true);
            this.universalLabelResult.AutoSize = true;
            this.universalLabelResult.DataPath = new DataPath("Segment.SnapshotCreation.SnapshotResult");
            this.universalLabelResult.DataPathValid = true;
            this.universalLabelResult.DataSourcePreset = DataSourcePreset.Default;
            this.universalLabelResult.DataType = UniversalLabel.DataObjectType.Enumeration;
            this.universalLabelResult.Dock = DockStyle.Top;
            this.universalLabelResult.LabelOptions.MultiLine = true;
            this.universalLabelResult.LabelOptions.Size = new Size(14, 13);
            this.universalLabelResult.LabelSettings.Visible = false;
            this.universalLabelResult.Location = new Point(120, 16);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelResult, true);
            this.universalLabelResult.Margin = new Padding(104, 0, 0, 0);
            this.universalLabelResult.Name = "universalLabelResult";
            this.universalLabelResult.ParameterStateVisibility = ControlVisibility.Hidden;
            this.universalLabelResult.Size = new Size(14, 13);
            this.universalLabelResult.TabIndex = 1;
            // 
            // progressWizardPageCancel
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageCancel, true);
            this.progressWizardPageCancel.BackAction.Enabled = BooleanSetting.False;
            this.progressWizardPageCancel.Location = new Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressWizardPageCancel, true);
            this.progressWizardPageCancel.Name = "progressWizardPageCancel";
            this.progressWizardPageCancel.NextAction.Enabled = BooleanSetting.False;
            this.progressWizardPageCancel.Size = new Size(1024, 622);
            this.progressWizardPageCancel.TabIndex = 9;
            // 
            // CheckSegmentGui
            // 
            this.Name = "CheckSegmentGui";
            this.Size = new Size(700, 500);
            this.panelContent.ResumeLayout(false);
            this.wizardCheckSegment.ResumeLayout(false);
            this.defaultWizardPageStart.PanelContent.ResumeLayout(false);
            this.defaultWizardPageStart.PanelContent.PerformLayout();
            this.defaultWizardPageStart.ResumeLayout(false);
            ((ISupportInitialize)(this.booleanCheckboxReadDeviceInfo)).EndInit();
            ((ISupportInitialize)(this.booleanCheckboxOsciRecords)).EndInit();
            this.progressWizardPageRecordSnapshot.ResumeLayout(false);
            this.defaultWizardPageReportDescription.PanelContent.ResumeLayout(false);
            this.defaultWizardPageReportDescription.PanelContent.PerformLayout();
            this.defaultWizardPageReportDescription.ResumeLayout(false);
            this.defaultWizardPageResult.PanelContent.ResumeLayout(false);
            this.defaultWizardPageResult.PanelContent.PerformLayout();
            this.defaultWizardPageResult.ResumeLayout(false);
            ((ISupportInitialize)(this.enumPictureboxResult)).EndInit();
            ((ISupportInitialize)(this.universalLabelResult)).EndInit();
            this.progressWizardPageCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Designer

        #region IHostFormCallbacksClient Member

        /// <summary>
        /// Keeps the host's callback object, replacing any earlier registration.
        /// </summary>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            this._hostFormCallbacks = hostFormCallbacks;
        }

        #endregion // IHostFormCallbacksClient Member

        #region other Members

        /// <summary>
        /// Called when the resource manager has been initialized.
        /// </summary>
        protected override void OnResourceManagerProviderInitialization(object sender, System.EventArgs e) {
            // Runs the base handling first, then reads the resource manager that it has made
            // available.
            base.OnResourceManagerProviderInitialization(sender, e);
            IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
            wizardCheckSegment.ActionAreaMessageTooltipStyle = true;
            // Each page gets a StepTitle and a StepDescription, ten strings in all, from the
            // CheckSegmentGui.Strings table. Keys follow the page, but the description and cancel
            // pages use the prefixes WizardPageDescription and WizardCancelPage rather than their
            // field names.
            this.defaultWizardPageStart.StepTitle = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageStart.StepTitle",
                "6e92859c-ebca-4211-a2c8-0b40e3b4acde",
                "Options",
                "StepTitle of Check Segment Wizard start page");
            this.defaultWizardPageStart.StepDescription = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageStart.StepDescription",
                "6b30a33f-ae9f-42a7-99f7-8121cd6da8f0",
                "Choose options for segment check",
                "StepDescription of Check Segment Wizard start page");


            this.progressWizardPageRecordSnapshot.StepTitle = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageRecordSnapshot.StepTitle",
                "44221ea7-1995-40f7-9026-358c8f90d615",
                "Recording Physical Layer Data",
                "StepTitle of Check Segment Wizard record snapshot page");
            this.progressWizardPageRecordSnapshot.StepDescription = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageRecordSnapshot.StepDescription",
                "42e15791-5523-4d56-883e-bda7dbd45014",
                "Please wait until the Physical Layer Data has been recorded.",
                "StepDescription of Check Segment Wizard record snapshot page");


            this.defaultWizardPageReportDescription.StepTitle = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageDescription.StepTitle",
                "742a43cc-8822-41ca-83b6-1319809dacaf",
                "Report Description",
                "StepTitle of Check Segment Wizard report description page");
            this.defaultWizardPageReportDescription.StepDescription = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageDescription.StepDescription",
                "fc34fb91-7782-40f7-9629-20dea5b4c76b",
                "Please type in an appropriate description for the report to be generated.",
                "StepDescription of Check Segment Wizard report description page");


            this.defaultWizardPageResult.StepTitle = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageResult.StepTitle",
                "464a1abe-871a-4384-8c58-231b839572f3",
                "Segment Check completed",
                "StepTitle of Check Segment Wizard result page");
            this.defaultWizardPageResult.StepDescription = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardPageResult.StepDescription",
                "d562bfc1-daf8-45c9-a8db-f507d9bb1f04",
                "The check segment procedure has finished.",
                "StepDescription of Check Segment Wizard result page");


            this.progressWizardPageCancel.StepTitle = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardCancelPage.StepTitle",
                "bdc9348c-49be-46d6-964a-880e8d134422",
                "Canceling Segment Check",
                "StepTitle of Check Segment Wizard cancel page");
            this.progressWizardPageCancel.StepDescription = resourceManager.GetString(
                "CheckSegmentGui.Strings",
                "WizardCancelPage.StepDescription",
                "0fcee1a5-628a-4786-b78c-531e20397f9c",
                "Please wait until the segment check procedure has been canceled.",
                "StepDescription of Check Segment Wizard cancel page");
        }

        /// <summary>
        /// Removing the handler before wiring means InitializeWizard runs once even if Initialized
        /// is raised again, so PageEnter and Next handlers are not attached twice.
        /// </summary>
        private void GuiManagerInitialized(object sender, EventArgs e) {
            // unsubscribe
            guiManager.Initialized -= GuiManagerInitialized;
            
            // Initialize wizard control after guiManager has been initialized
            InitializeWizard();
        }

        #region Start page callbacks

        /// <summary>
        /// Clears the description every time the start page is entered, so a restart or a step back
        /// from the description page begins with empty text.
        /// </summary>
        private void DefaultWizardPageStartPageEnter(object sender, PageSwitchEventArgs e) {
            advancedTextBoxReportDescription.Text = string.Empty;
        }

        #endregion // Start page callbacks


        #region Record snapshot page callbacks

        private void ProgressWizardPageRecordSnapshotNext(object sender, ExtActionPageSwitchEventArgs e) {
            // The switch to the description page goes ahead only when the start command succeeded.
            // Any other CommandResult reroutes Next to the cancel page, index 4 under the
            // designer's page order.
            if (this.progressWizardPageRecordSnapshot.CommandResult != ECommandState.Success)
                e.NewIndex = _cancelWizardPageIndex;
        }

        #endregion // Record snapshot page callbacks


        #region Enter report description page callbacks

        /// <summary>
        /// The recorded data is delivered to ReadRecordedSnapshotResponse through the completion
        /// delegate. e is left unchanged, so the page switch proceeds as configured.
        /// </summary>
        private void ProgressWizardPageReportDescriptionNext(object sender,
            ExtActionPageSwitchEventArgs e) {
            // Retrieve the recorded snapshot data
            guiManager.DataAccessManager.Read(
                    0,
                    new DataPath("Segment.SnapshotCreation.RecordedSnapshot"),
                    new ReadCompleteNotificationDelegate(ReadRecordedSnapshotResponse));
        }

        #endregion // Enter report description page callbacks

        #region InitializeWizard

        private void InitializeWizard() {
            // With the designer's page order, this yields 4. Every redirect to the cancel page
            // depends on this value, so it must be computed before the actions below are set.
            _cancelWizardPageIndex = wizardCheckSegment.Pages.IndexOf(
                    this.progressWizardPageCancel);
            
            // Set the cancel page index into ConnectionBreakAction           
            wizardCheckSegment.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
            // A lost connection on any page switches to the cancel page, unless a page cancels the
            // switch, as the result page does.
            wizardCheckSegment.ConnectionBreakAction.SwitchTo = PageSelection.Specified;

            #region Start page

            // Disable back button for start page                   
            this.defaultWizardPageStart.BackAction.Enabled = BooleanSetting.False;
            // Set the cancel page index into CancelAction
            this.defaultWizardPageStart.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            this.defaultWizardPageStart.CancelAction.SwitchTo = PageSelection.Specified;
            // Set the wizard action = enter working state when the user switches to next page
            this.defaultWizardPageStart.NextAction.SessionAction = SessionAction.Enter;

            
            // attach start page events
            this.defaultWizardPageStart.PageEnter += DefaultWizardPageStartPageEnter;
            
            #endregion // Start page

            #region Record snapshot page

            // Disable back button for record snapshot page  
            this.progressWizardPageRecordSnapshot.BackAction.Enabled = BooleanSetting.False;
            // Cancelling while recording also goes to the cancel page, which sends CancelSnapshot
            // to stop the running snapshot.
            this.progressWizardPageRecordSnapshot.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            this.progressWizardPageRecordSnapshot.CancelAction.SwitchTo = PageSelection.Specified;

            // DataPath that points to the state model of the check segment connection
            this.progressWizardPageRecordSnapshot.DataPath = new DataPath(
                "Segment.SnapshotCreation");
            // The DataPath is valid, because it is not needed to determine the 
            // DataPath at run time.
            this.progressWizardPageRecordSnapshot.DataPathValid = true;

            // attach record snapshot callbacks
            this.progressWizardPageRecordSnapshot.Next += ProgressWizardPageRecordSnapshotNext;

            // Name of command data item which is targeted by this page to send commands.
            this.progressWizardPageRecordSnapshot.StartCommandDataPath = new DataPath(
                "StartSnapshot");

            #endregion // Record snapshot page

            #region Describe report page

            // Back from the description skips the record snapshot page and returns to the start
            // page, index 0. Going back therefore means choosing options and recording again,
            // rather than landing on a finished progress page.
            this.defaultWizardPageReportDescription.BackAction.SpecifiedPage =
                wizardCheckSegment.Pages.IndexOf(this.defaultWizardPageStart);
            this.defaultWizardPageReportDescription.BackAction.SwitchTo =
                PageSelection.Specified;
            // Set the cancel page index into CancelAction
            this.defaultWizardPageReportDescription.CancelAction.SpecifiedPage = 
                _cancelWizardPageIndex;
            this.defaultWizardPageReportDescription.CancelAction.SwitchTo = 
                PageSelection.Specified;

            // Leaving the description page with Next starts the read of the recorded snapshot.
            this.defaultWizardPageReportDescription.Next += 
                ProgressWizardPageReportDescriptionNext;

            #endregion // Describe report page

            #region Result page

            //Disable back button for result page                   
            defaultWizardPageResult.BackAction.Enabled = BooleanSetting.False;
            //Disable cancel button for result page                   
            defaultWizardPageResult.CancelAction.Enabled = BooleanSetting.False;

            // Show close button
            defaultWizardPageResult.CloseVisible = true;
            
            #region ConnectionBreak
            // Without this handler, the wizard-wide ConnectionBreakAction would move a finished
            // check to the cancel page. Setting Cancel keeps the result on screen.
            defaultWizardPageResult.ConnectionBreak += delegate(
                object sender,
                ExtActionPageSwitchEventArgs args) {
                    // Connection will not go down, because user won't be allowed
                    // to switch to next page, because the wizard is in result page.
                    args.Cancel = true;
                };
            #endregion // ConnectionBreak

            // Disable next button for result page, because it is lastPage of this 
            // wizard.
            defaultWizardPageResult.NextAction.Enabled = BooleanSetting.False;

            // Show restart button, which can be used to start a new segment check 
            // without to close the Gui.
            defaultWizardPageResult.RestartAction.CommandDataPath = new DataPath(
                "Segment.SnapshotCreation.RestartSnapshot");
            // The restart command is executed only when RestartSnapshot is readable. The wizard
            // then returns to StartPageIndex; if that is the start page, its PageEnter clears the
            // description.
            defaultWizardPageResult.RestartAction.CommandExecution = CommandBehavior.ExecuteIfCommandReadable;
            defaultWizardPageResult.RestartAction.SpecifiedPage = wizardCheckSegment.StartPageIndex;
            defaultWizardPageResult.RestartAction.SwitchTo = PageSelection.Specified;
            defaultWizardPageResult.RestartVisible = true;
            #endregion // Result page

            #region Cancel page

            // Disable back button for cancel page                   
            this.progressWizardPageCancel.BackAction.Enabled = BooleanSetting.False;
            // Disable cancel button for cancel page                   
            this.progressWizardPageCancel.CancelAction.Enabled = BooleanSetting.False;
            // Disable next button for cancel page                   
            this.progressWizardPageCancel.NextAction.Enabled = BooleanSetting.False;

            // Set the wizard action = enter result state when the cancel procedure is completed
            this.progressWizardPageCancel.NextAction.SpecifiedPage = 
                wizardCheckSegment.Pages.IndexOf(this.defaultWizardPageResult);
            // Next is disabled for the user, but its target is still set: the result page, index
            // 3, so the switch after cancelling ends on the result page.
            this.progressWizardPageCancel.NextAction.SwitchTo = PageSelection.Specified;

            // DataPath that points to the state model of the check segment connection
            this.progressWizardPageCancel.DataPath = new DataPath(
                "Segment.SnapshotCreation");
            // The DataPath is valid, because it is not needed to determine the 
            // DataPath at run time.
            this.progressWizardPageCancel.DataPathValid = true;

            // Name of command data item which is targeted by this page to send commands.
            this.progressWizardPageCancel.StartCommandDataPath = new DataPath(
                "CancelSnapshot");
            #endregion // Cancel page
        }


        #endregion // InitializeWizard

        #endregion // other Members

        #region PrivateMembers

        /// <summary>
        /// Holds 0, the start page's index, until InitializeWizard stores the real cancel page
        /// index.
        /// </summary>
        private int _cancelWizardPageIndex = 0;

        #endregion // PrivateMembers

        #region Fields

        /// <summary>
        /// Set by RegisterIHostFormCallbacks; null until the host calls it.
        /// </summary>
        private IHostFormCallbacks _hostFormCallbacks;

        private IContainer components;
        private Wizard wizardCheckSegment;
        private DefaultWizardPage defaultWizardPageStart;
        private ProgressWizardPage progressWizardPageRecordSnapshot;
        private DefaultWizardPage defaultWizardPageResult;
        private DefaultWizardPage defaultWizardPageReportDescription;
        private ProgressWizardPage progressWizardPageCancel;
        private EnumPicturebox enumPictureboxResult;
        private UniversalLabel universalLabelResult;
        private AdvancedTextBox advancedTextBoxReportDescription;
        private BooleanCheckbox booleanCheckboxReadDeviceInfo;
        private BooleanCheckbox booleanCheckboxOsciRecords;

        #endregion // Fields
    }
}
