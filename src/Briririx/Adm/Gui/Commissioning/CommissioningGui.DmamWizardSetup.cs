/*
 * Wires the commissioning wizard into a fixed chain of pages, giving each page's Back, Next,
 * Cancel, Close and Restart buttons an explicit target index looked up in
 * wizardCommissioning.Pages. The main path runs from the start page through node tagging progress,
 * segment page 1, monitoring progress, segment page 2, snapshot progress, snapshot overview,
 * segment page 4 and download progress to the final page. Several Next buttons also name a command
 * data path under Commissioning. Most Cancel buttons and the wizard-wide connection break lead to
 * the cancel progress page, whose Next target is the final page, and the final page's Restart
 * returns to the start page. Every page configured here has its PageEnter and PageLeave events
 * hooked to the form's handlers.
 */
namespace Briririx.Adm.Gui.Commissioning 
{
  public partial class CommissioningGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
  {
    /// <summary>
    /// configures the gui for pure wizard based design
    /// </summary>
    private void InitializeWizardDmam()
    {
      // Takes uiModeController out of guiManager's managed controls before any wizard setting is
      // applied, so the mode controller is no longer registered there while this wizard layout is
      // active.
      guiManager.UnregisterManageableControl(uiModeController);
      // Both measurement controls are fixed to the same Stationary_Outdoor_RackMount display mode,
      // independent of which wizard page is shown.
      systemMeasurements.DisplayMode        = Briririx.Adm.Controls.Monitoring.SystemMeasurements.Mode.Stationary_Outdoor_RackMount;
      segmentMeasurements.DisplayMode       = Briririx.Adm.Controls.Monitoring.SegmentMeasurements.Mode.Stationary_Outdoor_RackMount;
      // StartPageIndex must be set here, before the final page region, because the Restart target
      // near the end reads it back; moving this line below that region would give Restart whatever
      // start index the wizard held before.
      wizardCommissioning.StartPageIndex    = wizardCommissioning.Pages.IndexOf(defaultWizardMainPageMobile);
      // Caches the cancel page index once in the field, since most Cancel actions below reuse it;
      // it has to be assigned before the first region that reads it.
      _cancelWizardPageIndex                = wizardCommissioning.Pages.IndexOf(progressWizardCancelPage);
      // At wizard level, a connection break switches to the cancel progress page, the same target
      // that the Cancel buttons use.
      wizardCommissioning.ConnectionBreakAction.SpecifiedPage = _cancelWizardPageIndex;
      wizardCommissioning.ConnectionBreakAction.SwitchTo      = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      
      #region defaultWizardMainPageMobile
      // On the start page, Back is off and Close is enabled and shown, so this is a page the user
      // can leave the whole form from.
      defaultWizardMainPageMobile.BackAction.Enabled          = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      defaultWizardMainPageMobile.CloseAction.Enabled         = PrireLin.Components.GUI.NativeControls.BooleanSetting.Yes;
      defaultWizardMainPageMobile.CloseVisible                = true;
      
      // The start page sets its own connection break target to its own index, not to the cancel
      // page named at wizard level, because nothing has been started yet at this point.
      defaultWizardMainPageMobile.ConnectionBreakAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(defaultWizardMainPageMobile);
      defaultWizardMainPageMobile.ConnectionBreakAction.SwitchTo      = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // Pressing Next runs the StartCommissioning command with Endless execution and a session
      // reference. The finished handler attached below reacts when that command completes.
      defaultWizardMainPageMobile.NextAction.CommandDataPath          = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.StartCommissioning");
      defaultWizardMainPageMobile.NextAction.CommandExecution         = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Endless;
      defaultWizardMainPageMobile.NextAction.CommandExecutionFinished += DefaultWizardMainPageMobileNextAction_SwitchCommandExecutionFinished;
      defaultWizardMainPageMobile.NextAction.SessionAction            = PrireLin.Frameworks.GUIBase.SessionAction.CommandCreateReference;
      // After the command, the wizard moves to the node tagging progress page, which is the next
      // step in the main chain.
      defaultWizardMainPageMobile.NextAction.SpecifiedPage            = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitFieldDeviceTagging);
      defaultWizardMainPageMobile.NextAction.SwitchTo                 = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardMainPageMobile.PageEnter                           += DefaultWizardMainPageMobile_PageEnter;
      defaultWizardMainPageMobile.PageLeave                           += DefaultWizardMainPageMobile_PageLeave;
      #endregion
      
