/*
 * Configures the designer-style properties of the segment-level pages of OnlineGui. These are the
 * fieldbus power-supply and general sections, the measurements grid, the topology tab and the
 * field-devices tab. Each bound control gets a DataPath, is rooted at panelSegmentLevel through
 * RootPathProvider, and is registered with guiManager so the GUI framework manages it. Sections
 * and containers stack their children with DockStyle.Top, so the child added last ends up topmost.
 * The Location values written here match that stacking, each one being the previous control's top
 * plus its height. Every control field used must already be constructed before the method runs,
 * since it only sets properties on existing instances.
 */
using Briririx.Adm.Controls;
using BrinoLin.Infrastructure.Localization;
using PrireLin;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

namespace Briririx.Adm.Gui.Online
{
    public partial class OnlineGui : BaseForm
    {
        /// <summary>
        /// Sets the layout of the segment configuration, topology and field-device controls in one
        /// pass. It creates no controls and attaches no handlers. It must run after the control
        /// fields exist and before the form lays them out. Blocks are independent of each other
        /// except through Controls.Add, which fixes the parent of each control and its docking
        /// order. Moving a control to another parent therefore means changing both the Add call and
        /// the Location values that follow from the stack.
        /// </summary>
        private void InitializeSegmentFieldDevicesLayout()
        {
            // The reset command shows no caption label. Its label width of 400 is still recorded,
            // so it applies if the label is made visible again.
            this.commandSegmentConfPhysicalLayerAlarmsReset.LabelSettings.Visible = false;
            this.commandSegmentConfPhysicalLayerAlarmsReset.LabelSettings.Width = 400;
            // The button sits at x 432 with a width of 120, so its right edge is 432 + 120 = 552,
            // the same as the width of the 552-pixel rows used throughout the segment sections.
            this.commandSegmentConfPhysicalLayerAlarmsReset.Location = new System.Drawing.Point(432, 0);
            // Registering the control with guiManager lets the GUI framework drive it. Every bound
            // control in this method gets this call, while sections, containers, panels and tab
            // pages never do.
            this.guiManager.SetManagedByGuiFramework(this.commandSegmentConfPhysicalLayerAlarmsReset, true);
            this.commandSegmentConfPhysicalLayerAlarmsReset.Name = "commandSegmentConfPhysicalLayerAlarmsReset";
            // Hiding the parameter-state indicator keeps the command to its 120 by 23 button area.
            this.commandSegmentConfPhysicalLayerAlarmsReset.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            // The command resolves its data against panelSegmentLevel, the same root provider as
            // most bound controls here. expertTopology is the one control that uses a different
            // provider.
            this.commandSegmentConfPhysicalLayerAlarmsReset.RootPathProvider = this.panelSegmentLevel;
            this.commandSegmentConfPhysicalLayerAlarmsReset.Size = new System.Drawing.Size(120, 23);
            this.commandSegmentConfPhysicalLayerAlarmsReset.TabIndex = 0;
            // 
            // gridSegmentConfMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridSegmentConfMeasurements, true);
            // With AutoSize and top docking, the grid keeps the full width of its parent and sizes
            // its own height. The 130 pixels below are only the initial height.
            this.gridSegmentConfMeasurements.AutoSize = true;
            // The grid binds the "MeasuredData" path relative to panelSegmentLevel. DataPathValid
            // is set true on the next line, right alongside the path.
            this.gridSegmentConfMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData");
            this.gridSegmentConfMeasurements.DataPathValid = true;
            this.gridSegmentConfMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSegmentConfMeasurements.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.gridSegmentConfMeasurements, true);
            // The 8-pixel bottom margin separates the grid from whatever is docked beneath it in
            // the same parent.
            this.gridSegmentConfMeasurements.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gridSegmentConfMeasurements.Name = "gridSegmentConfMeasurements";
            this.gridSegmentConfMeasurements.RootPathProvider = this.panelSegmentLevel;
            this.gridSegmentConfMeasurements.Size = new System.Drawing.Size(552, 130);
            // The status column is switched on so each measurement row carries its status next to
            // the value.
            this.gridSegmentConfMeasurements.StatusColumnVisible = true;
            this.gridSegmentConfMeasurements.TabIndex = 1;
            // 
            // sectionSegmentConfigurationPowerSupplies
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentConfigurationPowerSupplies, true);
            // AutoHide is set on the section as well as on each of its alarm rows and module
            // containers, so the section as a whole can disappear with its content.
            this.sectionSegmentConfigurationPowerSupplies.AutoHide = true;
            this.sectionSegmentConfigurationPowerSupplies.AutoSize = true;
            this.sectionSegmentConfigurationPowerSupplies.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            // With top docking, the control added last is docked first. The on-screen order is
            // therefore the reverse of these Add calls: Module A properties at y 21, Module B
            // properties at 91, Module A failure at 161, Module B failure at 185, module mismatch
            // at 209 and trunk alarm at 233.
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentTrunkAlarm);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleMismatch);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleBFailure);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleAFailure);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.containerSegmentConfModuleBProperties);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.containerSegmentConfModuleAProperties);
            this.sectionSegmentConfigurationPowerSupplies.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentConfigurationPowerSupplies.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            // The header caption is a fixed English string set here. It does not come from a
            // resource.
            this.sectionSegmentConfigurationPowerSupplies.HeaderCaption.Text = "Fieldbus Power Supply Module Properties";
            // The section sits at y 126, which is the General section's top of 8 plus its height
            // of 118, because both are docked to the top of the same parent.
            this.sectionSegmentConfigurationPowerSupplies.Location = new System.Drawing.Point(8, 126);
            this.sectionSegmentConfigurationPowerSupplies.Name = "sectionSegmentConfigurationPowerSupplies";
            // The inner padding sets the section size. Width is 16 + 552 + 16 = 584. Height is the
            // last row's bottom, 233 + 24 = 257, plus the 32-pixel bottom padding, giving 289.
            this.sectionSegmentConfigurationPowerSupplies.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentConfigurationPowerSupplies.Size = new System.Drawing.Size(584, 289);
            this.sectionSegmentConfigurationPowerSupplies.TabIndex = 1;
            // 
            // alarmSegmentTrunkAlarm
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentTrunkAlarm, true);
            // Each alarm row reserves 65 pixels for its alarm image. This width is the same in all
            // six alarm rows of the section.
            this.alarmSegmentTrunkAlarm.AlarmImageWidth = 65;
            this.alarmSegmentTrunkAlarm.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentTrunkAlarm.AutoHide = true;
            this.alarmSegmentTrunkAlarm.AutoSize = true;
            this.alarmSegmentTrunkAlarm.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentTrunkAlarm.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The alarm value comes from "Alarms.A_H1_TRUNKALARM". The enable flag and the state
            // come from the shared "AlarmConfig.ALARM_ON_OFF" and "Alarm.ALARM_STATE" paths set on
            // the next two lines. Every alarm row in this method uses those same two paths.
            this.alarmSegmentTrunkAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Alarms.A_H1_TRUNKALARM");
            this.alarmSegmentTrunkAlarm.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentTrunkAlarm.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentTrunkAlarm.DataPathValid = true;
            this.alarmSegmentTrunkAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            // The row label is fixed text, 170 pixels wide. That matches the label width of the
            // other rows and containers in the segment sections, so their value columns line up.
            this.alarmSegmentTrunkAlarm.LabelSettings.FixedText = "Trunk Alarm";
            this.alarmSegmentTrunkAlarm.LabelSettings.Width = 170;
            // The trunk alarm is the lowest row. Its y of 233 is the module mismatch row's 209
            // plus that row's 24-pixel height.
            this.alarmSegmentTrunkAlarm.Location = new System.Drawing.Point(16, 233);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentTrunkAlarm, true);
            this.alarmSegmentTrunkAlarm.Name = "alarmSegmentTrunkAlarm";
            // OnlineOperation marks the alarm row for the online view. It is set on every alarm
            // row here.
            this.alarmSegmentTrunkAlarm.OnlineOperation = true;
            // Each 24-pixel alarm row includes 8 pixels of bottom padding. The row-to-row steps of
            // 24 in the Location values already account for it.
            this.alarmSegmentTrunkAlarm.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentTrunkAlarm.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentTrunkAlarm.Size = new System.Drawing.Size(552, 24);
            this.alarmSegmentTrunkAlarm.TabIndex = 7;
            // 
            // alarmSegmentConfModuleMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleMismatch, true);
            this.alarmSegmentConfModuleMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleMismatch.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleMismatch.AutoHide = true;
            this.alarmSegmentConfModuleMismatch.AutoSize = true;
            this.alarmSegmentConfModuleMismatch.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleMismatch.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The module mismatch row binds "Module.A_H1_MODULE_MISMATCH", while its alarm enable
            // and state paths are the shared ones.
            this.alarmSegmentConfModuleMismatch.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH");
            this.alarmSegmentConfModuleMismatch.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleMismatch.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentConfModuleMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleMismatch.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleMismatch.LabelSettings.FixedText = "Module Mismatch Alarm";
            this.alarmSegmentConfModuleMismatch.LabelSettings.Width = 170;
            // y 209 is the Module B failure row's 185 plus 24.
            this.alarmSegmentConfModuleMismatch.Location = new System.Drawing.Point(16, 209);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleMismatch, true);
            this.alarmSegmentConfModuleMismatch.Name = "alarmSegmentConfModuleMismatch";
            this.alarmSegmentConfModuleMismatch.OnlineOperation = true;
            this.alarmSegmentConfModuleMismatch.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleMismatch.Size = new System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleMismatch.TabIndex = 5;
            // 
            // alarmSegmentConfModuleBFailure
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleBFailure, true);
            this.alarmSegmentConfModuleBFailure.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleBFailure.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleBFailure.AutoHide = true;
            this.alarmSegmentConfModuleBFailure.AutoSize = true;
            this.alarmSegmentConfModuleBFailure.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleBFailure.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The Module B failure row binds "Module.A_H1_MODULE_FAILURE_B", the B counterpart of
            // the Module A failure path further down.
            this.alarmSegmentConfModuleBFailure.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_FAILURE_B");
            this.alarmSegmentConfModuleBFailure.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleBFailure.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentConfModuleBFailure.DataPathValid = true;
            this.alarmSegmentConfModuleBFailure.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleBFailure.LabelSettings.FixedText = "Module B Failure Alarm";
            this.alarmSegmentConfModuleBFailure.LabelSettings.Width = 170;
            // y 185 is the Module A failure row's 161 plus 24.
            this.alarmSegmentConfModuleBFailure.Location = new System.Drawing.Point(16, 185);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleBFailure, true);
            this.alarmSegmentConfModuleBFailure.Name = "alarmSegmentConfModuleBFailure";
            this.alarmSegmentConfModuleBFailure.OnlineOperation = true;
            this.alarmSegmentConfModuleBFailure.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleBFailure.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleBFailure.Size = new System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleBFailure.TabIndex = 4;
            // 
            // alarmSegmentConfModuleAFailure
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleAFailure, true);
            this.alarmSegmentConfModuleAFailure.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleAFailure.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleAFailure.AutoHide = true;
            this.alarmSegmentConfModuleAFailure.AutoSize = true;
            this.alarmSegmentConfModuleAFailure.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleAFailure.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The Module A failure row binds "Module.A_H1_MODULE_FAILURE_A".
            this.alarmSegmentConfModuleAFailure.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_FAILURE_A");
            this.alarmSegmentConfModuleAFailure.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleAFailure.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentConfModuleAFailure.DataPathValid = true;
            this.alarmSegmentConfModuleAFailure.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleAFailure.LabelSettings.FixedText = "Module A Failure Alarm";
            this.alarmSegmentConfModuleAFailure.LabelSettings.Width = 170;
            // y 161 is the Module B properties container's top of 91 plus its height of 70. The
            // failure alarms therefore sit directly below both module containers.
            this.alarmSegmentConfModuleAFailure.Location = new System.Drawing.Point(16, 161);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleAFailure, true);
            this.alarmSegmentConfModuleAFailure.Name = "alarmSegmentConfModuleAFailure";
            this.alarmSegmentConfModuleAFailure.OnlineOperation = true;
            this.alarmSegmentConfModuleAFailure.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleAFailure.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleAFailure.Size = new System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleAFailure.TabIndex = 3;
            // 
            // containerSegmentConfModuleBProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.containerSegmentConfModuleBProperties, true);
            // The Module B container groups three child rows under one 170-pixel "Module B" label.
            // It is neither registered with guiManager nor given a RootPathProvider. Its children
            // carry their own bindings.
            this.containerSegmentConfModuleBProperties.AutoHide = true;
            this.containerSegmentConfModuleBProperties.AutoSize = true;
            // Reverse docking order applies inside the container as well. The detected-type label
            // ends up on top at y 0, the expected-type combobox at 17 and the type-mismatch alarm
            // at 42.
            this.containerSegmentConfModuleBProperties.Controls.Add(this.alarmSegmentConfModuleBTypeMismatch);
            this.containerSegmentConfModuleBProperties.Controls.Add(this.comboboxSegmentConfExpectedModuleBType);
            this.containerSegmentConfModuleBProperties.Controls.Add(this.labelSegmentConfDetectedModuleBType);
            this.containerSegmentConfModuleBProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.containerSegmentConfModuleBProperties.LabelSettings.FixedText = "Module B";
            this.containerSegmentConfModuleBProperties.LabelSettings.Width = 170;
            // Top line alignment keeps the "Module B" label level with the first child row instead
            // of centred on the 70-pixel block.
            this.containerSegmentConfModuleBProperties.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            // y 91 is the Module A container's top of 21 plus its height of 70.
            this.containerSegmentConfModuleBProperties.Location = new System.Drawing.Point(16, 91);
            this.containerSegmentConfModuleBProperties.Name = "containerSegmentConfModuleBProperties";
            this.containerSegmentConfModuleBProperties.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            // The container takes its resources from resourceManagerProvider. In this method, only
            // the two module containers get this assignment.
            this.containerSegmentConfModuleBProperties.ResourceManagerProvider = this.resourceManagerProvider;
            // Height 70 is the mismatch alarm's top of 42, plus its height of 20, plus the
            // container's 8-pixel bottom padding.
            this.containerSegmentConfModuleBProperties.Size = new System.Drawing.Size(552, 70);
            this.containerSegmentConfModuleBProperties.TabIndex = 2;
            // 
            // alarmSegmentConfModuleBTypeMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleBTypeMismatch, true);
            this.alarmSegmentConfModuleBTypeMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleBTypeMismatch.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleBTypeMismatch.AutoHide = true;
            this.alarmSegmentConfModuleBTypeMismatch.AutoSize = true;
            this.alarmSegmentConfModuleBTypeMismatch.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleBTypeMismatch.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The per-module type mismatch alarm binds "Module.A_H1_MODULE_MISMATCH_B". It is
            // separate from the segment-wide "Module.A_H1_MODULE_MISMATCH" row.
            this.alarmSegmentConfModuleBTypeMismatch.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH_B");
            this.alarmSegmentConfModuleBTypeMismatch.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleBTypeMismatch.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentConfModuleBTypeMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleBTypeMismatch.Dock = System.Windows.Forms.DockStyle.Top;
            // The alarm hides its own label because the container already labels the block "Module
            // B". It also has no 65-pixel sub-label like its Expected and Detected siblings.
            this.alarmSegmentConfModuleBTypeMismatch.LabelSettings.Visible = false;
            // Children start at x 202 and are 350 wide, ending at 202 + 350 = 552, the container's
            // width.
            this.alarmSegmentConfModuleBTypeMismatch.Location = new System.Drawing.Point(202, 42);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleBTypeMismatch, true);
            this.alarmSegmentConfModuleBTypeMismatch.Name = "alarmSegmentConfModuleBTypeMismatch";
            this.alarmSegmentConfModuleBTypeMismatch.OnlineOperation = true;
            // Child rows use 4 pixels of bottom padding instead of 8, which keeps the three rows
            // of a module compact.
            this.alarmSegmentConfModuleBTypeMismatch.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            // The parameter-state indicator is hidden on all three module child rows.
            this.alarmSegmentConfModuleBTypeMismatch.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.alarmSegmentConfModuleBTypeMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleBTypeMismatch.Size = new System.Drawing.Size(350, 20);
            this.alarmSegmentConfModuleBTypeMismatch.TabIndex = 4;
            // 
            // comboboxSegmentConfExpectedModuleBType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSegmentConfExpectedModuleBType, true);
            this.comboboxSegmentConfExpectedModuleBType.AutoSize = true;
            this.comboboxSegmentConfExpectedModuleBType.ComboboxOptions.Size = new System.Drawing.Size(277, 21);
            // The combobox edits "Module.C_H1_MODULE_TYPE_B". The detected value is shown by the
            // label bound to "Module.D_H1_MODULE_TYPE_B" above it.
            this.comboboxSegmentConfExpectedModuleBType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.C_H1_MODULE_TYPE_B");
            this.comboboxSegmentConfExpectedModuleBType.DataPathValid = true;
            this.comboboxSegmentConfExpectedModuleBType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.FixedText = "Expected";
            // LabelText.FixedText makes the label show the "Expected" string set above, at 65
            // pixels wide.
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.Width = 65;
            // y 17 is the detected label's top of 0 plus its height of 17.
            this.comboboxSegmentConfExpectedModuleBType.Location = new System.Drawing.Point(202, 17);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSegmentConfExpectedModuleBType, true);
            this.comboboxSegmentConfExpectedModuleBType.Name = "comboboxSegmentConfExpectedModuleBType";
            this.comboboxSegmentConfExpectedModuleBType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.comboboxSegmentConfExpectedModuleBType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.comboboxSegmentConfExpectedModuleBType.RootPathProvider = this.panelSegmentLevel;
            // Height 25 is the 21-pixel combobox plus 4 pixels of bottom padding.
            this.comboboxSegmentConfExpectedModuleBType.Size = new System.Drawing.Size(350, 25);
            this.comboboxSegmentConfExpectedModuleBType.TabIndex = 3;
            // 
            // labelSegmentConfDetectedModuleBType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSegmentConfDetectedModuleBType, true);
            this.labelSegmentConfDetectedModuleBType.AutoSize = true;
            // The detected module type is read from "Module.D_H1_MODULE_TYPE_B" and displayed
            // read-only in a label.
            this.labelSegmentConfDetectedModuleBType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.D_H1_MODULE_TYPE_B");
            this.labelSegmentConfDetectedModuleBType.DataPathValid = true;
            // The label treats its value as UINT, which fixes how the label interprets the
            // incoming data value.
            this.labelSegmentConfDetectedModuleBType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.UINT;
            this.labelSegmentConfDetectedModuleBType.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSegmentConfDetectedModuleBType.LabelOptions.Size = new System.Drawing.Size(277, 13);
            this.labelSegmentConfDetectedModuleBType.LabelSettings.FixedText = "Detected";
            this.labelSegmentConfDetectedModuleBType.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
            this.labelSegmentConfDetectedModuleBType.LabelSettings.Width = 65;
            this.labelSegmentConfDetectedModuleBType.Location = new System.Drawing.Point(202, 0);
            this.guiManager.SetManagedByGuiFramework(this.labelSegmentConfDetectedModuleBType, true);
            this.labelSegmentConfDetectedModuleBType.Name = "labelSegmentConfDetectedModuleBType";
            this.labelSegmentConfDetectedModuleBType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.labelSegmentConfDetectedModuleBType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.labelSegmentConfDetectedModuleBType.RootPathProvider = this.panelSegmentLevel;
            // Height 17 is the 13-pixel label area plus 4 pixels of padding.
            this.labelSegmentConfDetectedModuleBType.Size = new System.Drawing.Size(350, 17);
            this.labelSegmentConfDetectedModuleBType.TabIndex = 2;
            // 
            // containerSegmentConfModuleAProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.containerSegmentConfModuleAProperties, true);
            // The Module A container repeats the Module B layout with "Module A" bindings. Any
            // change to one container's geometry has to be mirrored in the other to keep the rows
            // aligned.
            this.containerSegmentConfModuleAProperties.AutoHide = true;
            this.containerSegmentConfModuleAProperties.AutoSize = true;
            this.containerSegmentConfModuleAProperties.Controls.Add(this.alarmSegmentConfModuleATypeMismatch);
            this.containerSegmentConfModuleAProperties.Controls.Add(this.comboboxSegmentConfExpectedModuleAType);
            this.containerSegmentConfModuleAProperties.Controls.Add(this.labelSegmentConfDetectedModuleAType);
            this.containerSegmentConfModuleAProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.containerSegmentConfModuleAProperties.LabelSettings.FixedText = "Module A";
            this.containerSegmentConfModuleAProperties.LabelSettings.Width = 170;
            this.containerSegmentConfModuleAProperties.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            // Module A is the topmost child of the power-supply section, at y 21, because it was
            // added last.
            this.containerSegmentConfModuleAProperties.Location = new System.Drawing.Point(16, 21);
            this.containerSegmentConfModuleAProperties.Name = "containerSegmentConfModuleAProperties";
            this.containerSegmentConfModuleAProperties.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.containerSegmentConfModuleAProperties.ResourceManagerProvider = this.resourceManagerProvider;
            this.containerSegmentConfModuleAProperties.Size = new System.Drawing.Size(552, 70);
            this.containerSegmentConfModuleAProperties.TabIndex = 1;
            // 
            // alarmSegmentConfModuleATypeMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleATypeMismatch, true);
            this.alarmSegmentConfModuleATypeMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleATypeMismatch.AlarmType = AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleATypeMismatch.AutoHide = true;
            this.alarmSegmentConfModuleATypeMismatch.AutoSize = true;
            this.alarmSegmentConfModuleATypeMismatch.CheckboxOptions.Size = new System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleATypeMismatch.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CaptionText;
            // The Module A type mismatch alarm binds "Module.A_H1_MODULE_MISMATCH_A" and uses the
            // same shared alarm config and state paths.
            this.alarmSegmentConfModuleATypeMismatch.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH_A");
            this.alarmSegmentConfModuleATypeMismatch.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleATypeMismatch.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmSegmentConfModuleATypeMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleATypeMismatch.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleATypeMismatch.LabelSettings.Visible = false;
            this.alarmSegmentConfModuleATypeMismatch.Location = new System.Drawing.Point(202, 42);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleATypeMismatch, true);
            this.alarmSegmentConfModuleATypeMismatch.Name = "alarmSegmentConfModuleATypeMismatch";
            this.alarmSegmentConfModuleATypeMismatch.OnlineOperation = true;
            this.alarmSegmentConfModuleATypeMismatch.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.alarmSegmentConfModuleATypeMismatch.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.alarmSegmentConfModuleATypeMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleATypeMismatch.Size = new System.Drawing.Size(350, 20);
            this.alarmSegmentConfModuleATypeMismatch.TabIndex = 4;
            // 
            // comboboxSegmentConfExpectedModuleAType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSegmentConfExpectedModuleAType, true);
            this.comboboxSegmentConfExpectedModuleAType.AutoSize = true;
            this.comboboxSegmentConfExpectedModuleAType.ComboboxOptions.Size = new System.Drawing.Size(277, 21);
            // The expected Module A type is edited through "Module.C_H1_MODULE_TYPE_A".
            this.comboboxSegmentConfExpectedModuleAType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.C_H1_MODULE_TYPE_A");
            this.comboboxSegmentConfExpectedModuleAType.DataPathValid = true;
            this.comboboxSegmentConfExpectedModuleAType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.FixedText = "Expected";
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.Width = 65;
            this.comboboxSegmentConfExpectedModuleAType.Location = new System.Drawing.Point(202, 17);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSegmentConfExpectedModuleAType, true);
            this.comboboxSegmentConfExpectedModuleAType.Name = "comboboxSegmentConfExpectedModuleAType";
            this.comboboxSegmentConfExpectedModuleAType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.comboboxSegmentConfExpectedModuleAType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.comboboxSegmentConfExpectedModuleAType.RootPathProvider = this.panelSegmentLevel;
            this.comboboxSegmentConfExpectedModuleAType.Size = new System.Drawing.Size(350, 25);
            this.comboboxSegmentConfExpectedModuleAType.TabIndex = 3;
            // 
            // labelSegmentConfDetectedModuleAType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSegmentConfDetectedModuleAType, true);
            this.labelSegmentConfDetectedModuleAType.AutoSize = true;
            // The detected Module A type is read from "Module.D_H1_MODULE_TYPE_A" as a UINT.
            this.labelSegmentConfDetectedModuleAType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Module.D_H1_MODULE_TYPE_A");
            this.labelSegmentConfDetectedModuleAType.DataPathValid = true;
            this.labelSegmentConfDetectedModuleAType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.UINT;
            this.labelSegmentConfDetectedModuleAType.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSegmentConfDetectedModuleAType.LabelOptions.Size = new System.Drawing.Size(277, 13);
            this.labelSegmentConfDetectedModuleAType.LabelSettings.FixedText = "Detected";
            this.labelSegmentConfDetectedModuleAType.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
            this.labelSegmentConfDetectedModuleAType.LabelSettings.Width = 65;
            this.labelSegmentConfDetectedModuleAType.Location = new System.Drawing.Point(202, 0);
            this.guiManager.SetManagedByGuiFramework(this.labelSegmentConfDetectedModuleAType, true);
            this.labelSegmentConfDetectedModuleAType.Name = "labelSegmentConfDetectedModuleAType";
            this.labelSegmentConfDetectedModuleAType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.labelSegmentConfDetectedModuleAType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.labelSegmentConfDetectedModuleAType.RootPathProvider = this.panelSegmentLevel;
            this.labelSegmentConfDetectedModuleAType.Size = new System.Drawing.Size(350, 17);
            this.labelSegmentConfDetectedModuleAType.TabIndex = 2;
            // 
            // sectionSegmentConfigurationGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentConfigurationGeneral, true);
            // The General section has no AutoHide, unlike the power-supply section. Its header and
            // rows therefore stay in place regardless of the data.
            this.sectionSegmentConfigurationGeneral.AutoSize = true;
            this.sectionSegmentConfigurationGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            // The radio group is added before the tag textbox, so reverse docking puts the textbox
            // on top at y 21 and the radio group below it at 49.
            this.sectionSegmentConfigurationGeneral.Controls.Add(this.radiogroupSegmentConfDiagnosticsEnabled);
            this.sectionSegmentConfigurationGeneral.Controls.Add(this.textboxSegmentConfTag);
            // DataPathValid is set on the section although no DataPath is assigned to it here. Its
            // children are the ones that carry bindings.
            this.sectionSegmentConfigurationGeneral.DataPathValid = true;
            this.sectionSegmentConfigurationGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentConfigurationGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentConfigurationGeneral.HeaderCaption.Text = "General";
            // The section is the topmost one, at y 8. The power-supply section follows at 8 + 118
            // = 126.
            this.sectionSegmentConfigurationGeneral.Location = new System.Drawing.Point(8, 8);
            this.sectionSegmentConfigurationGeneral.Name = "sectionSegmentConfigurationGeneral";
            this.sectionSegmentConfigurationGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            // Height 118 is the radio group's top of 49, plus its height of 37, plus the 32-pixel
            // bottom padding.
            this.sectionSegmentConfigurationGeneral.Size = new System.Drawing.Size(584, 118);
            this.sectionSegmentConfigurationGeneral.TabIndex = 0;
            // 
            // radiogroupSegmentConfDiagnosticsEnabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.radiogroupSegmentConfDiagnosticsEnabled, true);
            this.radiogroupSegmentConfDiagnosticsEnabled.AutoSize = true;
            // The radio group binds "General.C_H1_ENABLE" under panelSegmentLevel.
            this.radiogroupSegmentConfDiagnosticsEnabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.C_H1_ENABLE");
            this.radiogroupSegmentConfDiagnosticsEnabled.DataPathValid = true;
            this.radiogroupSegmentConfDiagnosticsEnabled.Dock = System.Windows.Forms.DockStyle.Top;
            // The 29-pixel option area plus 8 pixels of bottom padding gives the row height of 37.
            this.radiogroupSegmentConfDiagnosticsEnabled.GroupOptions.Size = new System.Drawing.Size(350, 29);
            this.radiogroupSegmentConfDiagnosticsEnabled.LabelSettings.Width = 170;
            // Top alignment keeps the row label level with the first radio option instead of
            // centring it on the group.
            this.radiogroupSegmentConfDiagnosticsEnabled.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.radiogroupSegmentConfDiagnosticsEnabled.Location = new System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.radiogroupSegmentConfDiagnosticsEnabled, true);
            this.radiogroupSegmentConfDiagnosticsEnabled.Name = "radiogroupSegmentConfDiagnosticsEnabled";
            this.radiogroupSegmentConfDiagnosticsEnabled.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.radiogroupSegmentConfDiagnosticsEnabled.RootPathProvider = this.panelSegmentLevel;
            this.radiogroupSegmentConfDiagnosticsEnabled.Size = new System.Drawing.Size(552, 37);
            this.radiogroupSegmentConfDiagnosticsEnabled.TabIndex = 2;
            // 
            // textboxSegmentConfTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxSegmentConfTag, true);
            this.textboxSegmentConfTag.AutoSize = true;
            // The segment tag is edited through "General.Tag" under panelSegmentLevel.
            this.textboxSegmentConfTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.textboxSegmentConfTag.DataPathValid = true;
            this.textboxSegmentConfTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxSegmentConfTag.LabelSettings.Width = 170;
            this.textboxSegmentConfTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.textboxSegmentConfTag, true);
            this.textboxSegmentConfTag.Name = "textboxSegmentConfTag";
            this.textboxSegmentConfTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxSegmentConfTag.RootPathProvider = this.panelSegmentLevel;
            this.textboxSegmentConfTag.Size = new System.Drawing.Size(552, 28);
            this.textboxSegmentConfTag.TabIndex = 1;
            // The 20-pixel text box plus 8 pixels of bottom padding gives the 28-pixel row height
            // set above. The textbox therefore ends at 21 + 28 = 49, where the radio group starts.
            this.textboxSegmentConfTag.TextboxOptions.Size = new System.Drawing.Size(350, 20);
            // 
            // tabpageSegmentTopologySettings
            // 
            this.tabpageSegmentTopologySettings.Controls.Add(this.panelSegmentTopologySettings);
            this.tabpageSegmentTopologySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            // The tab page fills its tab control below a 22-pixel offset at y 22. The 921 by 559
            // size is the design-time client area.
            this.tabpageSegmentTopologySettings.Location = new System.Drawing.Point(0, 22);
            this.tabpageSegmentTopologySettings.Name = "tabpageSegmentTopologySettings";
            this.tabpageSegmentTopologySettings.Size = new System.Drawing.Size(921, 559);
            this.tabpageSegmentTopologySettings.TabIndex = 3;
            this.tabpageSegmentTopologySettings.Text = "Segment Topology Settings";
            // 
            // panelSegmentTopologySettings
            // 
            this.panelSegmentTopologySettings.AutoSize = true;
            this.panelSegmentTopologySettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelSegmentTopologySettings.Controls.Add(this.expertTopology);
            this.panelSegmentTopologySettings.DataPathValid = true;
            this.panelSegmentTopologySettings.Location = new System.Drawing.Point(0, 0);
            this.panelSegmentTopologySettings.Name = "panelSegmentTopologySettings";
            this.panelSegmentTopologySettings.Padding = new System.Windows.Forms.Padding(8);
            // The panel roots its path at panelSegmentLevel and then serves as the root path
            // provider for the editor inside it.
            this.panelSegmentTopologySettings.RootPathProvider = this.panelSegmentLevel;
            // The panel measures 8 + 584 + 8 = 600 wide and 8 + 303 + 8 = 319 tall, with its
            // uniform 8-pixel padding around the editor.
            this.panelSegmentTopologySettings.Size = new System.Drawing.Size(600, 319);
            this.panelSegmentTopologySettings.TabIndex = 0;
            // 
            // expertTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            // The topology editor binds "General.RAW_DATA".
            this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.RAW_DATA");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
            this.expertTopology.Name = "expertTopology";
            // expertTopology is the only control in this method whose root path provider is a
            // panel other than panelSegmentLevel. Its path is given relative to
            // panelSegmentTopologySettings, which itself points at panelSegmentLevel.
            this.expertTopology.RootPathProvider = this.panelSegmentTopologySettings;
            this.expertTopology.Size = new System.Drawing.Size(584, 303);
            this.expertTopology.TabIndex = 0;
            // 
            // tabpageSegmentFieldDevices
            // 
            this.tabpageSegmentFieldDevices.AutoScroll = true;
            this.tabpageSegmentFieldDevices.Controls.Add(this.panelSegmentFieldDevices);
            this.tabpageSegmentFieldDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageSegmentFieldDevices.Location = new System.Drawing.Point(0, 22);
            this.tabpageSegmentFieldDevices.Name = "tabpageSegmentFieldDevices";
            this.tabpageSegmentFieldDevices.Size = new System.Drawing.Size(921, 559);
            this.tabpageSegmentFieldDevices.TabIndex = 4;
            this.tabpageSegmentFieldDevices.Text = "Field Devices";
            // 
            // panelSegmentFieldDevices
            // 
            this.panelSegmentFieldDevices.AutoSize = true;
            this.panelSegmentFieldDevices.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            // Reverse docking puts the general field-devices section on top at y 8, the configured
            // section at 118 and the unconfigured section at 379.
            this.panelSegmentFieldDevices.Controls.Add(this.sectionSegmentFieldDevicesUnconfigured);
            this.panelSegmentFieldDevices.Controls.Add(this.sectionSegmentFieldDevicesConfigured);
            this.panelSegmentFieldDevices.Controls.Add(this.sectionSegmentFieldDevicesGeneral);
            this.panelSegmentFieldDevices.Location = new System.Drawing.Point(0, 0);
            this.panelSegmentFieldDevices.Name = "panelSegmentFieldDevices";
            this.panelSegmentFieldDevices.Padding = new System.Windows.Forms.Padding(8);
            // The panel height of 648 is the unconfigured section's top of 379, plus its height of
            // 261, plus 8 pixels of bottom padding.
            this.panelSegmentFieldDevices.Size = new System.Drawing.Size(600, 648);
            this.panelSegmentFieldDevices.TabIndex = 0;
            // 
            // sectionSegmentFieldDevicesUnconfigured
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentFieldDevicesUnconfigured, true);
            this.sectionSegmentFieldDevicesUnconfigured.AutoSize = true;
            // The section grows only vertically, so its 584-pixel width stays fixed while the node
            // editor sets its height.
            this.sectionSegmentFieldDevicesUnconfigured.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentFieldDevicesUnconfigured.Controls.Add(this.unconfiguredNodesEditor);
            this.sectionSegmentFieldDevicesUnconfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentFieldDevicesUnconfigured.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentFieldDevicesUnconfigured.HeaderCaption.Text = "Unconfigured Field Devices";
            // y 379 is the configured section's top of 118 plus its height of 261.
            this.sectionSegmentFieldDevicesUnconfigured.Location = new System.Drawing.Point(8, 379);
            this.sectionSegmentFieldDevicesUnconfigured.Name = "sectionSegmentFieldDevicesUnconfigured";
            // Field-device sections use a bottom inner padding of 16, half the 32 used by the
            // configuration sections.
            this.sectionSegmentFieldDevicesUnconfigured.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            // Height 261 is the editor's top of 21, plus its height of 216, plus its 8-pixel
            // margin, plus the 16-pixel bottom padding.
            this.sectionSegmentFieldDevicesUnconfigured.Size = new System.Drawing.Size(584, 261);
            this.sectionSegmentFieldDevicesUnconfigured.TabIndex = 2;
            // 
            // unconfiguredNodesEditor
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.unconfiguredNodesEditor, true);
            // Both node editors bind the same "Nodes" path under panelSegmentLevel. None of the
            // properties set here tells them apart beyond their name and the section they sit in.
            this.unconfiguredNodesEditor.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Nodes");
            this.unconfiguredNodesEditor.DataPathValid = true;
            this.unconfiguredNodesEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.unconfiguredNodesEditor.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.unconfiguredNodesEditor.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.unconfiguredNodesEditor, true);
            // The unconfigured editor has no AutoSize, so its 216-pixel height stays fixed. The
            // 8-pixel bottom margin keeps it clear of the section's padding.
            this.unconfiguredNodesEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.unconfiguredNodesEditor.Name = "unconfiguredNodesEditor";
            this.unconfiguredNodesEditor.RootPathProvider = this.panelSegmentLevel;
            this.unconfiguredNodesEditor.Size = new System.Drawing.Size(552, 216);
            this.unconfiguredNodesEditor.TabIndex = 1;
            // 
            // sectionSegmentFieldDevicesConfigured
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentFieldDevicesConfigured, true);
            this.sectionSegmentFieldDevicesConfigured.AutoSize = true;
            this.sectionSegmentFieldDevicesConfigured.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentFieldDevicesConfigured.Controls.Add(this.configuredNodesEditor);
            this.sectionSegmentFieldDevicesConfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentFieldDevicesConfigured.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentFieldDevicesConfigured.HeaderCaption.Text = "Configured Field Devices";
            // The configured section starts at y 118. This leaves 110 pixels, below the panel's
            // 8-pixel top padding, for sectionSegmentFieldDevicesGeneral, which is added last and
            // docks above it.
            this.sectionSegmentFieldDevicesConfigured.Location = new System.Drawing.Point(8, 118);
            this.sectionSegmentFieldDevicesConfigured.Name = "sectionSegmentFieldDevicesConfigured";
            this.sectionSegmentFieldDevicesConfigured.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSegmentFieldDevicesConfigured.Size = new System.Drawing.Size(584, 261);
            this.sectionSegmentFieldDevicesConfigured.TabIndex = 1;
            // 
            // configuredNodesEditor
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.configuredNodesEditor, true);
            // The configured editor binds the same "Nodes" path as the unconfigured editor. Both
            // have DataPathValid set and are docked to the top of their own section.
            this.configuredNodesEditor.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Nodes");
            this.configuredNodesEditor.DataPathValid = true;
            this.configuredNodesEditor.Dock = System.Windows.Forms.DockStyle.Top;
        }
    }
}
