/*
 * Sets up the commissioning wizard as a chain of pages. Each page's Back, Next, Cancel, Close and
 * Restart actions can name a target page index, a command path to execute, how that command
 * finishes, and whether the session is committed or rolled back. Progress pages bind to a data
 * path and a start command, and the default pages between them hold the user-facing steps. Two
 * branches are wired here: a system branch ending in Commissioning.System.Download and a segment
 * branch ending in Commissioning.Segment.Download, and both lead to one shared final page. Every
 * cancel action given a target here points at one cancel page whose index is computed once, so the
 * start page and that index must be set before the actions that read them.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed;
using Xceed.Grid;
using Briririx.Adm.Gui.Commissioning;
using Wizard=PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using System.Data;

namespace Briririx.Adm.Gui.Commissioning
{
	public partial class CommissioningGui : BaseForm
	{
		#region Implementation
		
		#region "InitializeWizard" Methods

		/// <summary>
		/// Must run after the page controls exist and sit in wizardCommissioning.Pages, because
		/// every target is resolved by Pages.IndexOf at the moment of the call and stored as a
		/// plain index. Reordering the pages afterwards would leave these stored indexes pointing
		/// at the wrong pages.
		/// </summary>
		private void InitializeWizardAdm()
		{
			// Set first because the final page's RestartAction reads StartPageIndex near the end
			// of this method; moving this line below that read would hand Restart whatever value
			// StartPageIndex held before.
			wizardCommissioning.StartPageIndex = wizardCommissioning.Pages.IndexOf(defaultWizardMainPage);
			// Cached once so the wizard-wide connection break and every page's CancelAction share
			// one target. For example, if the cancel page sits at index 12, each cancel below
			// switches to page 12, and that page then issues CancelCommissioning.
			_cancelWizardPageIndex = wizardCommissioning.Pages.IndexOf(progressWizardCancelPage);
			// At wizard level a broken connection switches to the cancel page, so an interrupted
			// run ends through the same page as a user cancel.
			wizardCommissioning.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
			wizardCommissioning.ConnectionBreakAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// The main page is the entry point: Back is disabled, while Close is enabled and shown
			// so the user can leave the wizard from here.
			defaultWizardMainPage.BackAction.Enabled = BooleanSetting.False;
			defaultWizardMainPage.CloseAction.Enabled = BooleanSetting.True;
			defaultWizardMainPage.CloseVisible = true;
			// Overrides the wizard-wide connection-break target for this page only, so a break
			// while on the main page keeps the user on the main page instead of switching to the
			// cancel page.
			defaultWizardMainPage.ConnectionBreakAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardMainPage);
			defaultWizardMainPage.ConnectionBreakAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next starts disabled and uses SpecifiedPage switching, but no target page is
			// assigned in this method.
			defaultWizardMainPage.NextAction.Enabled = BooleanSetting.False;
			defaultWizardMainPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardMainPage.PageEnter += new PageSwitchEventHandler(DefaultWizardMainPage_PageEnter);
			defaultWizardMainPage.PageLeave += new PageSwitchEventHandler(DefaultWizardMainPage_PageLeave);
			// First page of the system branch. Back is disabled, and Cancel routes to the shared
			// cancel page.
			progressWizardSystemPageInitMonitoring.BackAction.Enabled = BooleanSetting.False;
			progressWizardSystemPageInitMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSystemPageInitMonitoring.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// The DataPath is what sets this start apart from the segment branch, which uses the
			// same StartCommissioning command name under Commissioning.Segment.
			progressWizardSystemPageInitMonitoring.DataPath = new DataPath("Commissioning.System");
			progressWizardSystemPageInitMonitoring.StartCommandDataPath = new DataPath("StartCommissioning");
			// The Next handler is attached to this page, and Next starts disabled; its target is
			// SystemPage1.
			progressWizardSystemPageInitMonitoring.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSystemPageInitMonitoring_Next);
			progressWizardSystemPageInitMonitoring.NextAction.Enabled = BooleanSetting.False;
			progressWizardSystemPageInitMonitoring.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSystemPage1);
			progressWizardSystemPageInitMonitoring.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSystemPageInitMonitoring.PageEnter += new PageSwitchEventHandler(ProgressWizardSystemPageInitMonitoring_PageEnter);
			progressWizardSystemPageInitMonitoring.PageLeave += new PageSwitchEventHandler(ProgressWizardSystemPageInitMonitoring_PageLeave);
			defaultWizardSystemPage1.BackAction.Enabled = BooleanSetting.False;
			defaultWizardSystemPage1.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSystemPage1.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Leaving SystemPage1 executes Commissioning.System.StartSnapshot with FinishAlways
			// behavior, then switches to progressWizardSystemPage2, which watches that same
			// command.
			defaultWizardSystemPage1.NextAction.CommandDataPath = new DataPath("Commissioning.System.StartSnapshot");
			defaultWizardSystemPage1.NextAction.CommandExecution = Wizard.CommandBehavior.FinishAlways;
			defaultWizardSystemPage1.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSystemPage2);
			defaultWizardSystemPage1.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSystemPage1.PageEnter += new PageSwitchEventHandler(DefaultWizardSystemPage1_PageEnter);
			defaultWizardSystemPage1.PageLeave += new PageSwitchEventHandler(DefaultWizardSystemPage1_PageLeave);
			// Snapshot progress page. Its DataPath is Snapshot, and its start command names, with
			// a ^. prefix, the Commissioning.System.StartSnapshot command that SystemPage1's Next
			// executes.
			progressWizardSystemPage2.BackAction.Enabled = BooleanSetting.False;
			progressWizardSystemPage2.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSystemPage2.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSystemPage2.DataPath = new DataPath("Snapshot");
			progressWizardSystemPage2.StartCommandDataPath = new DataPath("^.Commissioning.System.StartSnapshot");
			progressWizardSystemPage2.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSystemPage2_Next);
			// Leaving the snapshot progress page executes
			// Commissioning.System.CalculateAlarmLimits with FinishIfInvalid before switching to
			// SystemPage3.
			progressWizardSystemPage2.NextAction.CommandDataPath = new DataPath("Commissioning.System.CalculateAlarmLimits");
			progressWizardSystemPage2.NextAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			progressWizardSystemPage2.NextAction.Enabled = BooleanSetting.False;
			progressWizardSystemPage2.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSystemPage3);
			progressWizardSystemPage2.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSystemPage2.PageEnter += new PageSwitchEventHandler(ProgressWizardSystemPage2_PageEnter);
			progressWizardSystemPage2.PageLeave += new PageSwitchEventHandler(ProgressWizardSystemPage2_PageLeave);
			// SystemPage3 is the first system page with session actions. Back rolls the session
			// back and returns to the init-monitoring progress page, skipping SystemPage1 and the
			// snapshot page, so going back restarts the system branch from that page with the
			// session changes discarded.
			defaultWizardSystemPage3.BackAction.SessionAction = SessionAction.Rollback;
			defaultWizardSystemPage3.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSystemPageInitMonitoring);
			defaultWizardSystemPage3.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSystemPage3.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSystemPage3.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next commits the session and moves to the system download progress page.
			defaultWizardSystemPage3.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSystemPage3.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSystemPage4);
			defaultWizardSystemPage3.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSystemPage3.PageEnter += new PageSwitchEventHandler(DefaultWizardSystemPage3_PageEnter);
			defaultWizardSystemPage3.PageLeave += new PageSwitchEventHandler(DefaultWizardSystemPage3_PageLeave);
			// During the system download, Back and Cancel are both disabled, so the user cannot
			// leave by those buttons. Next starts disabled, leads to the final page and has a Next
			// handler attached.
			progressWizardSystemPage4.BackAction.Enabled = BooleanSetting.False;
			progressWizardSystemPage4.CancelAction.Enabled = BooleanSetting.False;
			progressWizardSystemPage4.DataPath = new DataPath("Commissioning.System.Download");
			progressWizardSystemPage4.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSystemPage4_Next);
			progressWizardSystemPage4.NextAction.Enabled = BooleanSetting.False;
			progressWizardSystemPage4.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
			progressWizardSystemPage4.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSystemPage4.PageEnter += new PageSwitchEventHandler(ProgressWizardSystemPage4_PageEnter);
			progressWizardSystemPage4.PageLeave += new PageSwitchEventHandler(ProgressWizardSystemPage4_PageLeave);
			// Entry page of the segment branch: Back is disabled, and Cancel uses the shared
			// cancel page.
			defaultWizardSystemBeforeSegmentPage.BackAction.Enabled = BooleanSetting.False;
			defaultWizardSystemBeforeSegmentPage.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSystemBeforeSegmentPage.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next commits the session and uses SpecifiedPage switching, yet no SpecifiedPage is
			// assigned in this method; a handler is attached to this page's Next event below.
			defaultWizardSystemBeforeSegmentPage.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSystemBeforeSegmentPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSystemBeforeSegmentPage.Next += new ExtActionPageSwitchEventHandler(DefaultWizardSystemBeforSegmentPage_Next);
			defaultWizardSystemBeforeSegmentPage.PageEnter += new PageSwitchEventHandler(DefaultWizardSystemBeforSegmentPage_PageEnter);
			defaultWizardSystemBeforeSegmentPage.PageLeave += new PageSwitchEventHandler(DefaultWizardSystemBeforSegmentPage_PageLeave);
			// Progress page that starts the segment run. It pairs StartCommissioning with DataPath
			// Commissioning.Segment, matching the system init page, but leads to the topology
			// page.
			progressWizardSegmentPageInitCommissioning.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitCommissioning.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSegmentPageInitCommissioning.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitCommissioning.DataPath = new DataPath("Commissioning.Segment");
			progressWizardSegmentPageInitCommissioning.StartCommandDataPath = new DataPath("StartCommissioning");
			progressWizardSegmentPageInitCommissioning.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSegmentPageInitCommissioning_Next);
			progressWizardSegmentPageInitCommissioning.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitCommissioning.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentTopologyPage);
			progressWizardSegmentPageInitCommissioning.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitCommissioning.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentPageInitCommissioning_PageEnter);
			progressWizardSegmentPageInitCommissioning.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentPageInitCommissioning_PageLeave);
			// Topology page: Back is disabled, and Next commits the session and goes to the
			// field-device tagging progress page.
			defaultWizardSegmentTopologyPage.BackAction.Enabled = BooleanSetting.False;
			defaultWizardSegmentTopologyPage.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentTopologyPage.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentTopologyPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitFieldDeviceTagging);
			defaultWizardSegmentTopologyPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// The commit is set after the target page here, unlike the other pages; the order of
			// these property assignments does not matter for the result.
			defaultWizardSegmentTopologyPage.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSegmentTopologyPage.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentTopologyPage_PageEnter);
			defaultWizardSegmentTopologyPage.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentTopologyPage_PageLeave);
			// Tagging progress page. It binds to Commissioning.NodeTagging with no start command
			// set in this method, and its Next, disabled at first, leads to SegmentPage1.
			progressWizardSegmentPageInitFieldDeviceTagging.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSegmentPageInitFieldDeviceTagging.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitFieldDeviceTagging.DataPath = new DataPath("Commissioning.NodeTagging");
			progressWizardSegmentPageInitFieldDeviceTagging.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitFieldDeviceTagging.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage1);
			progressWizardSegmentPageInitFieldDeviceTagging.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitFieldDeviceTagging.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentPageInitFieldDeviceTagging_PageEnter);
			progressWizardSegmentPageInitFieldDeviceTagging.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentPageInitFieldDeviceTagging_PageLeave);
			// Back from SegmentPage1 executes Commissioning.NodeTagging.Cancel with
			// FinishIfInvalid and returns straight to the topology page, skipping the tagging
			// progress page.
			defaultWizardSegmentPage1.BackAction.CommandDataPath = new DataPath("Commissioning.NodeTagging.Cancel");
			defaultWizardSegmentPage1.BackAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			defaultWizardSegmentPage1.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentTopologyPage);
			defaultWizardSegmentPage1.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage1.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentPage1.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next commits the session and switches to the segment monitoring progress page.
			defaultWizardSegmentPage1.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSegmentPage1.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitMonitoring);
			defaultWizardSegmentPage1.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage1.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentPage1_PageEnter);
			defaultWizardSegmentPage1.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentPage1_PageLeave);
			// Uses the same DataPath as the segment init page, Commissioning.Segment, but the
			// start command is StartMonitoring, so this page issues a different command on the
			// same node.
			progressWizardSegmentPageInitMonitoring.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitMonitoring.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSegmentPageInitMonitoring.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitMonitoring.DataPath = new DataPath("Commissioning.Segment");
			progressWizardSegmentPageInitMonitoring.StartCommandDataPath = new DataPath("StartMonitoring");
			progressWizardSegmentPageInitMonitoring.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPageInitMonitoring.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage2);
			progressWizardSegmentPageInitMonitoring.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPageInitMonitoring.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentPageInitMonitoring_PageEnter);
			progressWizardSegmentPageInitMonitoring.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentPageInitMonitoring_PageLeave);
			// SegmentPage2's Back goes to the tagging progress page, not to SegmentPage1.
			// Returning from here therefore passes through the tagging page again, whose Next
			// leads back to SegmentPage1.
			defaultWizardSegmentPage2.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitFieldDeviceTagging);
			defaultWizardSegmentPage2.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage2.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentPage2.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next executes Commissioning.Segment.StartSnapshot with FinishAlways, commits the
			// session and switches to the segment snapshot progress page, matching the snapshot
			// step of the system branch.
			defaultWizardSegmentPage2.NextAction.CommandDataPath = new DataPath("Commissioning.Segment.StartSnapshot");
			defaultWizardSegmentPage2.NextAction.CommandExecution = Wizard.CommandBehavior.FinishAlways;
			defaultWizardSegmentPage2.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSegmentPage2.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPage3);
			defaultWizardSegmentPage2.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage2.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentPage2_PageEnter);
			defaultWizardSegmentPage2.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentPage2_PageLeave);
			// Segment snapshot progress page: DataPath Snapshot, with start command
			// ^.Commissioning.Segment.StartSnapshot, the command that SegmentPage2's Next
			// executes.
			progressWizardSegmentPage3.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPage3.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSegmentPage3.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPage3.DataPath = new DataPath("Snapshot");
			progressWizardSegmentPage3.StartCommandDataPath = new DataPath("^.Commissioning.Segment.StartSnapshot");
			progressWizardSegmentPage3.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSegmentPage3_Next);
			// Leaving the snapshot progress page executes
			// Commissioning.Segment.CancelCommissioning with FinishAlways, then shows the snapshot
			// overview page.
			progressWizardSegmentPage3.NextAction.CommandDataPath = new DataPath("Commissioning.Segment.CancelCommissioning");
			progressWizardSegmentPage3.NextAction.CommandExecution = Wizard.CommandBehavior.FinishAlways;
			progressWizardSegmentPage3.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPage3.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
			progressWizardSegmentPage3.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPage3.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentPage3_PageEnter);
			progressWizardSegmentPage3.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentPage3_PageLeave);
			// Back from the overview rolls the session back and returns to the segment monitoring
			// progress page, skipping SegmentPage2 and the snapshot page.
			defaultWizardSegmentSnapshotOverviewPage.BackAction.SessionAction = SessionAction.Rollback;
			defaultWizardSegmentSnapshotOverviewPage.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitMonitoring);
			defaultWizardSegmentSnapshotOverviewPage.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentSnapshotOverviewPage.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentSnapshotOverviewPage.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentSnapshotOverviewPage.Next += new ExtActionPageSwitchEventHandler(DefaultWizardSegmentSnapshotOverviewPage_Next);
			// Next executes Commissioning.Segment.GenerateSnapshotReport with FinishIfInvalid,
			// commits the session and goes to SegmentPage4; a Next event handler is attached as
			// well.
			defaultWizardSegmentSnapshotOverviewPage.NextAction.CommandDataPath = new DataPath("Commissioning.Segment.GenerateSnapshotReport");
			defaultWizardSegmentSnapshotOverviewPage.NextAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			defaultWizardSegmentSnapshotOverviewPage.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSegmentSnapshotOverviewPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage4);
			defaultWizardSegmentSnapshotOverviewPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentSnapshotOverviewPage.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentSnapshotOverviewPage_PageEnter);
			defaultWizardSegmentSnapshotOverviewPage.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentSnapshotOverviewPage_PageLeave);
			// This progress page also binds to Commissioning.Segment with GenerateSnapshotReport
			// as its start command. Its Next starts disabled and leads to SegmentPage4, the same
			// target as the overview page's Next.
			progressWizardSegmentOsciRecordsPage.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentOsciRecordsPage.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			progressWizardSegmentOsciRecordsPage.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentOsciRecordsPage.DataPath = new DataPath("Commissioning.Segment");
			progressWizardSegmentOsciRecordsPage.StartCommandDataPath = new DataPath("GenerateSnapshotReport");
			progressWizardSegmentOsciRecordsPage.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentOsciRecordsPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage4);
			progressWizardSegmentOsciRecordsPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentOsciRecordsPage.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentOsciRecordsPage_PageEnter);
			progressWizardSegmentOsciRecordsPage.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentOsciRecordsPage_PageLeave);
			// SegmentPage4's Back returns to the snapshot overview page with no session action.
			defaultWizardSegmentPage4.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
			defaultWizardSegmentPage4.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage4.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentPage4.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			// Next executes Commissioning.Segment.CalculateAlarmLimits with FinishIfInvalid before
			// switching to SegmentPage5.
			defaultWizardSegmentPage4.NextAction.CommandDataPath = new DataPath("Commissioning.Segment.CalculateAlarmLimits");
			defaultWizardSegmentPage4.NextAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			// The only action in this method with a CommandExecutionFinished subscriber, so this
			// class is told when the alarm-limit command finishes.
			defaultWizardSegmentPage4.NextAction.CommandExecutionFinished += new SwitchCommandExecutionFinishedEventHandler(DefaultWizardSegmentPage4NextAction_SwitchCommandExecutionFinished);
			defaultWizardSegmentPage4.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage5);
			defaultWizardSegmentPage4.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage4.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentPage4_PageEnter);
			defaultWizardSegmentPage4.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentPage4_PageLeave);
			// Back rolls the session back but is given no target page here. Close finishes its
			// command only if invalid, and Next commits and goes to the segment download page.
			defaultWizardSegmentPage5.BackAction.SessionAction = SessionAction.Rollback;
			defaultWizardSegmentPage5.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
			defaultWizardSegmentPage5.CancelAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage5.CloseAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			defaultWizardSegmentPage5.NextAction.SessionAction = SessionAction.Commit;
			defaultWizardSegmentPage5.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPage6);
			defaultWizardSegmentPage5.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardSegmentPage5.PageEnter += new PageSwitchEventHandler(DefaultWizardSegmentPage5_PageEnter);
			defaultWizardSegmentPage5.PageLeave += new PageSwitchEventHandler(DefaultWizardSegmentPage5_PageLeave);
			// Segment download mirrors the system download: Back and Cancel are disabled, and Next
			// starts disabled and leads to the final page.
			progressWizardSegmentPage6.BackAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPage6.CancelAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPage6.DataPath = new DataPath("Commissioning.Segment.Download");
			progressWizardSegmentPage6.Next += new ExtActionPageSwitchEventHandler(ProgressWizardSegmentPage6_Next);
			progressWizardSegmentPage6.NextAction.Enabled = BooleanSetting.False;
			progressWizardSegmentPage6.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
			progressWizardSegmentPage6.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardSegmentPage6.PageEnter += new PageSwitchEventHandler(ProgressWizardSegmentPage6_PageEnter);
			progressWizardSegmentPage6.PageLeave += new PageSwitchEventHandler(ProgressWizardSegmentPage6_PageLeave);
			// Final page shared by both branches. Back is disabled while keeping the snapshot
			// overview page as its stored target; Cancel and Next are disabled too, leaving Close
			// and Restart.
			defaultWizardFinalPage.BackAction.Enabled = BooleanSetting.False;
			defaultWizardFinalPage.BackAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
			defaultWizardFinalPage.BackAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardFinalPage.CancelAction.Enabled = BooleanSetting.False;
			defaultWizardFinalPage.CloseVisible = true;
			defaultWizardFinalPage.NextAction.Enabled = BooleanSetting.False;
			defaultWizardFinalPage.PageEnter += new PageSwitchEventHandler(DefaultWizardFinalPage_PageEnter);
			defaultWizardFinalPage.PageLeave += new PageSwitchEventHandler(DefaultWizardFinalPage_PageLeave);
			// Restart executes Commissioning.RestartCommissioning with FinishIfInvalid and
			// switches back to the start page.
			defaultWizardFinalPage.RestartAction.CommandDataPath = new DataPath("Commissioning.RestartCommissioning");
			defaultWizardFinalPage.RestartAction.CommandExecution = Wizard.CommandBehavior.FinishIfInvalid;
			defaultWizardFinalPage.RestartAction.Enabled = BooleanSetting.True;
			// Reads StartPageIndex, which was set to the main page's index at the top of this
			// method.
			defaultWizardFinalPage.RestartAction.SpecifiedPage = wizardCommissioning.StartPageIndex;
			defaultWizardFinalPage.RestartAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			defaultWizardFinalPage.RestartVisible = true;
			// The relay-output settings section of the final page starts hidden.
			parameterSectionFinalPageRelayOutputSettings.Visible = false;
			// Cancel page: Back, Cancel and Next start disabled, so the page is left only through
			// Next once that is enabled.
			progressWizardCancelPage.BackAction.Enabled = BooleanSetting.False;
			progressWizardCancelPage.CancelAction.Enabled = BooleanSetting.False;
			// The Commissioning data path here is the parent of both Commissioning.System and
			// Commissioning.Segment, so one cancel page serves both branches.
			progressWizardCancelPage.DataPath = new DataPath("Commissioning");
			progressWizardCancelPage.NextAction.Enabled = BooleanSetting.False;
			progressWizardCancelPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
			progressWizardCancelPage.NextAction.SwitchTo = Wizard.PageSelection.SpecifiedPage;
			progressWizardCancelPage.PageEnter += new PageSwitchEventHandler(ProgressWizardCancelPage_PageEnter);
			progressWizardCancelPage.PageLeave += new PageSwitchEventHandler(ProgressWizardCancelPage_PageLeave);
			// The start command CancelCommissioning pairs with the Commissioning data path.
			// Because Next leads to the final page, both branches, a user cancel and a connection
			// break outside the main page all end on that same final page.
			progressWizardCancelPage.StartCommandDataPath = new DataPath("CancelCommissioning");
		}
		#endregion
		
		#endregion

	}
}
