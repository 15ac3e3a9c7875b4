/*
 * Sets up the later pages of the commissioning wizard, wires three event handlers, and then
 * resumes layout and ends initialization for the main page's containers and controls. The pages
 * covered are the segment progress pages, the snapshot overview and report pages, the segment
 * parameter page, the final summary page and the cancel page. On the parameter page and the final
 * page, a vertically auto-sizing panel holds captioned sections docked to the top, and each
 * section holds controls. Each control names its container as RootPathProvider, so data paths form
 * a chain from control to section to panel. Leaf controls, progress pages and uiModeController are
 * passed to guiManager.SetManagedByGuiFramework.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Briririx.Adm.Controls;
using Briririx.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Gui.Commissioning
{
	public partial class CommissioningGui : BaseForm
	{
		/// <summary>
		/// Last designer setup step: the closing EndInit and ResumeLayout calls apply deferred
		/// initialization and layout.
		/// </summary>
		private void InitializeSegmentAndFinalPageLayout()
		{
			// 
			// progressWizardSegmentPage3
			// 
			progressWizardSegmentPage3.Size = new System.Drawing.Size(798, 506);
			// All segment pages share the 798 x 506 page size, except page 6 and the final page
			// (798 x 510) and the cancel page (796 x 515). Matching sizes keeps the pages aligned
			// when the wizard switches between them.
			progressWizardSegmentPage3.TabIndex = 13;
			// The overview page places snapshotOverview inside its PanelContent. AutoScroll on
			// that content panel lets the auto-sized overview scroll if it grows taller than the
			// page.
			codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardSegmentSnapshotOverviewPage, true);
			defaultWizardSegmentSnapshotOverviewPage.Location = new System.Drawing.Point(0, 0);
			defaultWizardSegmentSnapshotOverviewPage.Name = "defaultWizardSegmentSnapshotOverviewPage";
			defaultWizardSegmentSnapshotOverviewPage.PanelContent.AutoScroll = true;
			defaultWizardSegmentSnapshotOverviewPage.PanelContent.Controls.Add(snapshotOverview);
			defaultWizardSegmentSnapshotOverviewPage.Size = new System.Drawing.Size(798, 506);
			defaultWizardSegmentSnapshotOverviewPage.TabIndex = 14;
			codiaTooltip.SetAdvancedTooltipProxyDetected(snapshotOverview, true);
			snapshotOverview.AutoSize = true;
			// The overview binds straight to Commissioning.Segment and sets no RootPathProvider
			// here. This is the same path the page-5 panel uses further down, so both views read
			// the same segment object.
			snapshotOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment");
			snapshotOverview.Location = new System.Drawing.Point(0, 0);
			// Registering the control with guiManager puts it under the GUI framework's
			// management. Every leaf control in this method gets the same call.
			guiManager.SetManagedByGuiFramework(snapshotOverview, true);
			snapshotOverview.Name = "snapshotOverview";
			snapshotOverview.Size = new System.Drawing.Size(680, 306);
			snapshotOverview.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardSegmentOsciRecordsPage, true);
			// On this progress page both BackAction and NextAction are disabled, so the user
			// cannot leave it with the wizard's Back or Next actions while it is shown. Page 6 and
			// the cancel page below use the same pair of settings.
			progressWizardSegmentOsciRecordsPage.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardSegmentOsciRecordsPage.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(progressWizardSegmentOsciRecordsPage, true);
			progressWizardSegmentOsciRecordsPage.Name = "progressWizardSegmentOsciRecordsPage";
			progressWizardSegmentOsciRecordsPage.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardSegmentOsciRecordsPage.Size = new System.Drawing.Size(798, 506);
			progressWizardSegmentOsciRecordsPage.TabIndex = 21;
			codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardSegmentPage4, true);
			defaultWizardSegmentPage4.Location = new System.Drawing.Point(0, 0);
			defaultWizardSegmentPage4.Name = "defaultWizardSegmentPage4";
			// The report viewer fills the page's content panel. Because its Dock is Fill, the
			// stored 798 x 450 size is replaced by the parent's client area whenever layout runs.
			defaultWizardSegmentPage4.PanelContent.Controls.Add(snapshotReportViewer);
			defaultWizardSegmentPage4.Size = new System.Drawing.Size(798, 506);
			defaultWizardSegmentPage4.TabIndex = 15;
			snapshotReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			snapshotReportViewer.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(snapshotReportViewer, true);
			snapshotReportViewer.Name = "snapshotReportViewer";
			snapshotReportViewer.Size = new System.Drawing.Size(798, 450);
			snapshotReportViewer.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardSegmentPage5, true);
			defaultWizardSegmentPage5.Location = new System.Drawing.Point(0, 0);
			defaultWizardSegmentPage5.Name = "defaultWizardSegmentPage5";
			defaultWizardSegmentPage5.PanelContent.AutoScroll = true;
			// The page-5 panel is placed inside a scrolling content panel. The panel grows only
			// vertically (AutoSizeDirection.Vertical), so a tall list of sections makes the page
			// scroll instead of widening it.
			defaultWizardSegmentPage5.PanelContent.Controls.Add(dataPathPanelSegmentWizardPage5);
			defaultWizardSegmentPage5.Size = new System.Drawing.Size(798, 506);
			defaultWizardSegmentPage5.TabIndex = 16;
			dataPathPanelSegmentWizardPage5.AutoSize = true;
			dataPathPanelSegmentWizardPage5.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// These sections are docked Top, and the last one added is docked first. As a result
			// they appear in reverse order: Segment Configuration at y 8, Segment Limit Values at
			// 133, Node Configuration at 187 and Nodes Signal Level Limit Values at 264. A new
			// section added at the start of this list would land at the bottom.
			dataPathPanelSegmentWizardPage5.Controls.Add(parameterSectionSegmentPage5NodesSignalLevelLimitValues);
			dataPathPanelSegmentWizardPage5.Controls.Add(parameterSectionSegmentPage5NodeConfiguration);
			dataPathPanelSegmentWizardPage5.Controls.Add(parameterSectionSegmentPage5SegmentLimitValues);
			dataPathPanelSegmentWizardPage5.Controls.Add(parameterSectionSegmentPage5SegmentConfiguration);
			// This panel's DataPath is the root of the chain. Each section below names this panel
			// as RootPathProvider, and each section's children name their section in turn.
			dataPathPanelSegmentWizardPage5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment");
			dataPathPanelSegmentWizardPage5.Location = new System.Drawing.Point(0, 0);
			dataPathPanelSegmentWizardPage5.Name = "dataPathPanelSegmentWizardPage5";
			dataPathPanelSegmentWizardPage5.Padding = new System.Windows.Forms.Padding(8);
			// The stored height adds up from the children. Top padding 8, then section heights
			// 125, 54, 77 and 83, then bottom padding 8, gives 355. The 700-pixel width minus 8 on
			// each side leaves the 684 that each section uses.
			dataPathPanelSegmentWizardPage5.Size = new System.Drawing.Size(700, 355);
			dataPathPanelSegmentWizardPage5.TabIndex = 0;
			// 
			// parameterSectionSegmentPage5NodesSignalLevelLimitValues
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionSegmentPage5NodesSignalLevelLimitValues, true);
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.AutoSize = true;
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The grid is added before the combobox, so in top docking the combobox sits above it:
			// combobox at y 21, grid at y 50.
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Controls.Add(gridSegmentPage5FieldDeviceSignalLevelLimitValues);
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Controls.Add(enumComboboxSegmentPage5NodeTagSelection);
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.DataPathValid = true;
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.HeaderCaption.Text = "Nodes Signal Level Limit Values";
			// Section height 83 is traced from its parts. The combobox starts at y 21 with height
			// 21, so it ends at 42. Its bottom Margin of 8 moves the grid to 50. The grid's height
			// 17 ends at 67, and the bottom PaddingInner of 16 brings the total to 83.
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Location = new System.Drawing.Point(8, 264);
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Name = "parameterSectionSegmentPage5NodesSignalLevelLimitValues";
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			// RootPathProvider points back to the page-5 panel, so paths inside this section hang
			// under that panel's Commissioning.Segment path.
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.RootPathProvider = dataPathPanelSegmentWizardPage5;
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.Size = new System.Drawing.Size(684, 83);
			parameterSectionSegmentPage5NodesSignalLevelLimitValues.TabIndex = 3;
			codiaTooltip.SetAdvancedTooltipProxyDetected(gridSegmentPage5FieldDeviceSignalLevelLimitValues, true);
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.AutoSize = true;
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.DataPathValid = true;
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.Location = new System.Drawing.Point(16, 50);
			guiManager.SetManagedByGuiFramework(gridSegmentPage5FieldDeviceSignalLevelLimitValues, true);
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.Name = "gridSegmentPage5FieldDeviceSignalLevelLimitValues";
			// The grid names its section, not the panel, as RootPathProvider. This is the middle
			// link of the three-level chain.
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.RootPathProvider = parameterSectionSegmentPage5NodesSignalLevelLimitValues;
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.Size = new System.Drawing.Size(652, 17);
			gridSegmentPage5FieldDeviceSignalLevelLimitValues.TabIndex = 2;
			// 
			// enumComboboxSegmentPage5NodeTagSelection
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(enumComboboxSegmentPage5NodeTagSelection, true);
			enumComboboxSegmentPage5NodeTagSelection.AutoSize = true;
			// The combobox's options area is 430 wide and its label is 190 wide. The label width
			// is narrower than the 220 used by the other labelled controls on this page.
			enumComboboxSegmentPage5NodeTagSelection.ComboboxOptions.Size = new System.Drawing.Size(430, 21);
			// The path NodeTagSelection is given relative to this section. VirtualDeviceParameter
			// is set to true for this control only on this page.
			enumComboboxSegmentPage5NodeTagSelection.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NodeTagSelection");
			enumComboboxSegmentPage5NodeTagSelection.DataPathValid = true;
			enumComboboxSegmentPage5NodeTagSelection.Dock = System.Windows.Forms.DockStyle.Top;
			enumComboboxSegmentPage5NodeTagSelection.LabelSettings.Width = 190;
			enumComboboxSegmentPage5NodeTagSelection.Location = new System.Drawing.Point(16, 21);
			guiManager.SetManagedByGuiFramework(enumComboboxSegmentPage5NodeTagSelection, true);
			enumComboboxSegmentPage5NodeTagSelection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			enumComboboxSegmentPage5NodeTagSelection.Name = "enumComboboxSegmentPage5NodeTagSelection";
			enumComboboxSegmentPage5NodeTagSelection.RootPathProvider = parameterSectionSegmentPage5NodesSignalLevelLimitValues;
			enumComboboxSegmentPage5NodeTagSelection.Size = new System.Drawing.Size(652, 21);
			enumComboboxSegmentPage5NodeTagSelection.TabIndex = 1;
			enumComboboxSegmentPage5NodeTagSelection.VirtualDeviceParameter = true;
			// A value change in this combobox runs
			// EnumComboboxSegmentPage5NodeTagSelection_ValueChanged. This is one of three event
			// hooks in this method.
			enumComboboxSegmentPage5NodeTagSelection.ValueChanged += EnumComboboxSegmentPage5NodeTagSelection_ValueChanged;
			// 
			// parameterSectionSegmentPage5NodeConfiguration
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionSegmentPage5NodeConfiguration, true);
			// This section has AutoHide set, like both alarm controls it contains. The other
			// sections on this page do not set it.
			parameterSectionSegmentPage5NodeConfiguration.AutoHide = true;
			parameterSectionSegmentPage5NodeConfiguration.AutoSize = true;
			parameterSectionSegmentPage5NodeConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The configured-inactive alarm is added first, so it docks below the
			// unconfigured-active alarm: 45 versus 21. Section height 77 is 21 + 24 + 16, plus the
			// lower alarm's bottom Margin of 8, plus PaddingInner bottom 8.
			parameterSectionSegmentPage5NodeConfiguration.Controls.Add(alarmFieldDevicesConfiguredInactiveDevice);
			parameterSectionSegmentPage5NodeConfiguration.Controls.Add(alarmFieldDevicesUnconfiguredActiveDevice);
			parameterSectionSegmentPage5NodeConfiguration.DataPathValid = true;
			parameterSectionSegmentPage5NodeConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionSegmentPage5NodeConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			parameterSectionSegmentPage5NodeConfiguration.HeaderCaption.Text = "Node Configuration";
			parameterSectionSegmentPage5NodeConfiguration.Location = new System.Drawing.Point(8, 187);
			parameterSectionSegmentPage5NodeConfiguration.Name = "parameterSectionSegmentPage5NodeConfiguration";
			parameterSectionSegmentPage5NodeConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
			parameterSectionSegmentPage5NodeConfiguration.RootPathProvider = dataPathPanelSegmentWizardPage5;
			parameterSectionSegmentPage5NodeConfiguration.Size = new System.Drawing.Size(684, 77);
			parameterSectionSegmentPage5NodeConfiguration.TabIndex = 2;
			// 
			// alarmFieldDevicesConfiguredInactiveDevice
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(alarmFieldDevicesConfiguredInactiveDevice, true);
			// An image width of 0 is set on all three alarm controls in this method. AlarmType
			// Alarm goes with the AlarmConfig.ALARM_ON_OFF config path, and the Warning control
			// below goes with WARNING_ON_OFF. Changing the type without changing the config path
			// would break that pairing.
			alarmFieldDevicesConfiguredInactiveDevice.AlarmImageWidth = 0;
			alarmFieldDevicesConfiguredInactiveDevice.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
			alarmFieldDevicesConfiguredInactiveDevice.AutoHide = true;
			alarmFieldDevicesConfiguredInactiveDevice.AutoSize = true;
			alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Size = new System.Drawing.Size(400, 14);
			alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.LabelFalse;
			alarmFieldDevicesConfiguredInactiveDevice.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_LL_NODE_MISSING");
			alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
			// All three alarm controls here bind a parameter path and a config path, and set
			// DataPathAlarmState to null.
			alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmState = null;
			alarmFieldDevicesConfiguredInactiveDevice.DataPathValid = true;
			alarmFieldDevicesConfiguredInactiveDevice.Dock = System.Windows.Forms.DockStyle.Top;
			alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = "Inactive Configured Devices Alarm";
			alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.Width = 220;
			alarmFieldDevicesConfiguredInactiveDevice.Location = new System.Drawing.Point(16, 45);
			guiManager.SetManagedByGuiFramework(alarmFieldDevicesConfiguredInactiveDevice, true);
			// This alarm spaces itself with an 8-pixel bottom Margin outside its 16-pixel height.
			// Its sibling uses an 8-pixel Padding inside a 24-pixel height instead. Both give 8
			// pixels of space below the content.
			alarmFieldDevicesConfiguredInactiveDevice.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			alarmFieldDevicesConfiguredInactiveDevice.Name = "alarmFieldDevicesConfiguredInactiveDevice";
			alarmFieldDevicesConfiguredInactiveDevice.RootPathProvider = parameterSectionSegmentPage5NodeConfiguration;
			alarmFieldDevicesConfiguredInactiveDevice.Size = new System.Drawing.Size(652, 16);
			alarmFieldDevicesConfiguredInactiveDevice.TabIndex = 2;
			// 
			// alarmFieldDevicesUnconfiguredActiveDevice
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(alarmFieldDevicesUnconfiguredActiveDevice, true);
			alarmFieldDevicesUnconfiguredActiveDevice.AlarmImageWidth = 0;
			// This is the Warning counterpart of the alarm above. It binds H1_LL_NODE_UNKNOWN and
			// uses the matching WARNING_ON_OFF config path.
			alarmFieldDevicesUnconfiguredActiveDevice.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Warning;
			alarmFieldDevicesUnconfiguredActiveDevice.AutoHide = true;
			alarmFieldDevicesUnconfiguredActiveDevice.AutoSize = true;
			alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Size = new System.Drawing.Size(400, 14);
			alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.LabelFalse;
			alarmFieldDevicesUnconfiguredActiveDevice.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_LL_NODE_UNKNOWN");
			alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.WARNING_ON_OFF");
			alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmState = null;
			alarmFieldDevicesUnconfiguredActiveDevice.DataPathValid = true;
			alarmFieldDevicesUnconfiguredActiveDevice.Dock = System.Windows.Forms.DockStyle.Top;
			alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = "Unconfigured Active Devices Alarm";
			alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.Width = 220;
			alarmFieldDevicesUnconfiguredActiveDevice.Location = new System.Drawing.Point(16, 21);
			guiManager.SetManagedByGuiFramework(alarmFieldDevicesUnconfiguredActiveDevice, true);
			alarmFieldDevicesUnconfiguredActiveDevice.Name = "alarmFieldDevicesUnconfiguredActiveDevice";
			// The bottom Padding of 8 is counted inside the control's height: 16 of content plus 8
			// of padding gives the 24 set below.
			alarmFieldDevicesUnconfiguredActiveDevice.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			alarmFieldDevicesUnconfiguredActiveDevice.RootPathProvider = parameterSectionSegmentPage5NodeConfiguration;
			alarmFieldDevicesUnconfiguredActiveDevice.Size = new System.Drawing.Size(652, 24);
			alarmFieldDevicesUnconfiguredActiveDevice.TabIndex = 1;
			// 
			// parameterSectionSegmentPage5SegmentLimitValues
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionSegmentPage5SegmentLimitValues, true);
			parameterSectionSegmentPage5SegmentLimitValues.AutoSize = true;
			parameterSectionSegmentPage5SegmentLimitValues.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The grid in this section sets no DataPath or DataPathValid of its own here. It
			// relies only on its RootPathProvider link to the section.
			parameterSectionSegmentPage5SegmentLimitValues.Controls.Add(gridSegmentPage5SegmentLimitValues);
			parameterSectionSegmentPage5SegmentLimitValues.DataPathValid = true;
			parameterSectionSegmentPage5SegmentLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionSegmentPage5SegmentLimitValues.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			parameterSectionSegmentPage5SegmentLimitValues.HeaderCaption.Text = "Segment Limit Values";
			parameterSectionSegmentPage5SegmentLimitValues.Location = new System.Drawing.Point(8, 133);
			parameterSectionSegmentPage5SegmentLimitValues.Name = "parameterSectionSegmentPage5SegmentLimitValues";
			parameterSectionSegmentPage5SegmentLimitValues.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			parameterSectionSegmentPage5SegmentLimitValues.RootPathProvider = dataPathPanelSegmentWizardPage5;
			// Height 54 is the grid's top at 21, plus its height 17, plus PaddingInner bottom 16.
			parameterSectionSegmentPage5SegmentLimitValues.Size = new System.Drawing.Size(684, 54);
			parameterSectionSegmentPage5SegmentLimitValues.TabIndex = 1;
			// 
			// gridSegmentPage5SegmentLimitValues
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(gridSegmentPage5SegmentLimitValues, true);
			gridSegmentPage5SegmentLimitValues.AutoSize = true;
			gridSegmentPage5SegmentLimitValues.Dock = System.Windows.Forms.DockStyle.Top;
			gridSegmentPage5SegmentLimitValues.Location = new System.Drawing.Point(16, 21);
			guiManager.SetManagedByGuiFramework(gridSegmentPage5SegmentLimitValues, true);
			gridSegmentPage5SegmentLimitValues.Name = "gridSegmentPage5SegmentLimitValues";
			gridSegmentPage5SegmentLimitValues.RootPathProvider = parameterSectionSegmentPage5SegmentLimitValues;
			gridSegmentPage5SegmentLimitValues.Size = new System.Drawing.Size(652, 17);
			gridSegmentPage5SegmentLimitValues.TabIndex = 1;
			// 
			// parameterSectionSegmentPage5SegmentConfiguration
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionSegmentPage5SegmentConfiguration, true);
			parameterSectionSegmentPage5SegmentConfiguration.AutoSize = true;
			parameterSectionSegmentPage5SegmentConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// These are added bottom-up as well. The trunk alarm, added first, ends at y 93. The
			// tag label, added last, is at y 21. Height 125 is 21, plus three 24-pixel labels,
			// plus the 16-pixel alarm, plus PaddingInner bottom 16.
			parameterSectionSegmentPage5SegmentConfiguration.Controls.Add(alarmEditorControlTrunkAlarm);
			parameterSectionSegmentPage5SegmentConfiguration.Controls.Add(universalLabelSegmentPage4ModuleTypeB);
			parameterSectionSegmentPage5SegmentConfiguration.Controls.Add(universalLabelSegmentPage4ModuleTypeA);
			parameterSectionSegmentPage5SegmentConfiguration.Controls.Add(universalLabelSegmentPage4SegmentTag);
			parameterSectionSegmentPage5SegmentConfiguration.DataPathValid = true;
			parameterSectionSegmentPage5SegmentConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionSegmentPage5SegmentConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			parameterSectionSegmentPage5SegmentConfiguration.HeaderCaption.Text = "Segment Configuration";
			parameterSectionSegmentPage5SegmentConfiguration.Location = new System.Drawing.Point(8, 8);
			parameterSectionSegmentPage5SegmentConfiguration.Name = "parameterSectionSegmentPage5SegmentConfiguration";
			parameterSectionSegmentPage5SegmentConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			parameterSectionSegmentPage5SegmentConfiguration.RootPathProvider = dataPathPanelSegmentWizardPage5;
			parameterSectionSegmentPage5SegmentConfiguration.Size = new System.Drawing.Size(684, 125);
			parameterSectionSegmentPage5SegmentConfiguration.TabIndex = 0;
			// 
			// alarmEditorControlTrunkAlarm
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(alarmEditorControlTrunkAlarm, true);
			alarmEditorControlTrunkAlarm.AlarmImageWidth = 0;
			alarmEditorControlTrunkAlarm.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
			alarmEditorControlTrunkAlarm.AutoHide = true;
			alarmEditorControlTrunkAlarm.AutoSize = true;
			alarmEditorControlTrunkAlarm.CheckboxOptions.Size = new System.Drawing.Size(400, 14);
			alarmEditorControlTrunkAlarm.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.LabelFalse;
			// A_H1_TRUNKALARM is read relative to this section's chain. Its config path is
			// ALARM_ON_OFF, matching AlarmType Alarm above.
			alarmEditorControlTrunkAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("A_H1_TRUNKALARM");
			alarmEditorControlTrunkAlarm.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
			alarmEditorControlTrunkAlarm.DataPathAlarmState = null;
			alarmEditorControlTrunkAlarm.DataPathValid = true;
			alarmEditorControlTrunkAlarm.Dock = System.Windows.Forms.DockStyle.Top;
			alarmEditorControlTrunkAlarm.LabelSettings.FixedText = "Trunk Alarm";
			alarmEditorControlTrunkAlarm.LabelSettings.Width = 220;
			alarmEditorControlTrunkAlarm.Location = new System.Drawing.Point(16, 93);
			guiManager.SetManagedByGuiFramework(alarmEditorControlTrunkAlarm, true);
			alarmEditorControlTrunkAlarm.Name = "alarmEditorControlTrunkAlarm";
			alarmEditorControlTrunkAlarm.RootPathProvider = parameterSectionSegmentPage5SegmentConfiguration;
			alarmEditorControlTrunkAlarm.Size = new System.Drawing.Size(652, 16);
			alarmEditorControlTrunkAlarm.TabIndex = 4;
			// 
			// universalLabelSegmentPage4ModuleTypeB
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegmentPage4ModuleTypeB, true);
			universalLabelSegmentPage4ModuleTypeB.AutoSize = true;
			// The two module-type labels are given DataType TypeString explicitly. The tag label
			// below does not set DataType here.
			universalLabelSegmentPage4ModuleTypeB.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("C_H1_MODULE_TYPE_B");
			universalLabelSegmentPage4ModuleTypeB.DataPathValid = true;
			universalLabelSegmentPage4ModuleTypeB.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.TypeString;
			universalLabelSegmentPage4ModuleTypeB.Dock = System.Windows.Forms.DockStyle.Top;
			universalLabelSegmentPage4ModuleTypeB.LabelOptions.Size = new System.Drawing.Size(400, 13);
			universalLabelSegmentPage4ModuleTypeB.LabelSettings.Width = 220;
			universalLabelSegmentPage4ModuleTypeB.Location = new System.Drawing.Point(16, 69);
			guiManager.SetManagedByGuiFramework(universalLabelSegmentPage4ModuleTypeB, true);
			universalLabelSegmentPage4ModuleTypeB.Name = "universalLabelSegmentPage4ModuleTypeB";
			// All three labels use a 24-pixel height that includes an 8-pixel bottom Padding. This
			// spaces the rows evenly at 21, 45 and 69.
			universalLabelSegmentPage4ModuleTypeB.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			universalLabelSegmentPage4ModuleTypeB.RootPathProvider = parameterSectionSegmentPage5SegmentConfiguration;
			universalLabelSegmentPage4ModuleTypeB.Size = new System.Drawing.Size(652, 24);
			universalLabelSegmentPage4ModuleTypeB.TabIndex = 3;
			// 
			// universalLabelSegmentPage4ModuleTypeA
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegmentPage4ModuleTypeA, true);
			universalLabelSegmentPage4ModuleTypeA.AutoSize = true;
			universalLabelSegmentPage4ModuleTypeA.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("C_H1_MODULE_TYPE_A");
			universalLabelSegmentPage4ModuleTypeA.DataPathValid = true;
			universalLabelSegmentPage4ModuleTypeA.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.TypeString;
			universalLabelSegmentPage4ModuleTypeA.Dock = System.Windows.Forms.DockStyle.Top;
			universalLabelSegmentPage4ModuleTypeA.LabelOptions.Size = new System.Drawing.Size(400, 13);
			universalLabelSegmentPage4ModuleTypeA.LabelSettings.Width = 220;
			universalLabelSegmentPage4ModuleTypeA.Location = new System.Drawing.Point(16, 45);
			guiManager.SetManagedByGuiFramework(universalLabelSegmentPage4ModuleTypeA, true);
			universalLabelSegmentPage4ModuleTypeA.Name = "universalLabelSegmentPage4ModuleTypeA";
			universalLabelSegmentPage4ModuleTypeA.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			universalLabelSegmentPage4ModuleTypeA.RootPathProvider = parameterSectionSegmentPage5SegmentConfiguration;
			universalLabelSegmentPage4ModuleTypeA.Size = new System.Drawing.Size(652, 24);
			universalLabelSegmentPage4ModuleTypeA.TabIndex = 2;
			// 
			// universalLabelSegmentPage4SegmentTag
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelSegmentPage4SegmentTag, true);
			universalLabelSegmentPage4SegmentTag.AutoSize = true;
			// The path TAG is relative to the section, which leads through the page-5 panel to
			// Commissioning.Segment.
			universalLabelSegmentPage4SegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("TAG");
			universalLabelSegmentPage4SegmentTag.DataPathValid = true;
			universalLabelSegmentPage4SegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
			universalLabelSegmentPage4SegmentTag.LabelOptions.Size = new System.Drawing.Size(400, 13);
			universalLabelSegmentPage4SegmentTag.LabelSettings.Width = 220;
			universalLabelSegmentPage4SegmentTag.Location = new System.Drawing.Point(16, 21);
			guiManager.SetManagedByGuiFramework(universalLabelSegmentPage4SegmentTag, true);
			universalLabelSegmentPage4SegmentTag.Name = "universalLabelSegmentPage4SegmentTag";
			universalLabelSegmentPage4SegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			universalLabelSegmentPage4SegmentTag.RootPathProvider = parameterSectionSegmentPage5SegmentConfiguration;
			universalLabelSegmentPage4SegmentTag.Size = new System.Drawing.Size(652, 24);
			universalLabelSegmentPage4SegmentTag.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardSegmentPage6, true);
			// Page 6 disables both wizard actions, the same way as the oscilloscope-records
			// progress page.
			progressWizardSegmentPage6.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardSegmentPage6.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(progressWizardSegmentPage6, true);
			progressWizardSegmentPage6.Name = "progressWizardSegmentPage6";
			progressWizardSegmentPage6.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardSegmentPage6.Size = new System.Drawing.Size(798, 510);
			progressWizardSegmentPage6.TabIndex = 17;
			codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardFinalPage, true);
			defaultWizardFinalPage.Location = new System.Drawing.Point(0, 0);
			defaultWizardFinalPage.Name = "defaultWizardFinalPage";
			defaultWizardFinalPage.PanelContent.AutoScroll = true;
			// The final page shows a vertically auto-sizing panel inside a scrolling content
			// panel, in the same way as page 5.
			defaultWizardFinalPage.PanelContent.Controls.Add(dataPathPanelFinalPage);
			defaultWizardFinalPage.Size = new System.Drawing.Size(798, 510);
			defaultWizardFinalPage.TabIndex = 19;
			dataPathPanelFinalPage.AutoSize = true;
			dataPathPanelFinalPage.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The relay-output section is added first, so the Summary section docks above it: 8
			// versus 69. The panel height 137 is top padding 8, plus 61, plus 60, plus bottom
			// padding 8. This panel sets no DataPath in this method.
			dataPathPanelFinalPage.Controls.Add(parameterSectionFinalPageRelayOutputSettings);
			dataPathPanelFinalPage.Controls.Add(parameterSectionFinalPageSummary);
			dataPathPanelFinalPage.Location = new System.Drawing.Point(0, 0);
			dataPathPanelFinalPage.Name = "dataPathPanelFinalPage";
			dataPathPanelFinalPage.Padding = new System.Windows.Forms.Padding(8);
			dataPathPanelFinalPage.Size = new System.Drawing.Size(700, 137);
			dataPathPanelFinalPage.TabIndex = 0;
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionFinalPageRelayOutputSettings, true);
			parameterSectionFinalPageRelayOutputSettings.AutoSize = true;
			parameterSectionFinalPageRelayOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			parameterSectionFinalPageRelayOutputSettings.Controls.Add(advancedPanelFinalPageRelayOutputSettings);
			parameterSectionFinalPageRelayOutputSettings.DataPathValid = true;
			parameterSectionFinalPageRelayOutputSettings.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionFinalPageRelayOutputSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			// The header text is a fixed literal. The section itself is the RootPathProvider for
			// the command button inside it.
			parameterSectionFinalPageRelayOutputSettings.HeaderCaption.Text = "HD2-DM-A.RO Settings";
			parameterSectionFinalPageRelayOutputSettings.Location = new System.Drawing.Point(8, 69);
			parameterSectionFinalPageRelayOutputSettings.Name = "parameterSectionFinalPageRelayOutputSettings";
			parameterSectionFinalPageRelayOutputSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			parameterSectionFinalPageRelayOutputSettings.RootPathProvider = dataPathPanelFinalPage;
			// Height 60 is the inner panel's top at 21, plus its height 23, plus PaddingInner
			// bottom 16.
			parameterSectionFinalPageRelayOutputSettings.Size = new System.Drawing.Size(684, 60);
			parameterSectionFinalPageRelayOutputSettings.TabIndex = 1;
			// 
			// advancedPanelFinalPageRelayOutputSettings
			// 
			advancedPanelFinalPageRelayOutputSettings.AutoSize = true;
			advancedPanelFinalPageRelayOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The inner panel holds only the command button, so its 23-pixel height equals the
			// button's height.
			advancedPanelFinalPageRelayOutputSettings.Controls.Add(commandButtonRelayOutputReportMobile);
			advancedPanelFinalPageRelayOutputSettings.Dock = System.Windows.Forms.DockStyle.Top;
			advancedPanelFinalPageRelayOutputSettings.Location = new System.Drawing.Point(16, 21);
			advancedPanelFinalPageRelayOutputSettings.Name = "advancedPanelFinalPageRelayOutputSettings";
			advancedPanelFinalPageRelayOutputSettings.Size = new System.Drawing.Size(652, 23);
			advancedPanelFinalPageRelayOutputSettings.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(commandButtonRelayOutputReportMobile, true);
			commandButtonRelayOutputReportMobile.AutoSize = true;
			commandButtonRelayOutputReportMobile.ButtonOptions.Size = new System.Drawing.Size(144, 23);
			// The path is written out from Commissioning onward, even though its chain goes
			// through a panel that has no DataPath of its own here.
			commandButtonRelayOutputReportMobile.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.Segment.GenerateRelayOutputReport");
			commandButtonRelayOutputReportMobile.DataPathValid = true;
			// The label is hidden and ParameterStateVisibility is Collapsed, so only the 144 x 23
			// button remains. Its total size therefore matches ButtonOptions.Size.
			commandButtonRelayOutputReportMobile.LabelSettings.Visible = false;
			commandButtonRelayOutputReportMobile.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(commandButtonRelayOutputReportMobile, true);
			commandButtonRelayOutputReportMobile.Name = "commandButtonRelayOutputReportMobile";
			commandButtonRelayOutputReportMobile.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
			commandButtonRelayOutputReportMobile.RootPathProvider = parameterSectionFinalPageRelayOutputSettings;
			commandButtonRelayOutputReportMobile.Size = new System.Drawing.Size(144, 23);
			commandButtonRelayOutputReportMobile.TabIndex = 0;
			// When the bound command finishes executing,
			// CommandButtonRelayOutputReport_CommandExecutionFinished runs.
			commandButtonRelayOutputReportMobile.CommandExecutionFinished += new PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandExecutionFinishedEventHandler(CommandButtonRelayOutputReport_CommandExecutionFinished);
			// 
			// parameterSectionFinalPageSummary
			// 
			codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionFinalPageSummary, true);
			parameterSectionFinalPageSummary.AutoSize = true;
			parameterSectionFinalPageSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			parameterSectionFinalPageSummary.Controls.Add(advancedPanelFinalPageSummary);
			parameterSectionFinalPageSummary.DataPathValid = true;
			parameterSectionFinalPageSummary.Dock = System.Windows.Forms.DockStyle.Top;
			parameterSectionFinalPageSummary.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			parameterSectionFinalPageSummary.HeaderCaption.Text = "Summary";
			parameterSectionFinalPageSummary.Location = new System.Drawing.Point(8, 8);
			parameterSectionFinalPageSummary.Name = "parameterSectionFinalPageSummary";
			// The larger bottom PaddingInner of 24 gives height 61: the panel's top at 21, plus
			// its height 16, plus 24.
			parameterSectionFinalPageSummary.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
			parameterSectionFinalPageSummary.RootPathProvider = dataPathPanelFinalPage;
			parameterSectionFinalPageSummary.Size = new System.Drawing.Size(684, 61);
			parameterSectionFinalPageSummary.TabIndex = 0;
			// 
			// advancedPanelFinalPageSummary
			// 
			advancedPanelFinalPageSummary.AutoSize = true;
			advancedPanelFinalPageSummary.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			// The picture box is not docked and stays at (0, 0) with width 80. The label is docked
			// Top with a left Margin of 96, which puts it at x 96 with width 556 (652 minus 96).
			// That leaves a 16-pixel gap after the image.
			advancedPanelFinalPageSummary.Controls.Add(enumPictureboxCommissioningResult);
			advancedPanelFinalPageSummary.Controls.Add(universalLabelCommissioningResult);
			advancedPanelFinalPageSummary.Dock = System.Windows.Forms.DockStyle.Top;
			advancedPanelFinalPageSummary.Location = new System.Drawing.Point(16, 21);
			advancedPanelFinalPageSummary.Name = "advancedPanelFinalPageSummary";
			advancedPanelFinalPageSummary.Size = new System.Drawing.Size(652, 16);
			advancedPanelFinalPageSummary.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(enumPictureboxCommissioningResult, true);
			enumPictureboxCommissioningResult.AutoSize = true;
			// The picture box and the label both bind Commissioning.CommissioningResult. One shows
			// the result as an image, the other as text.
			enumPictureboxCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
			enumPictureboxCommissioningResult.DataPathValid = true;
			enumPictureboxCommissioningResult.LabelSettings.Visible = false;
			enumPictureboxCommissioningResult.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(enumPictureboxCommissioningResult, true);
			enumPictureboxCommissioningResult.Name = "enumPictureboxCommissioningResult";
			enumPictureboxCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
			enumPictureboxCommissioningResult.RootPathProvider = parameterSectionFinalPageSummary;
			enumPictureboxCommissioningResult.Size = new System.Drawing.Size(80, 16);
			enumPictureboxCommissioningResult.TabIndex = 0;
			codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelCommissioningResult, true);
			universalLabelCommissioningResult.AutoSize = true;
			universalLabelCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
			universalLabelCommissioningResult.DataPathValid = true;
			// DataSourcePreset.Specification and a string DataType decide what the label reads
			// from the result. MultiLine lets that text wrap within the 556-pixel width.
			universalLabelCommissioningResult.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.Specification;
			universalLabelCommissioningResult.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.TypeString;
			universalLabelCommissioningResult.Dock = System.Windows.Forms.DockStyle.Top;
			universalLabelCommissioningResult.LabelOptions.MultiLine = true;
			universalLabelCommissioningResult.LabelOptions.Size = new System.Drawing.Size(556, 13);
			// Hiding the built-in label and collapsing the parameter state leave only the result
			// text. Combined with the image to its left, this forms a single summary row.
			universalLabelCommissioningResult.LabelSettings.Visible = false;
			universalLabelCommissioningResult.Location = new System.Drawing.Point(96, 0);
			guiManager.SetManagedByGuiFramework(universalLabelCommissioningResult, true);
			universalLabelCommissioningResult.Margin = new System.Windows.Forms.Padding(96, 0, 0, 0);
			universalLabelCommissioningResult.Name = "universalLabelCommissioningResult";
			universalLabelCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Collapsed;
			universalLabelCommissioningResult.RootPathProvider = parameterSectionFinalPageSummary;
			universalLabelCommissioningResult.Size = new System.Drawing.Size(556, 13);
			universalLabelCommissioningResult.TabIndex = 1;
			codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardCancelPage, true);
			// The cancel page also disables Back and Next. Its size is 796 x 515, which differs
			// slightly from the other pages.
			progressWizardCancelPage.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardCancelPage.Location = new System.Drawing.Point(0, 0);
			guiManager.SetManagedByGuiFramework(progressWizardCancelPage, true);
			progressWizardCancelPage.Name = "progressWizardCancelPage";
			progressWizardCancelPage.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			progressWizardCancelPage.Size = new System.Drawing.Size(796, 515);
			progressWizardCancelPage.TabIndex = 18;
			// 
			// uiModeController
			// 
			uiModeController.EnsureUnmodifiedSessionOnSwitch = false;
			// The controller starts with DesiredSegment.None as its initial part, does not require
			// a UI mode, and does not enforce an unmodified session when switching. It reads the
			// mode from the UIMode path.
			uiModeController.InitialDevicePart = Briririx.Adm.Controls.UIModeController.DesiredSegment.None;
			guiManager.SetManagedByGuiFramework(uiModeController, true);
			uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
			uiModeController.UiModeRequired = false;
			// A segment change reported by the controller runs UiModeController_SegmentChanged.
			// This is the last event hook set up in this method.
			uiModeController.SegmentChanged += new Briririx.Adm.Controls.UIModeController.SegmentChangedEventHandler(UiModeController_SegmentChanged);
			// 
			// CommissioningGui
			// 
			Name = "CommissioningGui";
			// The form's 800 x 672 size leaves room around the 798-pixel-wide wizard pages.
			Size = new System.Drawing.Size(800, 672);
			// ResumeLayout(false) turns layout logic back on without running a layout pass. The
			// PerformLayout that follows then runs one pass. Containers resumed without a
			// following PerformLayout, such as panelContent and wizardCommissioning, get no forced
			// pass at this point.
			panelIdentificationArea.ResumeLayout(false);
			panelIdentificationArea.PerformLayout();
			panelContent.ResumeLayout(false);
			wizardCommissioning.ResumeLayout(false);
			defaultWizardMainPage.PanelContent.ResumeLayout(false);
			defaultWizardMainPage.PanelContent.PerformLayout();
			defaultWizardMainPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(dataPathPanelMainPage)).EndInit();
			// The panel's ISupportInitialize.EndInit call comes just before its ResumeLayout. This
			// tells the control that property setting is complete before its layout is re-enabled.
			dataPathPanelMainPage.ResumeLayout(false);
			dataPathPanelMainPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(parameterSectionMainPageRelayOutputSettings)).EndInit();
			parameterSectionMainPageRelayOutputSettings.ResumeLayout(false);
			parameterSectionMainPageRelayOutputSettings.PerformLayout();
			// The relay-output inner panel is resumed and laid out before its command button
			// receives EndInit. This keeps containers ahead of their children in the closing
			// sequence.
			advancedPanelMainPageRelayOutputSettings.ResumeLayout(false);
			advancedPanelMainPageRelayOutputSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(commandButtonRelayOutputReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(parameterSectionMainPageSegmentCommissioning)).EndInit();
			parameterSectionMainPageSegmentCommissioning.ResumeLayout(false);
			parameterSectionMainPageSegmentCommissioning.PerformLayout();
			// The four segment panels on the main page are closed in the order 4, 3, 2, 1. Each is
			// resumed and laid out first, then its date label, disable button and success picture
			// box receive EndInit.
			advancedPanelMainPageSegment4Commissioning.ResumeLayout(false);
			advancedPanelMainPageSegment4Commissioning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(universalLabelSegment4CommissioningDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(commandButtonDisableSegment4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(booleanPictureboxSegment4CommissioningSuccessful)).EndInit();
			advancedPanelMainPageSegment3Commissioning.ResumeLayout(false);
			advancedPanelMainPageSegment3Commissioning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(universalLabelSegment3CommissioningDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(commandButtonDisableSegment3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(booleanPictureboxSegment3CommissioningSuccessful)).EndInit();
			advancedPanelMainPageSegment2Commissioning.ResumeLayout(false);
			advancedPanelMainPageSegment2Commissioning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(universalLabelSegment2CommissioningDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(commandButtonDisableSegment2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(booleanPictureboxSegment2CommissioningSuccessful)).EndInit();
			// Segment 1 is the last panel closed. After it, only the system-commissioning
			// section's EndInit remains.
			advancedPanelMainPageSegment1Commissioning.ResumeLayout(false);
			advancedPanelMainPageSegment1Commissioning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(universalLabelSegment1CommissioningDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(commandButtonDisableSegment1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(booleanPictureboxSegment1CommissioningSuccessful)).EndInit();
			((System.ComponentModel.ISupportInitialize)(parameterSectionMainPageSystemCommissioning)).EndInit();
		}
	}
}
