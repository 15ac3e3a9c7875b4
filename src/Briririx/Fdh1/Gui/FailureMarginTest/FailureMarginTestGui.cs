/*
 * Runs the failure margin test as a six-page wizard whose pages and bindings come from the
 * designer part. The constructor hides the base form's chrome and defers the wizard wiring until
 * guiManager raises Initialized. At that point InitializeWizard sets up each page's actions, an
 * Observer subscribes to IsPremium, and StartFailureMarginTest is written as enabled. The progress
 * pages run their start commands, and any page whose command is no longer Running sends the wizard
 * to the cancel page. The cancel page's index is computed once and shared by every cancel,
 * connection-break and redirect path.
 */
#region Using directives

using System;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Briririx.Fdh1.Shared.Interfaces;
using BrinoLin.BasicDataTypes;
using DataReference = BrinoLin.Services.Application.DataAccess.DataReference;

#endregion

namespace Briririx.Fdh1.Gui.FailureMarginTest
{
    /// <summary>
    ///   Implements the dedicated part of the Failure Margin Test specific GUI.
    /// </summary>
    public partial class FailureMarginTestGui : BaseForm, IHostFormCallbacksClient
    {
        /// <summary>
        /// Integer ids for the Observer subscriptions, cast to int in GuiManagerInitialized;
        /// IsPremium is the only member.
        /// </summary>
        enum SubscriptionId
        {
            IsPremium,
        }

        #region Construction

        /// <summary>
        /// Create an instance of Failure Margin Test GUI.
        /// </summary>
        public FailureMarginTestGui()
        {
            // Builds the designer controls, puts the wizard into panelContent and hooks the Select
            // Segment click handler; the lines below only adjust the base form.
            InitializeComponent();
            messageArea.BlendColor = System.Drawing.Color.White;

            // Turns off the base form's identification area, toolbars and status bar.
            IdentificationAreaAvailable = false;
            ToolbarsVisible = false;
            StatusBarVisible = false;

            // Wizard setup waits for Initialized, as the remarks on GuiManagerInitialized explain.
            // _dataObserver is only created there, so the Release handler depends on Initialized
            // having fired first.
            guiManager.Initialized += GuiManagerInitialized;
            guiManager.Release += GuiManagerRelease;
        }

        #endregion

        #region Managing Branch Callbacks

        /// <summary>
        /// Called by Host Form to provide the callback methods
        /// </summary>
        /// <param name="hostFormCallbacks">The callback methods</param>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks)
        {
            // AdvancedButtonSelectSegmentClick uses this field without a null check, so the host
            // form must register its callbacks before the user can click Select Segment.
            _hostFormCallbacks = hostFormCallbacks;
        }

        #endregion

        #region Initialization and resource handling

        /// <summary>
        /// Called when resource manager initializes.
        /// </summary>
        /// <param name="sender">The Gui manager.</param>
        /// <param name="e">The event argument.</param>
        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // Lets the base form run its own initialization before this form replaces the designer
            // texts with localized strings. Each GetString call uses the same resource group and a
            // page-specific key, and its fourth argument repeats the designer default, e.g.
            // "Options" or "General".
            base.OnResourceManagerProviderInitialization(sender, e);
            var resourceManager = resourceManagerProvider.ResourceManager;

            wizardFailureMarginTest.ActionAreaMessageTooltipStyle = true;