      #region progressWizardSegmentPageInitFieldDeviceTagging
      // Progress pages have Back switched off. Their Cancel goes to the shared cancel page index
      // cached above.
      progressWizardSegmentPageInitFieldDeviceTagging.BackAction.Enabled        = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPageInitFieldDeviceTagging.CancelAction.SpecifiedPage = _cancelWizardPageIndex;
      progressWizardSegmentPageInitFieldDeviceTagging.CancelAction.SwitchTo      = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // This page binds to Commissioning.NodeTagging rather than to the segment node used by the
      // later progress pages.
      progressWizardSegmentPageInitFieldDeviceTagging.DataPath                   = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging");
      // Next is disabled for the user. The Specified target on the next line still gives the page
      // a defined successor, segment page 1.
      progressWizardSegmentPageInitFieldDeviceTagging.NextAction.Enabled         = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPageInitFieldDeviceTagging.NextAction.SpecifiedPage   = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage1);
      progressWizardSegmentPageInitFieldDeviceTagging.NextAction.SwitchTo        = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentPageInitFieldDeviceTagging.PageEnter  += ProgressWizardSegmentPageInitFieldDeviceTagging_PageEnter;
      progressWizardSegmentPageInitFieldDeviceTagging.PageLeave  += ProgressWizardSegmentPageInitFieldDeviceTagging_PageLeave;
      #endregion
      
