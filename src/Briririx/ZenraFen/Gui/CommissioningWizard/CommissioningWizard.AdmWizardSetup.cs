/*
 * Sets up the commissioning wizard's page flow by giving each page its Back, Next, Cancel, Close
 * and Restart actions and attaching its enter and leave handlers. Each navigation target is stored
 * as an integer index looked up with Pages.IndexOf when this method runs, so the pages must
 * already be in the wizard's Pages collection beforehand. Progress pages bind to the
 * "Commissioning" data path and, in most cases, name a start command. Default pages send commands
 * through their action CommandDataPath settings. Every cancel route, and every connection break
 * except on the first page, leads to one shared cancel page.
 */
using System;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;


using PrireLin.Components.GUI.NativeControls;

namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
	/// <summary>
	/// The user frontend for the CommissioningWizard ADM.
	/// </summary>
	public partial class CommissioningWizard : BaseForm
	{
		#region Form controls
		/// <summary>
		/// Must run after the page controls exist and have been added to wizardCommissioning.Pages,
		/// because every target below is a plain int read from that collection. Adding, removing or
		/// reordering pages afterwards does not update these indices, so this method would have to
		/// run again. A second run would also attach every PageEnter, PageLeave, Next and
		/// CommandExecutionFinished handler a second time, since `+=` on an event adds another
		/// subscription.
		/// </summary>
		private void InitializeWizardAdm()
		{
			// Make first page the starting page of the Wizard
			this.wizardCommissioning.StartPageIndex = this.wizardCommissioning.Pages.IndexOf(this.wizardPage1);
			// The cancel index is cached in a field before the loop because the loop and every
			// page's CancelAction below reuse it. If this line moves below the loop, the loop
			// writes the field's earlier value into each ConnectionBreakAction.
			this._cancelWizardPageIndex = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageCancelCommissioning);

			// Route connection break actions of all other pages to the cancel page
			foreach (WizardPage wpwp in this.wizardCommissioning.Pages)
			{
				// Only the first page is skipped, so a connection break there keeps whatever break
				// action it had before. The cancel page is not excluded, so its own connection
				// break action points at its own index.
				if (wpwp != this.wizardPage1)
				{
					// SpecifiedPage only takes effect together with SwitchTo =
					// PageSelection.Specified on the next line. The same pairing is repeated for
					// every Back, Next, Cancel and Restart target in this method.
					wpwp.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
					wpwp.ConnectionBreakAction.SwitchTo = PageSelection.Specified;
				}
			}

			// The first page gets only enter and leave handlers here. Its Next, Back and Cancel
			// actions are not changed in this method.
			this.wizardPage1.PageEnter += new PageSwitchEventHandler(wizardPage1_PageEnter);
			this.wizardPage1.PageLeave += new PageSwitchEventHandler(wizardPage1_PageLeave);


			// Progress wizard page "Commissioning a node (Step #1 of #13)"
			// ------------------------------------------------------------
			this.progressWizardPageInitCommissioning.BackAction.Enabled = BooleanSetting.False;
			// Nearly every page sends Cancel to the shared cancel page. The exceptions are the
			// result page and the cancel page itself, where Cancel is disabled.
			this.progressWizardPageInitCommissioning.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.progressWizardPageInitCommissioning.CancelAction.SwitchTo = PageSelection.Specified;
			// The progress pages all bind to "Commissioning". Their StartCommandDataPath values,
			// such as "NodeTagging.Start" or "StartMonitoring", leave out that prefix, while the
			// action CommandDataPath values on default pages spell out "Commissioning." in full.
			progressWizardPageInitCommissioning.DataPath = new DataPath("Commissioning");
			// This page has a Next event handler but, unlike the later progress pages, no
			// StartCommandDataPath is set for it in this method.
			this.progressWizardPageInitCommissioning.Next += new ExtActionPageSwitchEventHandler(this.ProgressWizardPageInitCommissioning_Next);
			// Next starts disabled on this page, as on every progress page below. The target set
			// on the following lines only matters once something enables the action.
			this.progressWizardPageInitCommissioning.NextAction.Enabled = BooleanSetting.False;
			// Next from this progress page goes to the segment topology page (step 2).
			this.progressWizardPageInitCommissioning.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSegmentTopology);
			this.progressWizardPageInitCommissioning.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageInitCommissioning.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageInitCommissioning_PageEnter);
			this.progressWizardPageInitCommissioning.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageInitCommissioning_PageLeave);


			// Default wizard page "Segment Topology (Step #2 of #13)"
			// -------------------------------------------------------
			this.defaultWizardPageSegmentTopology.BackAction.Enabled = BooleanSetting.False;
			this.defaultWizardPageSegmentTopology.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageSegmentTopology.CancelAction.SwitchTo = PageSelection.Specified;
			// Next from the topology page skips ahead to the tagging progress page (step 3) and
			// sets the session on the way.
			this.defaultWizardPageSegmentTopology.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageInitFieldDeviceTagging);
			this.defaultWizardPageSegmentTopology.NextAction.SwitchTo = PageSelection.Specified;
			// Steps 2, 4, 8 and 11 use SetSession on Next. Steps 8 and 11 use ResetSession on
			// Back, so moving forward and backward through those pages toggles the session
			// setting.
			this.defaultWizardPageSegmentTopology.NextAction.SessionAction = SessionAction.SetSession;
			this.defaultWizardPageSegmentTopology.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageSegmentTopology_PageEnter);
			this.defaultWizardPageSegmentTopology.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageSegmentTopology_PageLeave);


			// Progress wizard page "Initialize Configuration Engine (Step #3 of #13)"
			// ------------------------------------------------------------------------
			this.progressWizardPageInitFieldDeviceTagging.BackAction.Enabled = BooleanSetting.False;
			this.progressWizardPageInitFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.progressWizardPageInitFieldDeviceTagging.CancelAction.SwitchTo = PageSelection.Specified;
			// Every progress page is bound to the same "Commissioning" root. What each one runs is
			// set by its StartCommandDataPath.
			progressWizardPageInitFieldDeviceTagging.DataPath = new DataPath("Commissioning");
			this.progressWizardPageInitFieldDeviceTagging.NextAction.Enabled = BooleanSetting.False;
			this.progressWizardPageInitFieldDeviceTagging.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageFieldDeviceTagging);
			this.progressWizardPageInitFieldDeviceTagging.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageInitFieldDeviceTagging.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageInitFieldDeviceTagging_PageEnter);
			this.progressWizardPageInitFieldDeviceTagging.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageInitFieldDeviceTagging_PageLeave);
			// This start command "NodeTagging.Start" is paired with the
			// "Commissioning.NodeTagging.Cancel" command sent when the user goes Back from step 4.
			progressWizardPageInitFieldDeviceTagging.StartCommandDataPath = new DataPath("NodeTagging.Start");


			// Default wizard page "Field Device Tagging (Step #4 of #13)"
			// -----------------------------------------------------------
			this.defaultWizardPageFieldDeviceTagging.BackAction.CommandDataPath = new DataPath("Commissioning.NodeTagging.Cancel");
			// The tagging page's Back sends the cancel command and jumps straight to step 2. It
			// passes over step 3, whose Back is disabled, so going backward never lands on a
			// progress page from here.
			this.defaultWizardPageFieldDeviceTagging.BackAction.CommandExecution = CommandBehavior.Begin;
			this.defaultWizardPageFieldDeviceTagging.BackAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSegmentTopology);
			this.defaultWizardPageFieldDeviceTagging.BackAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageFieldDeviceTagging.CancelAction.SwitchTo = PageSelection.Specified;
			// Next from step 4 goes to the monitoring progress page (step 5), whose start command
			// is "StartMonitoring".
			this.defaultWizardPageFieldDeviceTagging.NextAction.SessionAction = SessionAction.SetSession;
			this.defaultWizardPageFieldDeviceTagging.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageInitMonitoring);
			this.defaultWizardPageFieldDeviceTagging.NextAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageFieldDeviceTagging.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageFieldDeviceTagging_PageEnter);
			this.defaultWizardPageFieldDeviceTagging.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageFieldDeviceTagging_PageLeave);


			// Progress wizard page "Initialize Monitoring Engine (Step #5 of #13)"
			// --------------------------------------------------------------------
			this.progressWizardPageInitMonitoring.BackAction.Enabled = BooleanSetting.False;
			this.progressWizardPageInitMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.progressWizardPageInitMonitoring.CancelAction.SwitchTo = PageSelection.Specified;
			progressWizardPageInitMonitoring.DataPath = new DataPath("Commissioning");
			// This start path is set before the Next settings here, while on the tagging progress
			// page it is set last. Within this method the order of these property writes does not
			// matter; only IndexOf needs the pages to be present.
			progressWizardPageInitMonitoring.StartCommandDataPath = new DataPath("StartMonitoring");
			this.progressWizardPageInitMonitoring.NextAction.Enabled = BooleanSetting.False;
			this.progressWizardPageInitMonitoring.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageMonitoring);
			this.progressWizardPageInitMonitoring.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageInitMonitoring.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageInitMonitoring_PageEnter);
			this.progressWizardPageInitMonitoring.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageInitMonitoring_PageLeave);


			// Default wizard page "Field Device Monitoring (Step #6 of #13)"
			// --------------------------------------------------------------
			this.defaultWizardPageMonitoring.BackAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageInitFieldDeviceTagging);
			// Back from the monitoring page (step 6) targets the tagging progress page (step 3),
			// not step 5. That means going back from step 6 returns to a page whose start command
			// is "NodeTagging.Start".
			this.defaultWizardPageMonitoring.BackAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageMonitoring.CancelAction.SwitchTo = PageSelection.Specified;
			// "Commissioning.StartSnapshot" is the full form of the "StartSnapshot" start command
			// on the snapshot progress page (step 7). This is the only action in the method with
			// CommandExecution set to End; the others use Begin.
			this.defaultWizardPageMonitoring.NextAction.CommandDataPath = new DataPath("Commissioning.StartSnapshot");
			this.defaultWizardPageMonitoring.NextAction.CommandExecution = CommandBehavior.End;
			this.defaultWizardPageMonitoring.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageSnapshot);
			this.defaultWizardPageMonitoring.NextAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageMonitoring.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageMonitoring_PageEnter);
			this.defaultWizardPageMonitoring.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageMonitoring_PageLeave);


			// Progress wizard page "Create a snapshot (Step #7 of #13)"
			// ---------------------------------------------------------
			this.progressWizardPageSnapshot.BackAction.Enabled = BooleanSetting.False;
			this.progressWizardPageSnapshot.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.progressWizardPageSnapshot.CancelAction.SwitchTo = PageSelection.Specified;
			progressWizardPageSnapshot.DataPath = new DataPath("Commissioning");
			progressWizardPageSnapshot.StartCommandDataPath = new DataPath("StartSnapshot");
			// The snapshot progress page has its own Next handler in addition to its disabled
			// NextAction, which points to the snapshot overview (step 8).
			this.progressWizardPageSnapshot.Next += new ExtActionPageSwitchEventHandler(this.ProgressWizardPageSnapshot_Next);
			this.progressWizardPageSnapshot.NextAction.Enabled = BooleanSetting.False;
			this.progressWizardPageSnapshot.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSnapshotOverview);
			this.progressWizardPageSnapshot.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageSnapshot.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageSnapshot_PageEnter);
			this.progressWizardPageSnapshot.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageSnapshot_PageLeave);


			// Default wizard page "Snapshot Overview (Step #8 of #13)"
			// --------------------------------------------------------
			this.defaultWizardPageSnapshotOverview.BackAction.SessionAction = SessionAction.ResetSession;
			// Back from the snapshot overview resets the session and returns to the monitoring
			// progress page (step 5). The step 5 Back is disabled, so this is the only route back
			// into it shown here.
			this.defaultWizardPageSnapshotOverview.BackAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.progressWizardPageInitMonitoring);
			this.defaultWizardPageSnapshotOverview.BackAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageSnapshotOverview.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageSnapshotOverview.CancelAction.SwitchTo = PageSelection.Specified;
			// The Next event handler is attached alongside a NextAction that sends
			// "Commissioning.GenerateSnapshotReport" and targets the snapshot report page (step
			// 10).
			this.defaultWizardPageSnapshotOverview.Next += new ExtActionPageSwitchEventHandler(this.DefaultWizardPageSnapshotOverview_Next);
			this.defaultWizardPageSnapshotOverview.NextAction.CommandDataPath = new DataPath("Commissioning.GenerateSnapshotReport");
			this.defaultWizardPageSnapshotOverview.NextAction.CommandExecution = CommandBehavior.Begin;
			this.defaultWizardPageSnapshotOverview.NextAction.SessionAction = SessionAction.SetSession;
			// Next from the overview points directly at step 10, not at the report progress page
			// configured below, even though that page's start command is "GenerateSnapshotReport",
			// the same command.
			this.defaultWizardPageSnapshotOverview.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSnapshotReport);
			this.defaultWizardPageSnapshotOverview.NextAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageSnapshotOverview.PageEnter += new PageSwitchEventHandler(this.DefaultWizardSnapshotOverviewPage_PageEnter);
			this.defaultWizardPageSnapshotOverview.PageLeave += new PageSwitchEventHandler(this.DefaultWizardSnapshotOverviewPage_PageLeave);


			// Progress wizard page "Generate a full report (Step #9 of #13)"
			// --------------------------------------------------------------
			this.progressWizardPageOsciRecords.BackAction.Enabled = BooleanSetting.False;
			this.progressWizardPageOsciRecords.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.progressWizardPageOsciRecords.CancelAction.SwitchTo = PageSelection.Specified;
			progressWizardPageOsciRecords.DataPath = new DataPath("Commissioning");
			// This progress page starts "GenerateSnapshotReport" and, like the overview, has its
			// Next target set to the snapshot report page (step 10).
			progressWizardPageOsciRecords.StartCommandDataPath = new DataPath("GenerateSnapshotReport");
			this.progressWizardPageOsciRecords.NextAction.Enabled = BooleanSetting.False;
			this.progressWizardPageOsciRecords.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSnapshotReport);
			this.progressWizardPageOsciRecords.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageOsciRecords.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageOsciRecords_PageEnter);
			this.progressWizardPageOsciRecords.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageOsciRecords_PageLeave);


			// Default wizard page "Snapshot Report (Step #10 of #13)"
			// ------------------------------------------------------
			this.defaultWizardPageSnapshotReport.BackAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSnapshotOverview);
			this.defaultWizardPageSnapshotReport.BackAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageSnapshotReport.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageSnapshotReport.CancelAction.SwitchTo = PageSelection.Specified;
			// Next from the report page sends "Commissioning.StartConfiguration". The
			// CommandExecutionFinished handler attached on the next line receives the result of
			// that command.
			this.defaultWizardPageSnapshotReport.NextAction.CommandDataPath = new DataPath("Commissioning.StartConfiguration");
			this.defaultWizardPageSnapshotReport.NextAction.CommandExecution = CommandBehavior.Begin;
			this.defaultWizardPageSnapshotReport.NextAction.CommandExecutionFinished += new SwitchCommandExecutionFinishedEventHandler(this.DefaultWizardPageSnapshotNextAction_SwitchCommandExecutionFinished);
			// The configuration page (step 11) is the target, so configuration starts on the way
			// into that page rather than from a progress page.
			this.defaultWizardPageSnapshotReport.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageConfiguration);
			this.defaultWizardPageSnapshotReport.NextAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageSnapshotReport.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageSnapshotReport_PageEnter);
			this.defaultWizardPageSnapshotReport.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageSnapshotReport_PageLeave);
			

			// Default wizard page "Configuration (Step #11 of #13)"
			// -----------------------------------------------------
			this.defaultWizardPageConfiguration.BackAction.SessionAction = SessionAction.ResetSession;
			// On the configuration page, Back has only its session action set in this method. No
			// target page or SwitchTo is assigned for it here.
			this.defaultWizardPageConfiguration.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			this.defaultWizardPageConfiguration.CancelAction.SwitchTo = PageSelection.Specified;
			// CloseAction gets a CommandExecution mode here, but no CommandDataPath is assigned to
			// it in this method.
			this.defaultWizardPageConfiguration.CloseAction.CommandExecution = CommandBehavior.Begin;
			// Leaving configuration with Next sends "Commissioning.StopConfiguration", sets the
			// session and goes to the result page (step 12).
			this.defaultWizardPageConfiguration.NextAction.CommandDataPath = new DataPath("Commissioning.StopConfiguration");
			this.defaultWizardPageConfiguration.NextAction.CommandExecution = CommandBehavior.Begin;
			this.defaultWizardPageConfiguration.NextAction.SessionAction = SessionAction.SetSession;
			this.defaultWizardPageConfiguration.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageCommissioningResult);
			this.defaultWizardPageConfiguration.NextAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageConfiguration.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageConfiguration_PageEnter);
			this.defaultWizardPageConfiguration.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageConfiguration_PageLeave);


			// Default wizard page "Commissioning Result (Step #12 of #13)"
			// ------------------------------------------------------------
			this.defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.False;
			// Back is disabled on the result page, yet a target of step 8 is still set. Turning
			// Back on later would only require changing the Enabled flag.
			this.defaultWizardPageCommissioningResult.BackAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageSnapshotOverview);
			this.defaultWizardPageCommissioningResult.BackAction.SwitchTo = PageSelection.Specified;
			// With Back, Cancel and Next all disabled, the result page is left through Close, made
			// visible on the next line, or through Restart.
			this.defaultWizardPageCommissioningResult.CancelAction.Enabled = BooleanSetting.False;
			this.defaultWizardPageCommissioningResult.CloseVisible = true;
			this.defaultWizardPageCommissioningResult.NextAction.Enabled = BooleanSetting.False;
			this.defaultWizardPageCommissioningResult.PageEnter += new PageSwitchEventHandler(this.DefaultWizardPageCommissioningResult_PageEnter);
			this.defaultWizardPageCommissioningResult.PageLeave += new PageSwitchEventHandler(this.DefaultWizardPageCommissioningResult_PageLeave);
			// Restart sends "Commissioning.RestartCommissioning" and jumps to the start page.
			this.defaultWizardPageCommissioningResult.RestartAction.CommandDataPath = new DataPath("Commissioning.RestartCommissioning");
			this.defaultWizardPageCommissioningResult.RestartAction.CommandExecution = CommandBehavior.Begin;
			this.defaultWizardPageCommissioningResult.RestartAction.Enabled = BooleanSetting.True;
			// StartPageIndex is read here after being assigned at the top of this method. If this
			// line ran before that assignment, Restart would target whatever StartPageIndex held
			// before.
			this.defaultWizardPageCommissioningResult.RestartAction.SpecifiedPage = this.wizardCommissioning.StartPageIndex;
			this.defaultWizardPageCommissioningResult.RestartAction.SwitchTo = PageSelection.Specified;
			this.defaultWizardPageCommissioningResult.RestartVisible = true;


			// Progress wizard page "Cancel Commissioning"
			// -------------------------------------------
			this.progressWizardPageCancelCommissioning.BackAction.Enabled = BooleanSetting.False;
			// Back, Cancel and Next all start disabled on the cancel page. Its only configured way
			// out is Next to the result page, once Next gets enabled.
			this.progressWizardPageCancelCommissioning.CancelAction.Enabled = BooleanSetting.False;
			progressWizardPageCancelCommissioning.DataPath = new DataPath("Commissioning");
			this.progressWizardPageCancelCommissioning.NextAction.Enabled = BooleanSetting.False;
			// A cancelled run ends on the same result page as a completed one, where Restart leads
			// back to the first page.
			this.progressWizardPageCancelCommissioning.NextAction.SpecifiedPage = this.wizardCommissioning.Pages.IndexOf(this.defaultWizardPageCommissioningResult);
			this.progressWizardPageCancelCommissioning.NextAction.SwitchTo = PageSelection.Specified;
			this.progressWizardPageCancelCommissioning.PageEnter += new PageSwitchEventHandler(this.ProgressWizardPageCancelCommissioning_PageEnter);
			this.progressWizardPageCancelCommissioning.PageLeave += new PageSwitchEventHandler(this.ProgressWizardPageCancelCommissioning_PageLeave);
			// The cancel page's command path "CancelCommissioning" is combined with the shared
			// "Commissioning" data path, in the same way as the other progress pages.
			progressWizardPageCancelCommissioning.StartCommandDataPath = new DataPath("CancelCommissioning");
		}
		#endregion
	}
}