            // Step titles and descriptions, set for each of the six wizard pages in designer
            // order.
            defaultWizardPageStart.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageStart.StepTitle", "59f87c00-98af-48e5-b82b-eda335faf60f", "Options", "StepTitle of Failure Margin Test Wizard start page");
            defaultWizardPageStart.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageStart.StepDescription", "a26c5aa3-cd44-4992-a4b2-58636d05a83b", "Choose options for failure margin test", "StepDescription of Failure Margin Test Wizard start page");
            defaultWizardPageFieldDevices.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageFieldDevices.StepTitle", "84531829-22fc-4415-a103-df9602fa2658", "Scanning devices", "StepTitle of Failure Margin Test Wizard field devices page");
            defaultWizardPageFieldDevices.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageFieldDevices.StepDescription", "8434899c-3736-4a4b-938a-3889ab8b4340", "Please wait until all attached devices are found.", "StepDescription of Failure Margin Test Wizard field devices page");
            progressWizardPageRecordSnapshot.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageRecordSnapshot.StepTitle", "da1f59fd-2f58-4dd1-8c17-460efd0c9613", "Recording Physical Layer Data", "StepTitle of Failure Margin Test Wizard record snapshot page");
            progressWizardPageRecordSnapshot.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageRecordSnapshot.StepDescription", "e3538616-b633-44cb-a3ad-ce4902177341", "Please wait until the Physical Layer Data has been recorded.", "StepDescription of Failure Margin Test Wizard record snapshot page");
            progressWizardPageTesting.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageTesting.StepTitle", "55881278-ea02-4267-911e-4715a049642c", "Testing Physical Layer", "StepTitle of Failure Margin Test Wizard testing page");
            progressWizardPageTesting.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageTesting.StepDescription", "9825e2c1-4a6c-4236-8755-4e9055aa01b1", "Please wait until the physical layer has been tested.", "StepDescription of Failure Margin Test Wizard testing page");
            defaultWizardPageResult.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageResult.StepTitle", "8cd28b61-dfc6-489f-9712-455cf3657f21", "Failure margin test completed", "StepTitle of Failure Margin Test Wizard result page");
            defaultWizardPageResult.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageResult.StepDescription", "3d149302-e1cb-474c-9223-e95a1c811e5e", "The failure margin test procedure has finished.", "StepDescription of Failure Margin Test Wizard result page");
            progressWizardPageCancel.StepTitle = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageCancel.StepTitle", "cb2ce760-9f68-41b8-a977-f6fafabafa71", "Canceling Segment Check", "StepTitle of Failure Margin Test Wizard cancel page");
            progressWizardPageCancel.StepDescription = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageCancel.StepDescription", "41c08f45-8a21-47d7-87a4-9dc3f27959a3", "Please wait until the failure margin test procedure has been canceled.", "StepDescription of Failure Margin Test Wizard cancel page");

            // Overwrites the "General" and "Options" headers that the designer sets on the two
            // start-page sections.
            parameterSectionStartSegmentConfiguration.HeaderCaption.Text = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageStart.ParameterSection.General", "03eab5cd-7845-4efc-8b37-cd129b78b901", "General", "Parameter Section Title of Failure Margin Test Wizard general section on start page");
            parameterSectionStartOptions.HeaderCaption.Text = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageStart.ParameterSection.Options", "5538563c-f156-43d6-b274-f27b4b7c6ed4", "Options", "Parameter Section Title of Failure Margin Test Wizard option section on start page");

            // The ellipsis is appended after the lookup, so every translation of the button text
            // ends with "...". The button opens the segment selection dialog through
            // SelectSegmentFromDialog.
            advancedButtonSelectSegment.Text = resourceManager.GetString("FailureMarginTestGui.Strings", "WizardPageStart.SelectSegmentButton", "c80aeb01-2efa-4156-b223-759b5cb9e5ae", "Select Segment", "Button Text of Failure Margin Test Wizard select segment button") + "...";
        }

        /// <summary>
        /// Called when the Gui Manager initializes.
        /// </summary>
        /// <remarks>
        /// Do all wizard setup here since in OnResourceManagerProviderInitialization, the guiManager is not initialized.
        /// </remarks>
        /// <param name="sender">The Gui manager.</param>
        /// <param name="e">The event argument.</param>
        void GuiManagerInitialized(object sender, EventArgs e)
        {
            // Unsubscribing first makes the setup run once. If Initialized fired again, it would
            // otherwise add duplicate page handlers and a second observer.
            guiManager.Initialized -= GuiManagerInitialized;
            // Fills in the page actions that need the cancel page index and a ready guiManager.
            InitializeWizard();

            // The observer watches the IsPremium data path under SubscriptionId.IsPremium and
            // passes changes to DataObserverUpdate. It is enabled before being added to
            // dataAccessManager.
            _dataObserver = new Observer(this);
            _dataObserver.Update += DataObserverUpdate;
            _dataObserver.AddSubscription((int)SubscriptionId.IsPremium, new DataPath("IsPremium"));
            _dataObserver.Enabled = true;
            dataAccessManager.AddObserver(_dataObserver);

            // Marks the StartFailureMarginTest command as enabled. The result page's Restart
            // action executes the same path; null is passed as the last argument.
            guiManager.DataAccessManager.Write(
                815,
                new DataPath("FailureMarginTest.StartFailureMarginTest"),
                new CommandValue(ECommandState.Enabled),
                null);
        }

        /// <summary>
        /// Called when the Gui Manager releases.
        /// </summary>
        /// <param name="sender">The Gui manager.</param>
        /// <param name="e">The event argument.</param>
        void GuiManagerRelease(object sender, EventArgs e)
        {
            // Releases the observer created in GuiManagerInitialized.
            _dataObserver.Release();
        }

        #endregion

        #region Event Handling

        #region Start Wizard Page

