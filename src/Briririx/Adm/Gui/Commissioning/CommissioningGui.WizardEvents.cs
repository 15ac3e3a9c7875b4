/*
 * Runs the commissioning wizard's event handling. Once the GUI manager reports initialization, it
 * requests the resources path, registers four data observers and, on the stationary (non-mobile)
 * variant opened with one argument, jumps straight into system or segment commissioning. Page
 * enter and leave handlers turn a page's DataPathValid flag or an observer's Enabled flag on at
 * entry and off at exit. Next handlers check the progress page's CommandResult and, on failure,
 * show an error and redirect to _cancelWizardPageIndex. The segment number kept in
 * progressWizardSegmentPageInitCommissioning.CommandArgs is shared state: segment start sets it,
 * system page 4 reads it, and the cancel page clears it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CoDiaDataTypes = Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.Controls.UIModeController;
using Briririx.Services;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Xceed.Grid;

namespace Briririx.Adm.Gui.Commissioning
{
    public partial class CommissioningGui : BaseForm
    {
        /// <summary>
        /// Subscription id that LinkLabelResetBaselinePropertyChanged compares against after
        /// casting the incoming id to int; a property change with any other id leaves the link text
        /// unchanged.
        /// </summary>
        private const int MenuContentTextSubscriptionId = -2147483646;

        /// <summary>
        /// Runs at most once, because the handler unsubscribes itself before doing anything else. A
        /// later Initialized event therefore cannot create and register a second set of observers.
        /// </summary>
        private void GuiManager_Initialized(object sender, EventArgs e)
        {
            guiManager.Initialized -= new EventHandler(GuiManager_Initialized);

            // Asynchronous read. Its result arrives in DeviceApplicationPath_Response, not here,
            // so nothing below can depend on the resources path.
            guiManager.DataAccessManager.Read(0, new DataPath("EnvironmentInformation.ResourcesPath"), DeviceApplicationPath_Response);

            // The locked and fieldbus-type observers are enabled here and stay enabled for the
            // form's lifetime. The configured-nodes and snapshot-report observers below are
            // registered without being enabled here. The page 5 and page 4 enter and leave
            // handlers switch those on and off.
            _uiModeLockedObserver = new Observer(this);
            _uiModeLockedObserver.Update += new ObserverUpdateEventHandler(UiModeLockedObserver_Update);
            _uiModeLockedObserver.AddSubscription(0, new DataPath("UIMode.Locked"));
            _uiModeLockedObserver.Enabled = true;
            dataAccessManager.AddObserver(_uiModeLockedObserver);

            _fieldbusTypeObserver = new Observer(this);
            _fieldbusTypeObserver.Update += new ObserverUpdateEventHandler(FieldbusTypeObserver_Update);
            _fieldbusTypeObserver.AddSubscription(0, new DataPath("Management.C_FIELDBUS_TYPE"));
            _fieldbusTypeObserver.Enabled = true;
            dataAccessManager.AddObserver(_fieldbusTypeObserver);

            // Enabled only while segment page 5 is shown; see DefaultWizardSegmentPage5_PageEnter.
            _configuredNodesObserver = new Observer(this);
            _configuredNodesObserver.Update += new ObserverUpdateEventHandler(ConfiguredNodesObserver_Update);
            _configuredNodesObserver.AddSubscription(0, new DataPath("Commissioning.Segment.ConfiguredNodesIndexList"));
            dataAccessManager.AddObserver(_configuredNodesObserver);

            // Enabled only while segment page 4 is shown; see DefaultWizardSegmentPage4_PageEnter.
            _snapshotReportObserver = new Observer(this);
            _snapshotReportObserver.Update += new ObserverUpdateEventHandler(SnapshotReportObserver_Update);
            _snapshotReportObserver.AddSubscription(0, new DataPath("Commissioning.Segment.SnapshotReport"));
            dataAccessManager.AddObserver(_snapshotReportObserver);

            // Auto-start happens only with exactly one open argument on the non-mobile variant.
            // With zero arguments, two or more, or on mobile, the wizard stays on its main page.
            if (guiManager.GuiOpenArgs.Length == 1 && !_isMobile)
            {
                string segmentNo = guiManager.GuiOpenArgs[0];
                // "0" selects system commissioning; any other string is passed on unchanged as the
                // segment number. For example, arguments ["3"] lead to
                // StartStationarySegmentCommissioning("3").
                if (segmentNo == "0")
                {
                    StartSystemCommissioning();
                }
                else
                {
                    StartStationarySegmentCommissioning(segmentNo);
                }
            }
        }

        /// <summary>
        /// Counterpart of GuiManager_Initialized. It expects the four observer fields to have been
        /// created there.
        /// </summary>
        private void GuiManager_Release(object sender, EventArgs e)
        {
            _uiModeLockedObserver.Release();
            _fieldbusTypeObserver.Release();
            _configuredNodesObserver.Release();
            _snapshotReportObserver.Release();
        }


        /// <summary>
        /// Both main-page sections require a live connection and an unlocked UI mode, and this
        /// handler recomputes both from the stored flags. For example, connected with _uiModeLocked
        /// true leaves both sections disabled.
        /// </summary>
        private void GuiManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            _isConnected = (e.ConnectionState == ConnectionState.Connected);
            parameterSectionMainPageSystemCommissioning.Enabled = (!_uiModeLocked && _isConnected);
            parameterSectionMainPageSegmentCommissioning.Enabled = (!_uiModeLocked && _isConnected);
        }

        /// <summary>
        /// Node warnings and tag import each block Next. Clearing one flag restores Next only if
        /// the other flag is also clear, so neither callback can re-enable a button the other still
        /// blocks.
        /// </summary>
        private void FieldDeviceTagging_NodeWarningsActive(Boolean nodeWarningsActive)
        {
            if (nodeWarningsActive)
            {
                // While warnings are active, the action area shows the message announcing that all
                // warnings will be ignored. CommandTaggingIgnoreActiveNodeWarnings is the way out
                // of this state.
                wizardCommissioning.ActionAreaMessage = messageTaggingAllWarningsIgnored;
                defaultWizardSegmentPage1.NextAction.Enabled = BooleanSetting.False;
            }
            else
            {
                // Clearing the message does not depend on the import flag; only the Next button
                // does.
                wizardCommissioning.ActionAreaMessage = null;
                if (!fieldDeviceTagging.IsNodeTagImportActive)
                {
                    defaultWizardSegmentPage1.NextAction.Enabled = BooleanSetting.Default;
                }
            }
        }

        /// <summary>
        /// During a tag import, Next is disabled, and Back is also disabled on the stationary
        /// variant. On mobile the Back action is never touched here.
        /// </summary>
        private void FieldDeviceTagging_NodeTagImportActive(Boolean nodeTagImportActive)
        {
            if (nodeTagImportActive)
            {
                defaultWizardSegmentPage1.NextAction.Enabled = BooleanSetting.False;
                if (!_isMobile)
                {
                    defaultWizardSegmentPage1.BackAction.Enabled = BooleanSetting.False;
                }
            }
            else
            {
                // After the import ends, both buttons go back to their Default setting only if no
                // node warnings are active. Otherwise they stay disabled, matching
                // FieldDeviceTagging_NodeWarningsActive.
                if (!fieldDeviceTagging.AreNodeWarningsActive)
                {
                    defaultWizardSegmentPage1.NextAction.Enabled = BooleanSetting.Default;
                    if (!_isMobile)
                    {
                        defaultWizardSegmentPage1.BackAction.Enabled = BooleanSetting.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the tagging control, which is expected to report the change back through
        /// FieldDeviceTagging_NodeWarningsActive.
        /// </summary>
        private void CommandTaggingIgnoreActiveNodeWarnings(Object sender, EventArgs e)
        {
            fieldDeviceTagging.IgnoreActiveNodeWarnings();
        }

        private void ButtonSystemCommissioning_Click(object sender, EventArgs e)
        {
            // The session is applied before navigation starts, so the jump happens only after
            // ApplySession returns.
            guiManager.ApplySession();
            StartSystemCommissioning();
        }

        /// <summary>
        /// Points the main page's Next action at the system init-monitoring page and then performs
        /// Next, so the wizard jumps there instead of moving to the following page in order.
        /// </summary>
        private void StartSystemCommissioning()
        {
            defaultWizardMainPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSystemPageInitMonitoring);
            wizardCommissioning.PerformNext();
        }

        private void ButtonSegmentCommissioning_Click(object sender, EventArgs e)
        {
            guiManager.ApplySession();
            // Each segment button carries its segment number in Tag. The sender must be a Control
            // with a non-null Tag.
            string segmentNumber = (sender as Control).Tag.ToString();
            StartStationarySegmentCommissioning(segmentNumber);
        }

        /// <summary>
        /// Clears the cached node grid first, so page 5 cannot show rows from an earlier segment.
        /// It then stores the segment number as the init page's command argument and jumps to that
        /// page. The same argument is later read by ProgressWizardSystemPage4_Next and cleared on
        /// the cancel page.
        /// </summary>
        private void StartStationarySegmentCommissioning(string segmentNumber)
        {
            ResetNodeGrid(gridSegmentPage5FieldDeviceSignalLevelLimitValues, _cachedConfiguredNodeRows, _configuredNodeIndices);
            progressWizardSegmentPageInitCommissioning.CommandArgs = new string[] { segmentNumber };
            defaultWizardMainPage.NextAction.SpecifiedPage = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitCommissioning);
            wizardCommissioning.PerformNext();
        }

        private void EnumComboboxSegmentPage5NodeTagSelection_ValueChanged(object sender, EventArgs e)
        {
            // The node-tag column heading follows the text of the current combobox selection.
            columnSegmentPage5NodeTag.Title = enumComboboxSegmentPage5NodeTagSelection.StringValue;
        }

        /// <summary>
        /// Keeps the detail view vertically aligned with the measurements grid whenever the grid
        /// moves. A hidden detail view is not repositioned.
        /// </summary>
        private void SegmentMeasurements_LocationChanged(object sender, EventArgs e)
        {
            if (segmentDeviceDetailsView.Visible)
            {
                // AutoScrollPosition.Y is zero or negative when the page is scrolled. For example,
                // Top 40, offset 25 and a scroll of 30 pixels give 40 + 25 − 30 = 35.
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset + extendedTabPageDetailView.AutoScrollPosition.Y;
            }           
        }

        private void SegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
        {
            // The new detail path is assigned before the view is realigned, using the same formula
            // as SegmentMeasurements_LocationChanged.
            segmentDeviceDetailsView.DetailDataPath = segmentMeasurements.DetailViewDataPath;
            if (segmentDeviceDetailsView.Visible)
            {
                segmentDeviceDetailsView.Top = segmentMeasurements.Top + segmentMeasurements.GridTopOffset + extendedTabPageDetailView.AutoScrollPosition.Y;
            }
        }

        private void UiModeController_SegmentChanged(object sender, SegmentChangedEventArgs e)
        {
            // A negative segment keeps the previous data path but marks it invalid. For example,
            // segment 2 gives "Segment[2].General.RAW_DATA", which is valid only if SegmentValid
            // is also true.
            if (e.Segment >= 0)
            {
                expertTopologySegmentWizardTopologyPage.DataPath = new DataPath(String.Format("Segment[{0}].General.RAW_DATA", e.Segment));
            }
            expertTopologySegmentWizardTopologyPage.DataPathValid = (e.Segment >= 0) && e.SegmentValid;
        }

        /// <summary>
        /// The link is shown only when the command is both visible and enabled, so a disabled
        /// command hides the link instead of greying it out.
        /// </summary>
        private void LinkLabelResetBaselineStateChanged(object commandControl, Boolean visible, Boolean enabled)
        {
            (commandControl as AdvancedLinkLabel).Visible = visible && enabled;
        }

        private void LinkLabelResetBaselinePropertyChanged(object commandControl, BaseSubscriptionID id, LocalizedStringValue value)
        {
            // The incoming value is a resource key, not display text. The shown text is whatever
            // the resource manager returns for that key.
            if ((int)id == MenuContentTextSubscriptionId)
            {
                (commandControl as AdvancedLinkLabel).Text = resourceManagerProvider.ResourceManager.GetString(value.Value);
            }
        }

        private void LinkLabelResetBaseline_Click(object sender, EventArgs e)
        {
            // The clicked link itself is passed as the command control, so the command bound to
            // that link runs.
            commandExecuter.ExecuteControlCommand(sender);
        }

        /// <summary>
        /// Like the other enter and leave pairs, this sets DataPathValid to true only while the
        /// page is shown and back to false when it is left.
        /// </summary>
        private void DefaultWizardMainPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelMainPage.DataPathValid = true;
        }

        private void DefaultWizardMainPage_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelMainPage.DataPathValid = false;
        }

        private void ProgressWizardSystemPageInitMonitoring_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPageInitMonitoring.DataPathValid = true;
        }

        private void ProgressWizardSystemPageInitMonitoring_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPageInitMonitoring.DataPathValid = false;
        }

        /// <summary>
        /// Runs when Next is pressed on the system init-monitoring page. Any CommandResult other
        /// than ECS_FAILED leaves the arguments unchanged, so normal navigation continues.
        /// </summary>
        private void ProgressWizardSystemPageInitMonitoring_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardSystemPageInitMonitoring.CommandResult == PrireLin.DataTypes.ECommandState.ECS_FAILED)
            {
                interactionManager.ShowFdtErrorMessage(new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemCommissioningInitFailed.Title", "13f1d490-0b3d-4ab6-826d-254938afe683", "System Commissioning failed", "Title for the messagebox that is shown, when System Commissioning fails because no Segment is enabled."),
                                                       new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemCommissioningInitFailed.Text", "00000000-0003-0000-0012-00000000000D", "System Commissioning failed because no Segment is enabled. You need to enable at least one Segment.", "Text for the messagebox that is shown, when System Commissioning fails because no Segment is enabled."));
                // On failure the switch is marked NoSuccess and redirected to the cancel page,
                // after the error box has been shown.
                e.CommandExecution = CommandBehavior.NoSuccess;
                e.NewIndex = _cancelWizardPageIndex;
            }
        }

        private void DefaultWizardSystemPage1_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSystemWizardPage1.DataPathValid = true;
        }

        private void DefaultWizardSystemPage1_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSystemWizardPage1.DataPathValid = false;
        }

        private void ProgressWizardSystemPage2_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPage2.DataPathValid = true;
        }

        private void ProgressWizardSystemPage2_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPage2.DataPathValid = false;
        }

        /// <summary>
        /// Same failure handling as the init-monitoring page, applied to recording the system
        /// snapshot.
        /// </summary>
        private void ProgressWizardSystemPage2_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardSystemPage2.CommandResult == PrireLin.DataTypes.ECommandState.ECS_FAILED)
            {
                interactionManager.ShowFdtErrorMessage(new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemSnapshotFailed.Title", "2fe16d32-1be9-4e6b-b4fe-635d04056236", "System Snapshot failed", "Title for the messagebox that is shown, when an error occurred while attempting to record a System Snapshot."),
                                                                       new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemSnapshotFailed.Text", "00000000-0003-0000-0012-000000000008", "An error occurred while attempting to record a System Snapshot!", "Text for the messagebox that is shown, when an error occurred while attempting to record a System Snapshot."));
                e.CommandExecution = CommandBehavior.NoSuccess;
                e.NewIndex = _cancelWizardPageIndex;
            }
        }

        private void DefaultWizardSystemPage3_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSystemWizardPage3.DataPathValid = true;
        }

        private void DefaultWizardSystemPage3_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSystemWizardPage3.DataPathValid = false;
        }

        private void ProgressWizardSystemPage4_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPage4.DataPathValid = true;
        }

        private void ProgressWizardSystemPage4_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSystemPage4.DataPathValid = false;
        }

        /// <summary>
        /// After the system configuration download, a failure goes to the cancel page. On success,
        /// a pending segment number continues into segment commissioning.
        /// </summary>
        private void ProgressWizardSystemPage4_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardSystemPage4.CommandResult == PrireLin.DataTypes.ECommandState.ECS_FAILED)
            {
                interactionManager.ShowFdtErrorMessage(new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemConfigDownloadFailed.Title", "cd8c1ad6-bb23-49ed-a885-4d65d62a5cbe", "Download failed", "Title for the messagebox that is shown, when an error occurred while attempting to download the System Configuration."),
                                                                       new LocalizedString("Commissioning.Strings", "ErrorMessage.SystemConfigDownloadFailed.Text", "00000000-0003-0000-0012-000000000009", "An error occurred while attempting to download the System Configuration!", "Text for the messagebox that is shown, when an error occurred while attempting to download the System Configuration."));
                e.CommandExecution = CommandBehavior.NoSuccess;
                e.NewIndex = _cancelWizardPageIndex;
            }
            else if (progressWizardSegmentPageInitCommissioning.CommandArgs != null)
            {
                e.CommandExecution = CommandBehavior.Default;
                e.NewIndex = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitCommissioning);
            }
        }

        private void ProgressWizardSegmentPageInitFieldDeviceTagging_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPageInitFieldDeviceTagging.DataPathValid = true;
        }

        private void ProgressWizardSegmentPageInitFieldDeviceTagging_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPageInitFieldDeviceTagging.DataPathValid = false;
        }

        private void DefaultWizardSegmentPage1_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardPage1.DataPathValid = true;
        }

        private void DefaultWizardSegmentPage1_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardPage1.DataPathValid = false;
        }

        private void ProgressWizardSegmentPageInitMonitoring_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPageInitMonitoring.DataPathValid = true;
        }

        private void ProgressWizardSegmentPageInitMonitoring_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPageInitMonitoring.DataPathValid = false;
        }

        private void DefaultWizardSegmentPage2_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardPage2ExtendedTabControl.DataPathValid = true;
        }

        private void DefaultWizardSegmentPage2_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardPage2ExtendedTabControl.DataPathValid = false;
        }

        private void ProgressWizardSegmentPage3_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPage3.DataPathValid = true;
        }

        private void ProgressWizardSegmentPage3_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPage3.DataPathValid = false;
        }

        /// <summary>
        /// On a failed segment snapshot, this shows the error and redirects to the cancel page.
        /// Unlike the system pages, it sets CommandExecution to Default rather than NoSuccess.
        /// </summary>
        private void ProgressWizardSegmentPage3_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardSegmentPage3.CommandResult == PrireLin.DataTypes.ECommandState.ECS_FAILED)
            {
                interactionManager.ShowFdtErrorMessage(new LocalizedString("Commissioning.Strings", "ErrorMessage.SegmentSnapshotFailed.Title", "7cd38795-ef41-46b9-a4ff-e99602880349", "Segment Snapshot failed", "Title for the messagebox that is shown, when an error occurred while attempting to record a Segment Snapshot."),
                                                                       new LocalizedString("Commissioning.Strings", "ErrorMessage.SegmentSnapshotFailed.Text", "00000000-0003-0000-0012-00000000000A", "An error occurred while attempting to record a Segment Snapshot!", "Text for the messagebox that is shown, when an error occurred while attempting to record a Segment Snapshot."));
                e.CommandExecution = CommandBehavior.Default;
                e.NewIndex = _cancelWizardPageIndex;
            }
        }

        /// <summary>
        /// The snapshot-report observer receives updates only while this page is shown.
        /// </summary>
        private void DefaultWizardSegmentPage4_PageEnter(object sender, PageSwitchEventArgs e)
        {
            _snapshotReportObserver.Enabled = true;
        }

        private void DefaultWizardSegmentPage4_PageLeave(object sender, PageSwitchEventArgs e)
        {
            _snapshotReportObserver.Enabled = false;
        }

        /// <summary>
        /// A command result of ECS_TERMINATED skips ahead to the final page, where Back is enabled.
        /// Any other result keeps the default target and disables Back on the final page.
        /// </summary>
        private void DefaultWizardSegmentPage4NextAction_SwitchCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            if (e.CommandExecutionResult == PrireLin.DataTypes.ECommandState.ECS_TERMINATED)
            {
                e.NewIndex = wizardCommissioning.Pages.IndexOf(defaultWizardFinalPage);
                defaultWizardFinalPage.BackAction.Enabled = BooleanSetting.True;
            }
            else
            {
                defaultWizardFinalPage.BackAction.Enabled = BooleanSetting.False;
            }
        }

        private void DefaultWizardSegmentSnapshotOverviewPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            snapshotOverview.DataPathValid = true;
        }

        private void DefaultWizardSegmentSnapshotOverviewPage_PageLeave(object sender, PageSwitchEventArgs e)
        {
            snapshotOverview.DataPathValid = false;
        }

        private void ProgressWizardSegmentOsciRecordsPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentOsciRecordsPage.DataPathValid = true;
        }

        private void ProgressWizardSegmentOsciRecordsPage_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentOsciRecordsPage.DataPathValid = false;
        }

        /// <summary>
        /// Entry enables the configured-nodes observer before validating the panel's data path, and
        /// leaving undoes both in reverse order.
        /// </summary>
        private void DefaultWizardSegmentPage5_PageEnter(object sender, PageSwitchEventArgs e)
        {
            _configuredNodesObserver.Enabled = true;
            dataPathPanelSegmentWizardPage5.DataPathValid = true;
        }

        private void DefaultWizardSegmentPage5_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardPage5.DataPathValid = false;
            _configuredNodesObserver.Enabled = false;
        }

        private void ProgressWizardSegmentPage6_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPage6.DataPathValid = true;
        }

        private void ProgressWizardSegmentPage6_PageLeave(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPage6.DataPathValid = false;
        }

        /// <summary>
        /// Segment configuration download uses the same failure path as the segment snapshot page:
        /// error box, Default behavior, cancel page index.
        /// </summary>
        private void ProgressWizardSegmentPage6_Next(object sender, ExtActionPageSwitchEventArgs e)
        {
            if (progressWizardSegmentPage6.CommandResult == PrireLin.DataTypes.ECommandState.ECS_FAILED)
            {
                interactionManager.ShowFdtErrorMessage(new LocalizedString("Commissioning.Strings", "ErrorMessage.SegmentConfigDownloadFailed.Title", "e2bca281-e2f8-4f9d-b5b2-f2db85d8aac7", "Download failed", "Title for the messagebox that is shown, when an error occurred while attempting to download the Segment Configuration."),
                                                                       new LocalizedString("Commissioning.Strings", "ErrorMessage.SegmentConfigDownloadFailed.Text", "00000000-0003-0000-0012-00000000000B", "An error occurred while attempting to download the Segment Configuration!", "Text for the messagebox that is shown, when an error occurred while attempting to download the Segment Configuration."));
                e.CommandExecution = CommandBehavior.Default;
                e.NewIndex = _cancelWizardPageIndex;                
            }
        }

        private void DefaultWizardMainPageMobile_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelMainPageMobile.DataPathValid = true;
        }

        private void DefaultWizardMainPageMobile_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelMainPageMobile.DataPathValid = false;
        }

        private void DefaultWizardFinalPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelFinalPage.DataPathValid = true;
        }

        private void DefaultWizardFinalPage_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelFinalPage.DataPathValid = false;
        }


        /// <summary>
        /// When mobile Next finishes, the cached node grid is reset, just as the stationary path
        /// does in StartStationarySegmentCommissioning.
        /// </summary>
        private void DefaultWizardMainPageMobileNextAction_SwitchCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
        {
            ResetNodeGrid(gridSegmentPage5FieldDeviceSignalLevelLimitValues, _cachedConfiguredNodeRows, _configuredNodeIndices);
        }

        private void CommandButtonRelayOutputReport_CommandExecutionFinished(Object sender, CommandExecutionFinishedEventArgs e)
        {
            // In every execution environment except the one named here, the snapshot explorer
            // function is opened after the report is saved. In that named environment, only a
            // message box tells the user the report was saved.
            if (guiManager.ExecutionEnvironment != "DRAVEVIO800xA")
            {
                interactionManager.InvokeDtmFunction("SnapshotExplorerGui");
            }
            else
            {
                interactionManager.ShowFdtMessageBox(
                    new LocalizedString("Commissioning.Strings", "OpenSnapshotExplorerRelayReportTitle", "696bfa72-0027-41da-b997-36c41a77dc3c", "Relay Output Report Saved", "Dialog shown instead of opening Snapshot explorer GUI - DRAVEVIO 800xA integration"),
                    new LocalizedString("Commissioning.Strings", "OpenSnapshotExplorerRelayReport", "6c0a986d-8096-4061-8099-2ae689dc2607", "Relay Output Report was saved. You can start the snapshot explorer function to view the report.", "Dialog shown instead of opening Snapshot explorer GUI - DRAVEVIO 800xA integration"));                
            }
        }

        private void DefaultWizardSegmentTopologyPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardTopologyPage.DataPathValid = true;
        }

        private void DefaultWizardSegmentTopologyPage_PageLeave(object sender, PageSwitchEventArgs e)
        {
            dataPathPanelSegmentWizardTopologyPage.DataPathValid = false;
        }

        /// <summary>
        /// Clearing CommandArgs on entry means a later successful run through system page 4 will
        /// not continue into segment commissioning for a segment from an abandoned run.
        /// </summary>
        private void ProgressWizardCancelPage_PageEnter(object sender, PageSwitchEventArgs e)
        {
            progressWizardSegmentPageInitCommissioning.CommandArgs = null;
            progressWizardCancelPage.DataPathValid = true;
        }
    }
}
