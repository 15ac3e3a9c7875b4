/*
 * Handles the commissioning wizard's events, from setup after the GUI manager initializes through
 * write-lock handling, the tagging page's button state and each page's enter and leave handlers.
 * Most page handlers set DataPathValid to true on enter and false on leave, so a page's data panel
 * is active only while that page is shown. Setup creates two observers, and GuiManager_Release
 * releases both. Some Next handlers send the wizard to the cancel page when a step's command
 * result is not CO_SUCCESS. When the form is opened with exactly two arguments, setup goes
 * straight into commissioning that segment.
 */
using System;
using System.Windows.Forms;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Gui.CommissioningWizard;
using Briririx.Adm.Controls.Commissioning;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Briririx.ZenraFen.Controls.Parameterization.Online;
using Briririx.ZenraFen.Controls.Measurement;
using System.CodeDom.Compiler;
using Briririx.DataTypes;
namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
	public partial class CommissioningWizard : BaseForm
	{
		private void GuiManager_Initialized(object sender, EventArgs e)
		{
			// Unsubscribes at once, so this setup runs a single time even if Initialized is raised
			// again.
			guiManager.Initialized -= new EventHandler(GuiManager_Initialized);
			// The grid is linked to the tree before the selection handler runs, so the sync call
			// below already reaches the grid.
			tbAdmOverviewCommissionedGrid.TreeView = treeViewAdmSelector;
			treeViewAdmSelector_SelectedItemChanged(this, EventArgs.Empty);
			((IDataManager)guiManager.DataAccessManager).Read(0, new DataPath("EnvironmentInformation.ResourcesPath"), new ReadCompleteNotificationDelegate(DeviceApplicationPath_Response));
			messageTemplateWritelock = new MessageTemplate(resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaCaption", "7e6124bf-64b6-4b40-add4-1c9c4c078d63", "Writelock!", "Used when WRITE_LOCK is enabled in device."), resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.MessageAreaText", "49ac526c-6930-41dd-a347-a192eb190889", "The Writelock in the device is set. All parameters are read only.", "Used when WRITE_LOCK is enabled in device."), resourceManagerProvider.ResourceManager.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Information", "3646dac1-ca64-409e-a735-205c7d1d8eaa"));
			// The remove command is added to commandExecuter with the
			// ResourceBlock.RemoveWriteLock path, and later ExecuteControlCommand calls on it rely
			// on that link.
			cmdRemoveWriteLock = new MessageCommand(resourceManagerProvider.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "WriteLocked.RemoveWriteLockCommand", "c6682103-a0fe-4b64-9c06-51208531826b", "Remove Writelock", "Remove Writelock command text in Header Message Area. Shown when writelock is set"), new EventHandler(CommandRemoveWriteLock));
			commandExecuter.AddCommandExecutionControl(cmdRemoveWriteLock, new DataPath("ResourceBlock.RemoveWriteLock"));
			messageTemplateWritelock.Commands.Add(cmdRemoveWriteLock);
			// The write-lock observer is enabled as soon as it is created, so it tracks
			// WRITE_LOCK_DM on every page.
			_writeLockObserver = new Observer();
			_writeLockObserver.AddSubscription(1000, new DataPath("ResourceBlock.WRITE_LOCK_DM"));
			_writeLockObserver.Update += new ObserverUpdateEventHandler(WriteLockObserver_Update);
			_writeLockObserver.Enabled = true;
			dataAccessManager.AddObserver(_writeLockObserver);
			// Unlike the write-lock observer, this one is left disabled here, and only the
			// snapshot report page's enter and leave handlers switch it on and off.
			_snapshotReportObserver = new Observer(this);
			_snapshotReportObserver.Update += new ObserverUpdateEventHandler(SnapshotReportObserver_Update);
			_snapshotReportObserver.AddSubscription(0, new DataPath("Commissioning.SnapshotReport"));
			dataAccessManager.AddObserver(_snapshotReportObserver);
			// The first argument is treated as one-based and the second is passed as is, so
			// arguments "2" and "5" give channel index 1 and segment 5.
			if (guiManager.GuiOpenArgs.Length == 2)
			{
				int admDmChnl = Convert.ToInt32(guiManager.GuiOpenArgs[0]) - 1;
				int segment = Convert.ToInt32(guiManager.GuiOpenArgs[1]);
				// The wizard is made visible before the channel is selected and the segment
				// commissioning starts.
				wizardCommissioning.Visible = true;
				SetAdmIndex(admDmChnl);
				StartSegmentCommissioning(segment);
			}
		}
		private void GuiManager_Release(object sender, EventArgs e)
		{
			// Releases both observers created in GuiManager_Initialized.
			_writeLockObserver.Release();
			_snapshotReportObserver.Release();
		}
		private void CommandRemoveWriteLock(object sender, EventArgs e)
		{
			// The button stays disabled while the command runs, which blocks a second request
			// until the callback reports a result.
			cmdRemoveWriteLock.Enabled = false;
			commandExecuter.ExecuteControlCommand(sender, RemoveWriteLock_CommandFinished);
		}
		private void RemoveWriteLock_CommandFinished(ECommandState executionResult, string[] executionResultMessages)
		{
			// Only CO_DONE keeps the command disabled, and any other result turns it back on so
			// the user can retry.
			cmdRemoveWriteLock.Enabled = executionResult != ECommandState.CO_DONE;
		}
		private void FieldDeviceTagging_NodeWarningsActive(bool nodeWarningsActive)
		{
			// While node warnings are active, the action area shows the ignore-warnings message
			// and Next is forced off.
			if (nodeWarningsActive)
			{
				wizardCommissioning.ActionAreaMessage = _messageTaggingAllWarningsIgnored;
				defaultWizardPageFieldDeviceTagging.NextAction.Enabled = BooleanSetting.False;
			}
			else
			{
				wizardCommissioning.ActionAreaMessage = null;
				// Active warnings and a running tag import both block Next, so each handler
				// restores Next only when the other condition is also clear.
				if (!fieldDeviceTagging.IsNodeTagImportActive)
				{
					defaultWizardPageFieldDeviceTagging.NextAction.Enabled = BooleanSetting.Default;
				}
			}
		}
		private void FieldDeviceTagging_NodeTagImportActive(bool nodeTagImportActive)
		{
			// A running import blocks both Back and Next, so the user cannot leave the page
			// mid-import.
			if (nodeTagImportActive)
			{
				defaultWizardPageFieldDeviceTagging.NextAction.Enabled = BooleanSetting.False;
				defaultWizardPageFieldDeviceTagging.BackAction.Enabled = BooleanSetting.False;
			}
			else if (!fieldDeviceTagging.AreNodeWarningsActive)
			{
				defaultWizardPageFieldDeviceTagging.NextAction.Enabled = BooleanSetting.Default;
				defaultWizardPageFieldDeviceTagging.BackAction.Enabled = BooleanSetting.Default;
			}
		}
		private void CommandTaggingIgnoreActiveNodeWarnings(object sender, EventArgs e)
		{
			// Once the warnings are ignored, the control raises NodeWarningsActive again, and that
			// call clears the message and turns Next back on.
			fieldDeviceTagging.IgnoreActiveNodeWarnings();
		}
		private void SegmentCommissioningControl_CommissionSegment(object sender, CommissioningSegmentEventArgs e)
		{
			StartSegmentCommissioning(e.SegmentIndex);
		}
		private void SegmentMeasurements_LocationChanged(object sender, EventArgs e)
		{
			if (segmentDeviceDetailsView.Visible)
			{
				// The details view is kept aligned with the measurement grid by adding the grid's
				// offset to the control's top.
				segmentDeviceDetailsView.Top = systemSegmentMeasurements.Top + systemSegmentMeasurements.GridTopOffset;
			}
		}
		private void SegmentMeasurements_DetailViewDataPathChanged(object sender, EventArgs e)
		{
			// The detail path is updated even while the view is hidden, but it is moved only while
			// visible.
			segmentDeviceDetailsView.DetailDataPath = systemSegmentMeasurements.DetailViewDataPath;
			if (segmentDeviceDetailsView.Visible)
			{
				segmentDeviceDetailsView.Top = systemSegmentMeasurements.Top + systemSegmentMeasurements.GridTopOffset;
			}
		}
		/// <summary>
		/// The first page is the overview outside the wizard, so entering it hides the wizard,
		/// shows the main panels and refreshes from the current tree selection.
		/// </summary>
		private void wizardPage1_PageEnter(object sender, PageSwitchEventArgs e)
		{
			wizardCommissioning.Visible = false;
			panelMain.Visible = true;
			panelActionArea.Visible = true;
			treeViewAdmSelector_SelectedItemChanged(this, EventArgs.Empty);
		}
		private void wizardPage1_PageLeave(object sender, PageSwitchEventArgs e)
		{
			panelMain.Visible = false;
			panelActionArea.Visible = false;
			// The overview panel is deactivated while the wizard takes over the form.
			dataPathPanelCommissioningAdmOverview.DataPathValid = false;
			wizardCommissioning.Visible = true;
		}
		private void ProgressWizardPageInitCommissioning_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitCommissioning.DataPathValid = true;
		}
		private void ProgressWizardPageInitCommissioning_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitCommissioning.DataPathValid = false;
		}
		private void ProgressWizardPageInitCommissioning_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// If initialization did not succeed, Next jumps to the cancel page and the segment
			// data path stays invalid, so controls bound to the segment are not activated.
			if (progressWizardPageInitCommissioning.CommandResult != ECommandState.CO_SUCCESS)
			{
				e.NewIndex = _cancelWizardPageIndex;
				segmentDataPathProvider.DataPathValid = false;
			}
			else
			{
				// The segment data path is turned on only after initialization succeeds, because
				// the later pages depend on it.
				segmentDataPathProvider.DataPathValid = true;
			}
		}
		private void DefaultWizardPageSegmentTopology_PageEnter(object sender, PageSwitchEventArgs e)
		{
			expertTopology.DataPathValid = true;
		}
		private void DefaultWizardPageSegmentTopology_PageLeave(object sender, PageSwitchEventArgs e)
		{
			expertTopology.DataPathValid = false;
		}
		private void ProgressWizardPageInitFieldDeviceTagging_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitFieldDeviceTagging.DataPathValid = true;
		}
		private void ProgressWizardPageInitFieldDeviceTagging_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitFieldDeviceTagging.DataPathValid = false;
		}
		private void DefaultWizardPageFieldDeviceTagging_PageEnter(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageFieldDeviceTagging.DataPathValid = true;
		}
		private void DefaultWizardPageFieldDeviceTagging_PageLeave(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageFieldDeviceTagging.DataPathValid = false;
		}
		private void ProgressWizardPageInitMonitoring_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitMonitoring.DataPathValid = true;
		}
		private void ProgressWizardPageInitMonitoring_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageInitMonitoring.DataPathValid = false;
		}
		private void DefaultWizardPageMonitoring_PageEnter(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageMonitoring.DataPathValid = true;
		}
		private void DefaultWizardPageMonitoring_PageLeave(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageMonitoring.DataPathValid = false;
		}
		private void ProgressWizardPageSnapshot_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageSnapshot.DataPathValid = true;
		}
		private void ProgressWizardPageSnapshot_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageSnapshot.DataPathValid = false;
		}
		private void ProgressWizardPageSnapshot_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// A failed snapshot goes to the cancel page, but unlike the init handler this one
			// leaves the segment data path as it is.
			if (progressWizardPageSnapshot.CommandResult != ECommandState.CO_SUCCESS)
			{
				e.NewIndex = _cancelWizardPageIndex;
			}
		}
		private void DefaultWizardSnapshotOverviewPage_PageEnter(object sender, PageSwitchEventArgs e)
		{
			snapshotOverview.DataPathValid = true;
		}
		private void DefaultWizardSnapshotOverviewPage_PageLeave(object sender, PageSwitchEventArgs e)
		{
			snapshotOverview.DataPathValid = false;
		}
		private void ProgressWizardPageOsciRecords_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageOsciRecords.DataPathValid = true;
		}
		private void ProgressWizardPageOsciRecords_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageOsciRecords.DataPathValid = false;
		}
		private void DefaultWizardPageSnapshotReport_PageEnter(object sender, PageSwitchEventArgs e)
		{
			// Snapshot report updates are processed only while this page is shown.
			_snapshotReportObserver.Enabled = true;
		}
		private void DefaultWizardPageSnapshotReport_PageLeave(object sender, PageSwitchEventArgs e)
		{
			_snapshotReportObserver.Enabled = false;
		}
		private void DefaultWizardPageSnapshotNextAction_SwitchCommandExecutionFinished(object sender, SwitchCommandExecutionFinishedEventArgs e)
		{
			// CO_FINISHED sends the wizard to the result page and allows Back there, and any other
			// result leaves the target unchanged and disables Back on the result page.
			if (e.CommandExecutionResult == ECommandState.CO_FINISHED)
			{
				e.NewIndex = wizardCommissioning.Pages.IndexOf(defaultWizardPageCommissioningResult);
				defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.True;
			}
			else
			{
				defaultWizardPageCommissioningResult.BackAction.Enabled = BooleanSetting.False;
			}
		}
		private void DefaultWizardPageConfiguration_PageEnter(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageConfiguration.DataPathValid = true;
		}
		private void DefaultWizardPageConfiguration_PageLeave(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageConfiguration.DataPathValid = false;
		}
		private void DefaultWizardPageCommissioningResult_PageEnter(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageCommissioningResult.DataPathValid = true;
		}
		private void DefaultWizardPageCommissioningResult_PageLeave(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelWizardPageCommissioningResult.DataPathValid = false;
		}
		private void ProgressWizardPageCancelCommissioning_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageCancelCommissioning.DataPathValid = true;
		}
		private void ProgressWizardPageCancelCommissioning_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardPageCancelCommissioning.DataPathValid = false;
		}
		private void DefaultWizardPageSnapshotOverview_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// If oscilloscope records are requested, Next sets ForceStayOnCurrentPage and points
			// the target index at the records progress page, and otherwise the default next
			// behaviour applies.
			if (snapshotOverview.DoOsciRecordsChecked)
			{
				e.CommandExecution = CommandBehavior.ForceStayOnCurrentPage;
				e.NewIndex = wizardCommissioning.Pages.IndexOf(progressWizardPageOsciRecords);
			}
		}
	}
}