        /// <summary>
        /// Asks the host form for a segment through its dialog, passing true and false as the
        /// flags. A null result leaves the active segment unchanged; otherwise the chosen segment
        /// is activated by its Uuid with false as the second argument.
        /// </summary>
        void AdvancedButtonSelectSegmentClick(object sender, EventArgs e)
        {
            var selectedSegment = _hostFormCallbacks.SelectSegmentFromDialog(true, false);
            if (selectedSegment != null)
            {
                _hostFormCallbacks.ActivateSegment(selectedSegment.Uuid, false);
            }
        }

        #endregion

        /// <summary>
        /// Runs after the start page's EnableMaster command has finished and the wizard has waited
        /// for idle. Any state other than Running redirects to the cancel page instead of
        /// continuing; a Running state leaves NewIndex at the wizard's default next page.
        /// </summary>
        void DefaultWizardPageStartCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            if (e.CommandExecutionResult != ECommandState.Running)
            {
                e.NewIndex = _cancelWizardPageIndex;
            }
        }

        #region Record Snapshot Wizard Page
        /// <summary>
        /// If the snapshot command is no longer Running, Next goes to the cancel page and asks for
        /// the switch's command to be executed and waited on until idle. While the command is still
        /// Running, the default Next switch is kept.
        /// </summary>
        void ProgressWizardPageRecordSnapshotNext(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardPageRecordSnapshot.CommandResult != ECommandState.Running)
            {
                e.CommandExecution = CommandBehavior.ExecuteAndWaitForBeingIdle;
                e.NewIndex = _cancelWizardPageIndex;
            }
        }
        #endregion

        #region Testing Wizard Page
        /// <summary>
        /// Uses the same Running check as the snapshot page. The return keeps the reports from
        /// being read when the wizard is redirected to the cancel page.
        /// </summary>
        void ProgressWizardPageTestingNext(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardPageTesting.CommandResult != ECommandState.Running)
            {
                e.CommandExecution = CommandBehavior.ExecuteAndWaitForBeingIdle;
                e.NewIndex = _cancelWizardPageIndex;
                return;
            }
            // Requests the failure margin report and the snapshot report, each paired with an
            // integer (1 and 2). The read is answered through ReadRecordedReportsResponse rather
            // than inline.
            var requestedFailureMarginTestReportValues = new[]
                                                         {
                                                             new DataReference(new DataObjectReferenceValue("FailureMarginTest.FailureMarginReport"),
                                                                               1),
                                                             new DataReference(new DataObjectReferenceValue("FailureMarginTest.SnapshotReport"), 
                                                                               2),
                                                         };
            guiManager.DataAccessManager.Read(requestedFailureMarginTestReportValues, ReadRecordedReportsResponse);
        }
        #endregion

        #endregion

        #region Coded Wizard Setup

        /// <summary>
        /// Wires navigation for all pages. The designer order is Start, FieldDevices,
        /// RecordSnapshot, Testing, Result, Cancel, and the page indexes below depend on it.
        /// </summary>
        void InitializeWizard()
        {
            // With the designer order this is 5. It must be set before any handler runs, because
            // the field starts at 0, which is the start page.
            _cancelWizardPageIndex = wizardFailureMarginTest.Pages.IndexOf(progressWizardPageCancel);

            // A connection break on any page goes to the cancel page. The only exception is the
            // result page, which cancels the break itself.
            wizardFailureMarginTest.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
            wizardFailureMarginTest.ConnectionBreakAction.SwitchTo = PageSelection.SpecifiedPage;

            // Start Wizard Page
            defaultWizardPageStart.BackAction.Enabled = BooleanSetting.False;
            // Start-page Cancel goes straight to the cancel page.
            defaultWizardPageStart.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            defaultWizardPageStart.CancelAction.SwitchTo = PageSelection.SpecifiedPage;
            // Next executes EnableMaster, waits for idle and starts a session. The command state
            // is then checked in DefaultWizardPageStartCommandExecutionFinished.
            defaultWizardPageStart.NextAction.CommandDataPath = new DataPath("FailureMarginTest.EnableMaster");
            defaultWizardPageStart.NextAction.CommandExecution = CommandBehavior.ExecuteAndWaitForBeingIdle;
            defaultWizardPageStart.NextAction.SessionAction = SessionAction.Start;
            defaultWizardPageStart.NextAction.CommandExecutionFinished += DefaultWizardPageStartCommandExecutionFinished;

            // Field Devices Wizard Page
            defaultWizardPageFieldDevices.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            // Only Cancel is redirected here; Back and Next keep their default behaviour.
            defaultWizardPageFieldDevices.CancelAction.SwitchTo = PageSelection.SpecifiedPage;

            // Record Snapshot Wizard Page
            progressWizardPageRecordSnapshot.BackAction.Enabled = BooleanSetting.False;
            // Back is disabled and Cancel goes to the cancel page.
            progressWizardPageRecordSnapshot.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            progressWizardPageRecordSnapshot.CancelAction.SwitchTo = PageSelection.SpecifiedPage;
            // Tracks Segment.SnapshotCreation. Its start command path is written with a leading
            // "$.", while the testing and cancel pages give short paths next to their
            // FailureMarginTest data path.
            progressWizardPageRecordSnapshot.DataPath = new DataPath("Segment.SnapshotCreation");
            progressWizardPageRecordSnapshot.DataPathValid = true;
            // Next is checked in ProgressWizardPageRecordSnapshotNext before the page may advance.
            progressWizardPageRecordSnapshot.Next += ProgressWizardPageRecordSnapshotNext;
            progressWizardPageRecordSnapshot.StartCommandDataPath = new DataPath("$.FailureMarginTest.StartSnapshot");

            // Testing Wizard Page
            progressWizardPageTesting.BackAction.Enabled = BooleanSetting.False;
            // Cancel goes to the cancel page, like on the other working pages.
            progressWizardPageTesting.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
            progressWizardPageTesting.CancelAction.SwitchTo = PageSelection.SpecifiedPage;
            // Binds the page to FailureMarginTest and starts it with StartInjection; Next goes
            // through ProgressWizardPageTestingNext.
            progressWizardPageTesting.DataPath = new DataPath("FailureMarginTest");
            progressWizardPageTesting.DataPathValid = true;
            progressWizardPageTesting.Next += ProgressWizardPageTestingNext;
            progressWizardPageTesting.StartCommandDataPath = new DataPath("StartInjection");

            // Result Wizard Page
            defaultWizardPageResult.BackAction.Enabled = BooleanSetting.False;
            // The result page allows no Back, Cancel or Next, only Close and Restart.
            defaultWizardPageResult.CancelAction.Enabled = BooleanSetting.False;
            defaultWizardPageResult.CloseVisible = true;
            // Setting Cancel keeps the results on screen when the connection drops, overriding the
            // wizard-level ConnectionBreakAction.
            defaultWizardPageResult.ConnectionBreak += (sender, args) => args.Cancel = true;
            defaultWizardPageResult.NextAction.Enabled = BooleanSetting.False;
            // Restart executes StartFailureMarginTest, waits for idle and returns to the wizard's
            // StartPageIndex.
            defaultWizardPageResult.RestartAction.CommandDataPath = new DataPath("FailureMarginTest.StartFailureMarginTest");
            defaultWizardPageResult.RestartAction.CommandExecution = CommandBehavior.ExecuteAndWaitForBeingIdle;
            defaultWizardPageResult.RestartAction.SpecifiedPage = wizardFailureMarginTest.StartPageIndex;
            defaultWizardPageResult.RestartAction.SwitchTo = PageSelection.SpecifiedPage;
            defaultWizardPageResult.RestartVisible = true;

            // Cancel Wizard Page
            progressWizardPageCancel.BackAction.Enabled = BooleanSetting.False;
            // The user cannot leave the cancel page manually while CancelFailureMarginTest runs
            // against the FailureMarginTest data path.
            progressWizardPageCancel.CancelAction.Enabled = BooleanSetting.False;
            progressWizardPageCancel.DataPath = new DataPath("FailureMarginTest");
            progressWizardPageCancel.DataPathValid = true;
            progressWizardPageCancel.NextAction.Enabled = BooleanSetting.False;
            // Next targets the result page, index 4 in the designer order, while the Next button
            // itself is disabled.
            progressWizardPageCancel.NextAction.SpecifiedPage = wizardFailureMarginTest.Pages.IndexOf(defaultWizardPageResult);
            progressWizardPageCancel.NextAction.SwitchTo = PageSelection.SpecifiedPage;
            progressWizardPageCancel.StartCommandDataPath = new DataPath("CancelFailureMarginTest");
        }

        #endregion

        #region Fields

        /// <summary>
        /// Provides a callback interface for the Host Form.
        /// </summary>
        private IHostFormCallbacks _hostFormCallbacks;

        /// <summary>
        /// Index of progressWizardPageCancel in the wizard's pages, set once in InitializeWizard
        /// and read by every redirect handler.
        /// </summary>
        private int _cancelWizardPageIndex;

        /// <summary>
        /// The data observer is used to update this control and its sub-controls.
        /// </summary>
        Observer _dataObserver;

        #endregion
    }
}