      #region defaultWizardSegmentPage1
      // Segment page 1 has no way back, so the tagging step cannot be entered again from here.
      defaultWizardSegmentPage1.BackAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      defaultWizardSegmentPage1.CancelAction.SpecifiedPage        = _cancelWizardPageIndex;
      defaultWizardSegmentPage1.CancelAction.SwitchTo             = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // Next creates a session reference but names no CommandDataPath, unlike Next on the start
      // page and on segment page 2. The target is the monitoring progress page.
      defaultWizardSegmentPage1.NextAction.SessionAction          = PrireLin.Frameworks.GUIBase.SessionAction.CommandCreateReference;
      defaultWizardSegmentPage1.NextAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitMonitoring);
      defaultWizardSegmentPage1.NextAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentPage1.PageEnter  += DefaultWizardSegmentPage1_PageEnter;
      defaultWizardSegmentPage1.PageLeave  += DefaultWizardSegmentPage1_PageLeave;
      #endregion
      
      #region progressWizardSegmentPageInitMonitoring
      progressWizardSegmentPageInitMonitoring.BackAction.Enabled                  = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPageInitMonitoring.CancelAction.SpecifiedPage          = _cancelWizardPageIndex;
      progressWizardSegmentPageInitMonitoring.CancelAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // DataPath holds Commissioning.Segment while StartCommandDataPath holds only the short name
      // StartMonitoring. The full-route NextAction paths elsewhere in this method spell out the
      // whole Commissioning.Segment prefix instead.
      progressWizardSegmentPageInitMonitoring.DataPath                            = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment");
      progressWizardSegmentPageInitMonitoring.StartCommandDataPath                = new PrireLin.Frameworks.GUIBase.DataPath("StartMonitoring");
      progressWizardSegmentPageInitMonitoring.NextAction.Enabled                  = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      // When this page moves on, it leads to segment page 2. Its Next button itself is disabled.
      progressWizardSegmentPageInitMonitoring.NextAction.SpecifiedPage            = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage2);
      progressWizardSegmentPageInitMonitoring.NextAction.SwitchTo                 = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentPageInitMonitoring.PageEnter += ProgressWizardSegmentPageInitMonitoring_PageEnter;
      progressWizardSegmentPageInitMonitoring.PageLeave += ProgressWizardSegmentPageInitMonitoring_PageLeave;
      #endregion

      #region defaultWizardSegmentPage2
      // Back on segment page 2 skips segment page 1 and the monitoring page and lands on the node
      // tagging progress page instead. So going back repeats the tagging step.
      defaultWizardSegmentPage2.BackAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitFieldDeviceTagging);
      defaultWizardSegmentPage2.BackAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentPage2.CancelAction.SpecifiedPage        = _cancelWizardPageIndex;
      defaultWizardSegmentPage2.CancelAction.SwitchTo             = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // Next runs StartSnapshot once (Single execution), unlike the Endless commands on the start
      // page and segment page 4.
      defaultWizardSegmentPage2.NextAction.CommandDataPath        = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.StartSnapshot");
      defaultWizardSegmentPage2.NextAction.CommandExecution       = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Single;
      defaultWizardSegmentPage2.NextAction.SessionAction          = PrireLin.Frameworks.GUIBase.SessionAction.CommandCreateReference;
      defaultWizardSegmentPage2.NextAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPage3);
      defaultWizardSegmentPage2.NextAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentPage2.PageEnter  += DefaultWizardSegmentPage2_PageEnter;
      defaultWizardSegmentPage2.PageLeave  += DefaultWizardSegmentPage2_PageLeave;
      #endregion

      #region progressWizardSegmentPage3
      // The snapshot progress page binds its DataPath to the short path Snapshot.
      progressWizardSegmentPage3.BackAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPage3.CancelAction.SpecifiedPage        = _cancelWizardPageIndex;
      progressWizardSegmentPage3.CancelAction.SwitchTo             = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentPage3.DataPath                          = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot");
      // The start command is written with a leading ^. and the full
      // Commissioning.Segment.StartSnapshot route. This is the same command that segment page 2's
      // Next names, not a short name added to Snapshot.
      progressWizardSegmentPage3.StartCommandDataPath              = new PrireLin.Frameworks.GUIBase.DataPath("^.Commissioning.Segment.StartSnapshot");
      // A Next event handler is attached here in addition to the NextAction settings. The
      // NextAction names CancelCommissioning under Commissioning.Segment with Single execution.
      progressWizardSegmentPage3.Next                             += ProgressWizardSegmentPage3_Next;
      progressWizardSegmentPage3.NextAction.CommandDataPath        = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.CancelCommissioning");
      progressWizardSegmentPage3.NextAction.CommandExecution       = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Single;
      // Next stays disabled for the user, and its target is the snapshot overview page.
      progressWizardSegmentPage3.NextAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPage3.NextAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
      progressWizardSegmentPage3.NextAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentPage3.PageEnter  += ProgressWizardSegmentPage3_PageEnter;
      progressWizardSegmentPage3.PageLeave  += ProgressWizardSegmentPage3_PageLeave;
      #endregion

      #region defaultWizardSegmentSnapshotOverviewPage
      // Back from the overview goes to the monitoring progress page rather than to the snapshot
      // progress page that precedes it.
      defaultWizardSegmentSnapshotOverviewPage.BackAction.SpecifiedPage           = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitMonitoring);
      defaultWizardSegmentSnapshotOverviewPage.BackAction.SwitchTo                = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentSnapshotOverviewPage.CancelAction.SpecifiedPage         = _cancelWizardPageIndex;
      defaultWizardSegmentSnapshotOverviewPage.CancelAction.SwitchTo              = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // The overview has a Next event handler and a NextAction that runs GenerateSnapshotReport
      // with Endless execution and a session reference.
      defaultWizardSegmentSnapshotOverviewPage.Next                              += DefaultWizardSegmentSnapshotOverviewPage_Next;
      defaultWizardSegmentSnapshotOverviewPage.NextAction.CommandDataPath         = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.GenerateSnapshotReport");
      defaultWizardSegmentSnapshotOverviewPage.NextAction.CommandExecution        = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Endless;
      defaultWizardSegmentSnapshotOverviewPage.NextAction.SessionAction           = PrireLin.Frameworks.GUIBase.SessionAction.CommandCreateReference;
      // After the report command, the overview goes directly to segment page 4.
      defaultWizardSegmentSnapshotOverviewPage.NextAction.SpecifiedPage           = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage4);
      defaultWizardSegmentSnapshotOverviewPage.NextAction.SwitchTo                = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentSnapshotOverviewPage.PageEnter                         += DefaultWizardSegmentSnapshotOverviewPage_PageEnter;
      defaultWizardSegmentSnapshotOverviewPage.PageLeave                         += DefaultWizardSegmentSnapshotOverviewPage_PageLeave;
      #endregion

      #region progressWizardSegmentOsciRecordsPage
      // This progress page uses the same Commissioning.Segment DataPath as the monitoring page.
      // Its start command is the short name GenerateSnapshotReport, and Back is disabled.
      progressWizardSegmentOsciRecordsPage.BackAction.Enabled                     = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentOsciRecordsPage.CancelAction.SpecifiedPage             = _cancelWizardPageIndex;
      progressWizardSegmentOsciRecordsPage.CancelAction.SwitchTo                  = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentOsciRecordsPage.DataPath                               = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment");
      progressWizardSegmentOsciRecordsPage.StartCommandDataPath                   = new PrireLin.Frameworks.GUIBase.DataPath("GenerateSnapshotReport");
      progressWizardSegmentOsciRecordsPage.NextAction.Enabled                     = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      // Its Next target is segment page 4, the same page the overview's Next leads to. Its Next
      // button is disabled.
      progressWizardSegmentOsciRecordsPage.NextAction.SpecifiedPage               = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentPage4);
      progressWizardSegmentOsciRecordsPage.NextAction.SwitchTo                    = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentOsciRecordsPage.PageEnter  += ProgressWizardSegmentOsciRecordsPage_PageEnter;
      progressWizardSegmentOsciRecordsPage.PageLeave  += ProgressWizardSegmentOsciRecordsPage_PageLeave;
      #endregion

      #region defaultWizardSegmentPage4
      // Back on segment page 4 returns to the snapshot overview, so the report step can be reached
      // again from here.
      defaultWizardSegmentPage4.BackAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
      defaultWizardSegmentPage4.BackAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentPage4.CancelAction.SpecifiedPage        = _cancelWizardPageIndex;
      defaultWizardSegmentPage4.CancelAction.SwitchTo             = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // Next runs CalculateAlarmLimits with Endless execution. A finished handler is attached, in
      // the same way as on the start page's Next.
      defaultWizardSegmentPage4.NextAction.CommandDataPath        = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.CalculateAlarmLimits");
      defaultWizardSegmentPage4.NextAction.CommandExecution       = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Endless;
      defaultWizardSegmentPage4.NextAction.CommandExecutionFinished  += DefaultWizardSegmentPage4NextAction_SwitchCommandExecutionFinished;
      // The limits step leads to the download progress page, which is the last working step before
      // the final page.
      defaultWizardSegmentPage4.NextAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPage6);
      defaultWizardSegmentPage4.NextAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardSegmentPage4.PageEnter  += DefaultWizardSegmentPage4_PageEnter;
      defaultWizardSegmentPage4.PageLeave  += DefaultWizardSegmentPage4_PageLeave;
      #endregion
      
      #region progressWizardSegmentPage6
      // Both Back and Cancel are disabled during the download. Unlike the earlier steps, this page
      // has no route to the cancel page.
      progressWizardSegmentPage6.BackAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPage6.CancelAction.Enabled              = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      // The download page binds to Commissioning.Segment.Download and has its own Next event
      // handler. Its Next target is the final page.
      progressWizardSegmentPage6.DataPath                          = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.Download");
      progressWizardSegmentPage6.Next                             += ProgressWizardSegmentPage6_Next;
      progressWizardSegmentPage6.NextAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardSegmentPage6.NextAction.SpecifiedPage          = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
      progressWizardSegmentPage6.NextAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardSegmentPage6.PageEnter  += ProgressWizardSegmentPage6_PageEnter;
      progressWizardSegmentPage6.PageLeave  += ProgressWizardSegmentPage6_PageLeave;
      #endregion

      #region defaultWizardFinalPage
      // Back is disabled on the final page, although a target, the snapshot overview, is still
      // recorded for it.
      defaultWizardFinalPage.BackAction.Enabled                   = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      defaultWizardFinalPage.BackAction.SpecifiedPage             = wizardCommissioning.Pages.IndexOf(defaultWizardSegmentSnapshotOverviewPage);
      defaultWizardFinalPage.BackAction.SwitchTo                  = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      // Cancel and Next are off, so the final page can only be left through Close or Restart, and
      // both are made visible.
      defaultWizardFinalPage.CancelAction.Enabled                 = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      defaultWizardFinalPage.CloseVisible                         = true;
      defaultWizardFinalPage.NextAction.Enabled                   = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      defaultWizardFinalPage.PageEnter  += DefaultWizardFinalPage_PageEnter;
      defaultWizardFinalPage.PageLeave  += DefaultWizardFinalPage_PageLeave;

      // Restart runs Commissioning.RestartCommissioning, a path directly under Commissioning
      // rather than under Segment, with Endless execution.
      defaultWizardFinalPage.RestartAction.CommandDataPath        = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.RestartCommissioning");
      defaultWizardFinalPage.RestartAction.CommandExecution       = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.CommandBehavior.Endless;
      defaultWizardFinalPage.RestartAction.Enabled                = PrireLin.Components.GUI.NativeControls.BooleanSetting.Yes;
      // This reads the StartPageIndex assigned at the top of the method. It therefore points at
      // the start page only because that assignment runs first.
      defaultWizardFinalPage.RestartAction.SpecifiedPage          = wizardCommissioning.StartPageIndex;
      defaultWizardFinalPage.RestartAction.SwitchTo               = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      defaultWizardFinalPage.RestartVisible                       = true;
      #endregion

      #region progressWizardCancelPage
      // The cancel page disables Back and Cancel itself, so a cancellation in progress cannot be
      // cancelled again or undone.
      progressWizardCancelPage.BackAction.Enabled                 = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      progressWizardCancelPage.CancelAction.Enabled               = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      // DataPath Commissioning combined with the short start command CancelCommissioning is a
      // different route from the Commissioning.Segment.CancelCommissioning command named on the
      // snapshot progress page.
      progressWizardCancelPage.DataPath                           = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning");
      progressWizardCancelPage.NextAction.Enabled                 = PrireLin.Components.GUI.NativeControls.BooleanSetting.No;
      // Both the cancel route and the normal chain end on the same final page, where Restart is
      // offered.
      progressWizardCancelPage.NextAction.SpecifiedPage           = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
      progressWizardCancelPage.NextAction.SwitchTo                = PrireLin.Frameworks.GUIBase.StandardControls.Wizard.PageSelection.Specified;
      progressWizardCancelPage.PageEnter  += ProgressWizardCancelPage_PageEnter;
      progressWizardCancelPage.PageLeave  += ProgressWizardCancelPage_PageLeave;
      progressWizardCancelPage.StartCommandDataPath               = new PrireLin.Frameworks.GUIBase.DataPath("CancelCommissioning");
      #endregion
  }
  }
}
