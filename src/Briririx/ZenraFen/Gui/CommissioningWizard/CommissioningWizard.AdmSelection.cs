/*
 * Drives the ADM selection step of the commissioning wizard. Choosing a node in the ADM tree
 * switches between a general overview panel and an ADM overview panel, and picks which of four
 * segment controls are shown. Starting a segment points the init page at that segment's start
 * command and then advances the wizard. Both paths go through segmentDataPathProvider, whose index
 * must be set before its derived data path is read.
 */
using System;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;

using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.DeviceNavigation;
namespace Briririx.ZenraFen.Gui.CommissioningWizard
{
	public partial class CommissioningWizard : BaseForm
	{
		#region Methods
		/// <summary>
		/// Callers pass the tree's AdmAddress minus one. The ADM data path is read only after the
		/// index is set, so the panel reflects the newly chosen ADM.
		/// </summary>
		private void SetAdmIndex(int admIndex)
		{
			segmentDataPathProvider.AdmIndex = admIndex;
			dataPathPanelCommissioningAdmOverview.DataPath = segmentDataPathProvider.AdmDataPath;
			dataPathPanelCommissioningAdmOverview.DataPathValid = true;
		}

		private void StartSegmentCommissioning(int segmentIndex)
		{
			segmentDataPathProvider.SegmentIndex = segmentIndex;
			// The path is rooted with "$." and ends in StartCommissioning. It is read after
			// SegmentIndex is set, so it reflects the chosen segment.
			DataPath startCommissioningDataPath = new DataPath("$."+segmentDataPathProvider.DataPath+".StartCommissioning");
			progressWizardPageInitCommissioning.StartCommandDataPath = startCommissioningDataPath;
			// The command path is assigned before PerformNext so the next page already has it when
			// the wizard moves on.
			wizardCommissioning.PerformNext();
		}
		#endregion

		#region EventHandling
		private void treeViewAdmSelector_SelectedItemChanged(object sender, System.EventArgs e)
		{
			string level;
			VirtualTreeNode selectedNode = treeViewAdmSelector.VT.SelectedNode;
			if (selectedNode != null)
			{
				// NavigationLevel decides the branch. Any other level, or no selection at all,
				// falls through to showing the general overview at the end.
				level = ((VirtualTreeNodeTemplate)selectedNode).Properties["NavigationLevel"];
				if (level == "AdmTransducer")
				{
					ZenraFenNavigationAdmNode admTransducerNode = (ZenraFenNavigationAdmNode) selectedNode;
                    dataPathPanelCommissioningOverview.Visible = false;
                    dataPathPanelCommissioningOverview.DataPathValid = false;

                    // Example: ADM address 3 gives index 2. An ADM-level node shows all four
                    // segment controls.
                    SetAdmIndex(admTransducerNode.AdmAddress-1);
                    segmentCommissioningControl1.Visible = true;
                    segmentCommissioningControl2.Visible = true;
                    segmentCommissioningControl3.Visible = true;
                    segmentCommissioningControl4.Visible = true;

                    dataPathPanelCommissioningAdmOverview.Visible = true;
                    dataPathPanelCommissioningAdmOverview.DataPathValid = true;
                    return;
				}
				else if (level == "AdmSegment")
				{
					ZenraFenNavigationSegmentNode segmentNode = (ZenraFenNavigationSegmentNode) selectedNode;
					ZenraFenNavigationAdmNode admNode = (ZenraFenNavigationAdmNode) segmentNode.Parent;
					
					dataPathPanelCommissioningOverview.DataPathValid = false;
					dataPathPanelCommissioningOverview.Visible = false;

					SetAdmIndex(admNode.AdmAddress-1);
					// Only the control matching SegmentIndex 0 to 3 stays visible. Any other index
					// hides all four.
					segmentCommissioningControl1.Visible = (segmentNode.SegmentIndex == 0);
					segmentCommissioningControl2.Visible = (segmentNode.SegmentIndex == 1);
					segmentCommissioningControl3.Visible = (segmentNode.SegmentIndex == 2);
					segmentCommissioningControl4.Visible = (segmentNode.SegmentIndex == 3);
					
					dataPathPanelCommissioningAdmOverview.Visible = true;
					dataPathPanelCommissioningAdmOverview.DataPathValid = true;
					return;
				}
			}
			dataPathPanelCommissioningAdmOverview.Visible = false;
			dataPathPanelCommissioningAdmOverview.DataPathValid = false;
			dataPathPanelCommissioningOverview.Visible = true;
			dataPathPanelCommissioningOverview.DataPathValid = true;
		}
		#endregion
		private void enumXDStatusSystem_ValueUpdated(object sender, System.EventArgs e)
		{
		    // VisiblePreset is enabled only while the value equals 34; otherwise it is disabled.
		    enumXDStatusSystem.VisiblePreset = (((int) enumXDStatusSystem.Value) == 34) ? BooleanSetting.enabled : BooleanSetting.disabled;
		}
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		#endregion
	}
}
