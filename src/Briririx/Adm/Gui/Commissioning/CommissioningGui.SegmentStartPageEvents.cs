#region

using System;
using System.Windows.Forms;
using Briririx.Adm.Controls.Commissioning;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.DataTypes;
#endregion

namespace Briririx.Adm.Gui.Commissioning
{
	public partial class CommissioningGui : BaseForm
	{
		/// <summary>
		/// DataPathValid is true only while its page is shown; each leave handler resets it.
		/// </summary>
		private void ProgressWizardCancelPage_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardCancelPage.DataPathValid = false;
		}

		private void ProgressWizardSegmentPageInitCommissioning_PageEnter(object sender, PageSwitchEventArgs e)
		{
			progressWizardSegmentPageInitCommissioning.DataPathValid = true;
		}

		private void ProgressWizardSegmentPageInitCommissioning_PageLeave(object sender, PageSwitchEventArgs e)
		{
			progressWizardSegmentPageInitCommissioning.DataPathValid = false;
		}

		private void DefaultWizardSystemBeforSegmentPage_PageEnter(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelSystemBeforSegmentPage.DataPathValid = true;
		}

		private void DefaultWizardSystemBeforSegmentPage_PageLeave(object sender, PageSwitchEventArgs e)
		{
			dataPathPanelSystemBeforSegmentPage.DataPathValid = false;
		}

		private void DefaultWizardSystemBeforSegmentPage_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// The checkbox value is converted with Convert.ToBoolean, so a null value counts as
			// false and leads on to segment commissioning.
			if (Convert.ToBoolean(booleanCheckboxSystemBeforeSegmentCommissioning.Value))
			{
				e.NewIndex = wizardCommissioning.Pages.IndexOf(progressWizardSystemPageInitMonitoring);
			}
			else
			{
				e.NewIndex = wizardCommissioning.Pages.IndexOf(progressWizardSegmentPageInitCommissioning);
			}
		}

		private void ProgressWizardSegmentPageInitCommissioning_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			// The start is canceled without error while the system is not commissioned: the page
			// that offers System Commissioning first (the segment number stays for the run after it).
			if (progressWizardSegmentPageInitCommissioning.CommandResult == ECommandState.Canceled)
			{
				e.NewIndex = wizardCommissioning.Pages.IndexOf(defaultWizardSystemBeforeSegmentPage);
			}
			else
			{
				// Clearing the arguments on any result other than Canceled means a repeated attempt on
				// this page starts without the previous command's arguments.
				progressWizardSegmentPageInitCommissioning.CommandArgs = null;
				// Only an Error result jumps to the cancel page; a started commissioning leaves
				// NewIndex unchanged.
				if (progressWizardSegmentPageInitCommissioning.CommandResult == ECommandState.Error)
				{
					e.NewIndex = _cancelWizardPageIndex;
				}
			}
		}

		private void DefaultWizardSegmentSnapshotOverviewPage_Next(object sender, ExtActionPageSwitchEventArgs e)
		{
			if (snapshotOverview.DoOsciRecordsChecked)
			{
				// Oscilloscope recording is reached only when it is checked; the command then has
				// to end before the switch.
				e.CommandExecution = CommandBehavior.MustEnd;
				e.NewIndex = wizardCommissioning.Pages.IndexOf(progressWizardSegmentOsciRecordsPage);
			}
		}
	}
}
