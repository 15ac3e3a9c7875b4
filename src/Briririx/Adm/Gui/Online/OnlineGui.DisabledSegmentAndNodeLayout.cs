/*
 * Sets up the controls of two settings pages on the online form, one for a disabled segment and
 * one for a configured node, and also the configured-nodes editor and field-device section that
 * belong under panelSegmentLevel. Each page is a level panel that fills its parent, scrolls and
 * starts hidden. It holds an auto-sizing settings panel whose header sections stack with Dock Top,
 * and each section holds data-bound leaf controls. Every leaf pairs a DataPath with a
 * RootPathProvider, and both level panels take their own root from treeviewDeviceNavigation,
 * giving the chain leaf, page, tree. Every statement is a property set or a Controls.Add on fields
 * of the partial class, so those fields must already hold control instances when this runs.
 */
#pragma warning disable

namespace Briririx.Adm.Gui.Online
{
    public partial class OnlineGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
    {
        /// <summary>
        /// Works block by block, one control at a time, setting position, docking, size, binding
        /// and child list. A parent receives its children through Controls.Add before those
        /// children are configured; since every step is only an assignment or an add, that order
        /// doesn't matter here. The Size values agree with the stacked layout they produce, as the
        /// sums in the comments below show, so a changed height should be carried through to each
        /// enclosing Size.
        /// </summary>
        private void InitializeDisabledSegmentAndNodeLayout()
        {
            // This editor binds under panelSegmentLevel, not under either level panel built later
            // in this method. Its 552-pixel width is the common row width used by every leaf here:
            // a 584-wide section minus 16 pixels of inner padding on each side.
            this.configuredNodesEditor.LineAlignment = (PrireLin.Components.GUI.NativeControls.VerticalAlignment)0;
            this.configuredNodesEditor.Location = new System.Drawing.Point(16, 21);
            // Only data-bound leaf controls are handed to guiManager in this method; no panel or
            // section container is. A new bound control placed on any of these pages needs the
            // same call.
            this.guiManager.SetManagedByGuiFramework(this.configuredNodesEditor, true);
            this.configuredNodesEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.configuredNodesEditor.Name = "configuredNodesEditor";
            this.configuredNodesEditor.OnlineOperation = true;
            // Moving this editor to another page means changing this RootPathProvider too, because
            // its bindings are paired with panelSegmentLevel.
            this.configuredNodesEditor.RootPathProvider = this.panelSegmentLevel;
            this.configuredNodesEditor.Size = new System.Drawing.Size(552, 216);
            this.configuredNodesEditor.TabIndex = 1;
            // 
            // sectionSegmentFieldDevicesGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentFieldDevicesGeneral, true);
            // Holds the two field-device alarm rows and the measure checkbox. With Dock Top the
            // last-added child ends up highest, which the Location values confirm:
            // unconfigured-device alarm at Y 21, inactive-device alarm at 45, checkbox at 69.
            this.sectionSegmentFieldDevicesGeneral.AutoHide = true;
            this.sectionSegmentFieldDevicesGeneral.AutoSize = true;
            this.sectionSegmentFieldDevicesGeneral.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            // The order of these three Add calls fixes the vertical order, bottom to top; adding a
            // new control after them would place it above the existing rows.
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.checkboxFieldDevicesMeasureConfiguredOnly);
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.alarmFieldDevicesConfiguredInactiveDevice);
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.alarmFieldDevicesUnconfiguredActiveDevice);
            this.sectionSegmentFieldDevicesGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentFieldDevicesGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentFieldDevicesGeneral.HeaderCaption.Text = "General";
            this.sectionSegmentFieldDevicesGeneral.Location = new System.Drawing.Point(8, 8);
            this.sectionSegmentFieldDevicesGeneral.Name = "sectionSegmentFieldDevicesGeneral";
            // Left and right inner padding of 16 is what narrows the 584-wide section to its
            // 552-wide row column. Height 110 checks out as the checkbox bottom, 69 plus 25 equals
            // 94, plus the 16-pixel bottom inner padding.
            this.sectionSegmentFieldDevicesGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSegmentFieldDevicesGeneral.Size = new System.Drawing.Size(584, 110);
            this.sectionSegmentFieldDevicesGeneral.TabIndex = 0;
            // 
            // checkboxFieldDevicesMeasureConfiguredOnly
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxFieldDevicesMeasureConfiguredOnly, true);
            // Checkbox bound to the address-filter entry under NodeManagement. Its separate label
            // is hidden and shows no colon, so the checkbox stands alone in its row.
            this.checkboxFieldDevicesMeasureConfiguredOnly.AutoSize = true;
            this.checkboxFieldDevicesMeasureConfiguredOnly.CheckboxOptions.Size = new System.Drawing.Size(528, 17);
            this.checkboxFieldDevicesMeasureConfiguredOnly.CheckboxOptions.Text = (PrireLin.Frameworks.GUIBase.CaptionStyle)1;
            this.checkboxFieldDevicesMeasureConfiguredOnly.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER");
            this.checkboxFieldDevicesMeasureConfiguredOnly.DataPathValid = true;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxFieldDevicesMeasureConfiguredOnly.LabelSettings.ShowColon = false;
            this.checkboxFieldDevicesMeasureConfiguredOnly.LabelSettings.Visible = false;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Location = new System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.checkboxFieldDevicesMeasureConfiguredOnly, true);
            this.checkboxFieldDevicesMeasureConfiguredOnly.Name = "checkboxFieldDevicesMeasureConfiguredOnly";
            // The 8-pixel bottom padding is part of the row height: the 17-pixel CheckboxOptions
            // height plus 8 gives the 25 set below.
            this.checkboxFieldDevicesMeasureConfiguredOnly.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxFieldDevicesMeasureConfiguredOnly.RootPathProvider = this.panelSegmentLevel;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Size = new System.Drawing.Size(552, 25);
            this.checkboxFieldDevicesMeasureConfiguredOnly.TabIndex = 3;
            // 
            // alarmFieldDevicesConfiguredInactiveDevice
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmFieldDevicesConfiguredInactiveDevice, true);
            // Alarm row bound to Alarms.H1_LL_NODE_MISSING, using AlarmType value 0 with the
            // ALARM_ON_OFF config path and ALARM_STATE state path. The unconfigured-device row
            // below uses AlarmType value 3 with the WARNING pair instead.
            this.alarmFieldDevicesConfiguredInactiveDevice.AlarmImageWidth = 25;
            this.alarmFieldDevicesConfiguredInactiveDevice.AlarmType = (Briririx.Adm.Controls.AlarmViewerControl.AlarmType)0;
            this.alarmFieldDevicesConfiguredInactiveDevice.AutoHide = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.AutoSize = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Size = new System.Drawing.Size(287, 14);
            this.alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Text = (PrireLin.Frameworks.GUIBase.CaptionStyle)1;
            // Three paths per alarm row: the alarm entry itself, then its config entry and its
            // state entry, all set alongside the same RootPathProvider, panelSegmentLevel.
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Alarms.H1_LL_NODE_MISSING");
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.ALARM_STATE");
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathValid = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.Dock = System.Windows.Forms.DockStyle.Top;
            // The caption is fixed text rather than read from data, and the 200-pixel label width
            // is shared with the other alarm row so both captions line up in one column.
            this.alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = "Inactive configured Devices Alarm";
            this.alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.Width = 200;
            this.alarmFieldDevicesConfiguredInactiveDevice.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.alarmFieldDevicesConfiguredInactiveDevice, true);
            this.alarmFieldDevicesConfiguredInactiveDevice.Name = "alarmFieldDevicesConfiguredInactiveDevice";
            // OnlineOperation is set only on the configured-nodes editor and the two field-device
            // alarm rows in this method.
            this.alarmFieldDevicesConfiguredInactiveDevice.OnlineOperation = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmFieldDevicesConfiguredInactiveDevice.RootPathProvider = this.panelSegmentLevel;
            this.alarmFieldDevicesConfiguredInactiveDevice.Size = new System.Drawing.Size(552, 24);
            this.alarmFieldDevicesConfiguredInactiveDevice.TabIndex = 2;
            // 
            // alarmFieldDevicesUnconfiguredActiveDevice
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmFieldDevicesUnconfiguredActiveDevice, true);
            // Built like the row above except for its path, AlarmType value 3, the WARNING config
            // and state paths, caption and position. TabIndex 1 makes it first in tab order,
            // matching its top position at Y 21.
            this.alarmFieldDevicesUnconfiguredActiveDevice.AlarmImageWidth = 25;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AlarmType = (Briririx.Adm.Controls.AlarmViewerControl.AlarmType)3;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AutoHide = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AutoSize = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Size = new System.Drawing.Size(287, 14);
            this.alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Text = (PrireLin.Frameworks.GUIBase.CaptionStyle)1;
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Alarms.H1_LL_NODE_UNKNOWN");
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.WARNING_ON_OFF");
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("Alarm.WARNING_STATE");
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathValid = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = "Unconfigured Active Devices Alarm";
            this.alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.Width = 200;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.alarmFieldDevicesUnconfiguredActiveDevice, true);
            this.alarmFieldDevicesUnconfiguredActiveDevice.Name = "alarmFieldDevicesUnconfiguredActiveDevice";
            this.alarmFieldDevicesUnconfiguredActiveDevice.OnlineOperation = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmFieldDevicesUnconfiguredActiveDevice.RootPathProvider = this.panelSegmentLevel;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Size = new System.Drawing.Size(552, 24);
            this.alarmFieldDevicesUnconfiguredActiveDevice.TabIndex = 1;
            // 
            // panelDisabledSegmentLevel
            // 
            this.panelDisabledSegmentLevel.AutoScroll = true;
            // The disabled-segment page has one child, the settings panel. That panel isn't docked
            // and sizes itself to its content, so whenever it grows taller than this page's client
            // area, AutoScroll adds a scroll bar instead of clipping it.
            this.panelDisabledSegmentLevel.Controls.Add(this.panelDisabledSegmentSettings);
            this.panelDisabledSegmentLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisabledSegmentLevel.Location = new System.Drawing.Point(0, 0);
            this.panelDisabledSegmentLevel.Name = "panelDisabledSegmentLevel";
            // This page takes its root from the navigation tree, and every leaf on it takes
            // panelDisabledSegmentLevel as its root. A control moved here from the segment page
            // must switch its RootPathProvider away from panelSegmentLevel.
            this.panelDisabledSegmentLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelDisabledSegmentLevel.Size = new System.Drawing.Size(921, 581);
            this.panelDisabledSegmentLevel.TabIndex = 4;
            // Both level panels in this method start hidden and dock to fill the same parent area
            // at 921 by 581, so whichever one is made visible covers that whole area.
            this.panelDisabledSegmentLevel.Visible = false;
            // 
            // panelDisabledSegmentSettings
            // 
            this.panelDisabledSegmentSettings.AutoSize = true;
            // Sections are added Diagnostics, Configuration, General, so General docks at the top.
            // Height 196 is the sum of the stack: General from 8 to 69, Configuration from 69 to
            // 143, Diagnostics from 143 to 188, plus 8 pixels of bottom padding.
            this.panelDisabledSegmentSettings.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsDiagnostics);
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsConfiguration);
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsGeneral);
            this.panelDisabledSegmentSettings.Location = new System.Drawing.Point(0, 0);
            this.panelDisabledSegmentSettings.Name = "panelDisabledSegmentSettings";
            // This 8-pixel padding is why every section starts at X 8 and is 584 wide inside the
            // 600-wide panel: 600 minus 8 minus 8.
            this.panelDisabledSegmentSettings.Padding = new System.Windows.Forms.Padding(8);
            this.panelDisabledSegmentSettings.Size = new System.Drawing.Size(600, 196);
            this.panelDisabledSegmentSettings.TabIndex = 0;
            // 
            // sectionDisabledSegmentSettingsDiagnostics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsDiagnostics, true);
            // A section holding a single message area. Its bottom inner padding is 24, more than
            // the 16 used by the other sections on this page.
            this.sectionDisabledSegmentSettingsDiagnostics.AutoSize = true;
            this.sectionDisabledSegmentSettingsDiagnostics.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.sectionDisabledSegmentSettingsDiagnostics.Controls.Add(this.messageareaDisabledSegmentDiagnostics);
            this.sectionDisabledSegmentSettingsDiagnostics.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.Text = "Segment Diagnostics";
            this.sectionDisabledSegmentSettingsDiagnostics.Location = new System.Drawing.Point(8, 143);
            this.sectionDisabledSegmentSettingsDiagnostics.Name = "sectionDisabledSegmentSettingsDiagnostics";
            this.sectionDisabledSegmentSettingsDiagnostics.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.sectionDisabledSegmentSettingsDiagnostics.Size = new System.Drawing.Size(584, 45);
            this.sectionDisabledSegmentSettingsDiagnostics.TabIndex = 2;
            // 
            // messageareaDisabledSegmentDiagnostics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaDisabledSegmentDiagnostics, true);
            // No DataPath is assigned here, only DataPathValid and a RootPathProvider. Its
            // starting height is 0, and with AutoSize on, its real height depends on its content.
            this.messageareaDisabledSegmentDiagnostics.AutoSize = true;
            this.messageareaDisabledSegmentDiagnostics.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.messageareaDisabledSegmentDiagnostics.DataPathValid = true;
            this.messageareaDisabledSegmentDiagnostics.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaDisabledSegmentDiagnostics.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaDisabledSegmentDiagnostics, true);
            this.messageareaDisabledSegmentDiagnostics.Name = "messageareaDisabledSegmentDiagnostics";
            this.messageareaDisabledSegmentDiagnostics.RootPathProvider = this.panelDisabledSegmentLevel;
            this.messageareaDisabledSegmentDiagnostics.Size = new System.Drawing.Size(552, 0);
            this.messageareaDisabledSegmentDiagnostics.TabIndex = 1;
            // 
            // sectionDisabledSegmentSettingsConfiguration
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsConfiguration, true);
            // Like the message area, this section sets DataPathValid without a DataPath of its
            // own. Height 74 is the radio group's bottom, 21 plus 37 equals 58, plus 16 of bottom
            // inner padding.
            this.sectionDisabledSegmentSettingsConfiguration.AutoSize = true;
            this.sectionDisabledSegmentSettingsConfiguration.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.sectionDisabledSegmentSettingsConfiguration.Controls.Add(this.radiogroupDisabledSegmentDiagnosticsEnabled);
            this.sectionDisabledSegmentSettingsConfiguration.DataPathValid = true;
            this.sectionDisabledSegmentSettingsConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsConfiguration.HeaderCaption.Text = "Segment Configuration";
            this.sectionDisabledSegmentSettingsConfiguration.Location = new System.Drawing.Point(8, 69);
            this.sectionDisabledSegmentSettingsConfiguration.Name = "sectionDisabledSegmentSettingsConfiguration";
            this.sectionDisabledSegmentSettingsConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDisabledSegmentSettingsConfiguration.Size = new System.Drawing.Size(584, 74);
            this.sectionDisabledSegmentSettingsConfiguration.TabIndex = 1;
            // 
            // radiogroupDisabledSegmentDiagnosticsEnabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.radiogroupDisabledSegmentDiagnosticsEnabled, true);
            // Radio group bound to General.C_H1_ENABLE on the disabled-segment page. Its
            // GroupOptions height of 29 plus the 8-pixel bottom padding gives the 37-pixel row
            // height set below.
            this.radiogroupDisabledSegmentDiagnosticsEnabled.AutoSize = true;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.C_H1_ENABLE");
            this.radiogroupDisabledSegmentDiagnosticsEnabled.DataPathValid = true;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.GroupOptions.Size = new System.Drawing.Size(370, 29);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.LineAlignment = (PrireLin.Components.GUI.NativeControls.VerticalAlignment)0;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.radiogroupDisabledSegmentDiagnosticsEnabled, true);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Name = "radiogroupDisabledSegmentDiagnosticsEnabled";
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.RootPathProvider = this.panelDisabledSegmentLevel;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Size = new System.Drawing.Size(552, 37);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.TabIndex = 1;
            // 
            // sectionDisabledSegmentSettingsGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsGeneral, true);
            // This section shows only the segment tag. Height 61 is the label's bottom, 21 plus 24
            // equals 45, plus 16 of bottom inner padding.
            this.sectionDisabledSegmentSettingsGeneral.AutoSize = true;
            this.sectionDisabledSegmentSettingsGeneral.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.sectionDisabledSegmentSettingsGeneral.Controls.Add(this.labelDisabledSegmentTag);
            this.sectionDisabledSegmentSettingsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsGeneral.HeaderCaption.Text = "General";
            this.sectionDisabledSegmentSettingsGeneral.Location = new System.Drawing.Point(8, 8);
            this.sectionDisabledSegmentSettingsGeneral.Name = "sectionDisabledSegmentSettingsGeneral";
            this.sectionDisabledSegmentSettingsGeneral.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDisabledSegmentSettingsGeneral.Size = new System.Drawing.Size(584, 61);
            this.sectionDisabledSegmentSettingsGeneral.TabIndex = 0;
            // 
            // labelDisabledSegmentTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelDisabledSegmentTag, true);
            // Read-only label bound to General.Tag under panelDisabledSegmentLevel. Its 370-pixel
            // LabelOptions width is the same width used by the measured-value labels on the node
            // page.
            this.labelDisabledSegmentTag.AutoSize = true;
            this.labelDisabledSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.labelDisabledSegmentTag.DataPathValid = true;
            this.labelDisabledSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDisabledSegmentTag.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.labelDisabledSegmentTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelDisabledSegmentTag, true);
            this.labelDisabledSegmentTag.Name = "labelDisabledSegmentTag";
            this.labelDisabledSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelDisabledSegmentTag.RootPathProvider = this.panelDisabledSegmentLevel;
            this.labelDisabledSegmentTag.Size = new System.Drawing.Size(552, 24);
            this.labelDisabledSegmentTag.TabIndex = 1;
            // 
            // panelConfiguredNodeLevel
            // 
            this.panelConfiguredNodeLevel.AutoScroll = true;
            // The configured-node page is built the same way as the disabled-segment page. Its
            // inner settings panel is 696 pixels tall against a 581-pixel page, so at these sizes
            // the page shows a scroll bar.
            this.panelConfiguredNodeLevel.Controls.Add(this.panelConfiguredNodeSettings);
            this.panelConfiguredNodeLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfiguredNodeLevel.Location = new System.Drawing.Point(0, 0);
            this.panelConfiguredNodeLevel.Name = "panelConfiguredNodeLevel";
            // Leaves on this page root at panelConfiguredNodeLevel, which in turn roots at the
            // navigation tree.
            this.panelConfiguredNodeLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelConfiguredNodeLevel.Size = new System.Drawing.Size(921, 581);
            this.panelConfiguredNodeLevel.TabIndex = 2;
            this.panelConfiguredNodeLevel.Visible = false;
            // 
            // panelConfiguredNodeSettings
            // 
            this.panelConfiguredNodeSettings.AutoSize = true;
            // Sections are added Settings, Measurements, DeviceInfo, General, so General ends up
            // on top and Settings at the bottom. The last two offsets confirm the total:
            // Measurements runs from 322 to 531, Settings from 531 to 688, and 8 of bottom padding
            // gives 696.
            this.panelConfiguredNodeSettings.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsSettings);
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsMeasurements);
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsDeviceInfo);
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsGeneral);
            this.panelConfiguredNodeSettings.Location = new System.Drawing.Point(0, 0);
            this.panelConfiguredNodeSettings.Name = "panelConfiguredNodeSettings";
            this.panelConfiguredNodeSettings.Padding = new System.Windows.Forms.Padding(8);
            this.panelConfiguredNodeSettings.Size = new System.Drawing.Size(600, 696);
            this.panelConfiguredNodeSettings.TabIndex = 0;
            // 
            // sectionConfNodesSettingsSettings
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsSettings, true);
            // By Location, the stack runs top to bottom: enumPicturebox1 at 21, coupler warning
            // editor at 45, coupler alarm editor at 69, signal-level grid at 93, reset panel at
            // 118. This is the reverse of the Add order below.
            this.sectionConfNodesSettingsSettings.AutoSize = true;
            this.sectionConfNodesSettingsSettings.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.sectionConfNodesSettingsSettings.Controls.Add(this.panelConfNodesResetMeasuredData);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.gridConfNodesSettingsSignalLevel);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.alarmeditorCouplerAlarm);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.alarmeditorCouplerWarning);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.enumPicturebox1);
            this.sectionConfNodesSettingsSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfNodesSettingsSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfNodesSettingsSettings.HeaderCaption.Text = "Settings";
            // Height 157 is the reset panel's bottom, 118 plus 23 equals 141, plus 16 of bottom
            // inner padding; Location 531 is where the Measurements section ends.
            this.sectionConfNodesSettingsSettings.Location = new System.Drawing.Point(8, 531);
            this.sectionConfNodesSettingsSettings.Name = "sectionConfNodesSettingsSettings";
            this.sectionConfNodesSettingsSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionConfNodesSettingsSettings.Size = new System.Drawing.Size(584, 157);
            this.sectionConfNodesSettingsSettings.TabIndex = 3;
            // 
            // panelConfNodesResetMeasuredData
            // 
            this.panelConfNodesResetMeasuredData.AutoSize = true;
            // A full-width docked wrapper, so the undocked button inside can keep its fixed
            // position at the right of the row. Its height of 23 equals the button height, because
            // that button has no padding.
            this.panelConfNodesResetMeasuredData.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.panelConfNodesResetMeasuredData.Controls.Add(this.commandConfNodesResetMeasuredData);
            this.panelConfNodesResetMeasuredData.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfNodesResetMeasuredData.Location = new System.Drawing.Point(16, 118);
            this.panelConfNodesResetMeasuredData.Name = "panelConfNodesResetMeasuredData";
            this.panelConfNodesResetMeasuredData.Size = new System.Drawing.Size(552, 23);
            this.panelConfNodesResetMeasuredData.TabIndex = 2;
            // 
            // commandConfNodesResetMeasuredData
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandConfNodesResetMeasuredData, true);
            // Command bound to MeasuredData.ResetAllAlarmsAndWarnings. Its label part is hidden
            // with no colon, leaving only the 120 by 23 button.
            this.commandConfNodesResetMeasuredData.AutoSize = true;
            this.commandConfNodesResetMeasuredData.ButtonOptions.Size = new System.Drawing.Size(120, 23);
            this.commandConfNodesResetMeasuredData.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.ResetAllAlarmsAndWarnings");
            this.commandConfNodesResetMeasuredData.DataPathValid = true;
            this.commandConfNodesResetMeasuredData.LabelSettings.ShowColon = false;
            this.commandConfNodesResetMeasuredData.LabelSettings.Visible = false;
            // X 432 plus the 120-pixel width equals 552, so the button sits flush with the right
            // edge of the row.
            this.commandConfNodesResetMeasuredData.Location = new System.Drawing.Point(432, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandConfNodesResetMeasuredData, true);
            this.commandConfNodesResetMeasuredData.Name = "commandConfNodesResetMeasuredData";
            // The same ParameterStateVisibility value 2 is used on the other reset command and on
            // the no-measurements label.
            this.commandConfNodesResetMeasuredData.ParameterStateVisibility = (PrireLin.Frameworks.GUIBase.ControlVisibility)2;
            this.commandConfNodesResetMeasuredData.RootPathProvider = this.panelConfiguredNodeLevel;
            this.commandConfNodesResetMeasuredData.Size = new System.Drawing.Size(120, 23);
            this.commandConfNodesResetMeasuredData.TabIndex = 0;
            // 
            // gridConfNodesSettingsSignalLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridConfNodesSettingsSignalLevel, true);
            // This grid binds to the whole MeasuredData node. The coupler editors bind to leaves
            // under MeasuredData.COUPLER.AlarmConfig, and the reset command binds to a child of
            // MeasuredData; all of them name panelConfiguredNodeLevel as root.
            this.gridConfNodesSettingsSignalLevel.AutoSize = true;
            this.gridConfNodesSettingsSignalLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData");
            this.gridConfNodesSettingsSignalLevel.DataPathValid = true;
            this.gridConfNodesSettingsSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridConfNodesSettingsSignalLevel.Location = new System.Drawing.Point(16, 93);
            this.guiManager.SetManagedByGuiFramework(this.gridConfNodesSettingsSignalLevel, true);
            // The grid ends at 93 plus 17 equals 110, and this 8-pixel bottom margin matches the
            // gap up to the reset panel at 118.
            this.gridConfNodesSettingsSignalLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gridConfNodesSettingsSignalLevel.Name = "gridConfNodesSettingsSignalLevel";
            this.gridConfNodesSettingsSignalLevel.RootPathProvider = this.panelConfiguredNodeLevel;
            this.gridConfNodesSettingsSignalLevel.Size = new System.Drawing.Size(552, 17);
            this.gridConfNodesSettingsSignalLevel.TabIndex = 1;
            // 
            // alarmeditorCouplerAlarm
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmeditorCouplerAlarm, true);
            // Editor bound to the coupler's ALARM_ON_OFF setting. It and the warning editor below
            // set the same properties and differ only in path, Location and TabIndex.
            this.alarmeditorCouplerAlarm.AutoSize = true;
            this.alarmeditorCouplerAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF");
            this.alarmeditorCouplerAlarm.DataPathValid = true;
            this.alarmeditorCouplerAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmeditorCouplerAlarm.Location = new System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.alarmeditorCouplerAlarm, true);
            this.alarmeditorCouplerAlarm.Name = "alarmeditorCouplerAlarm";
            this.alarmeditorCouplerAlarm.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmeditorCouplerAlarm.RootPathProvider = this.panelConfiguredNodeLevel;
            this.alarmeditorCouplerAlarm.Size = new System.Drawing.Size(552, 24);
            this.alarmeditorCouplerAlarm.TabIndex = 11;
            // 
            // alarmeditorCouplerWarning
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmeditorCouplerWarning, true);
            // Warning counterpart bound to WARNING_ON_OFF, placed at Y 45 with TabIndex 12; 45
            // plus 24 equals 69, where the alarm editor starts.
            this.alarmeditorCouplerWarning.AutoSize = true;
            this.alarmeditorCouplerWarning.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF");
            this.alarmeditorCouplerWarning.DataPathValid = true;
            this.alarmeditorCouplerWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmeditorCouplerWarning.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.alarmeditorCouplerWarning, true);
            this.alarmeditorCouplerWarning.Name = "alarmeditorCouplerWarning";
            this.alarmeditorCouplerWarning.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmeditorCouplerWarning.RootPathProvider = this.panelConfiguredNodeLevel;
            this.alarmeditorCouplerWarning.Size = new System.Drawing.Size(552, 24);
            this.alarmeditorCouplerWarning.TabIndex = 12;
            // 
            // enumPicturebox1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumPicturebox1, true);
            // Bound to General.CouplerAlarmsDetectionState. It is docked at the top of the
            // Settings section because it was the last child added there.
            this.enumPicturebox1.AutoSize = true;
            this.enumPicturebox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.CouplerAlarmsDetectionState");
            this.enumPicturebox1.DataPathValid = true;
            this.enumPicturebox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumPicturebox1.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.enumPicturebox1, true);
            this.enumPicturebox1.Name = "enumPicturebox1";
            this.enumPicturebox1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.enumPicturebox1.RootPathProvider = this.panelConfiguredNodeLevel;
            this.enumPicturebox1.Size = new System.Drawing.Size(552, 24);
            this.enumPicturebox1.TabIndex = 10;
            // 
            // sectionConfNodesSettingsMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsMeasurements, true);
            // By Location, the stack runs top to bottom: no-measurements label at 21, live-list
            // appearances at 42, reset panel at 66, polarity at 97, noise at 129, jitter at 153.
            // Jitter ends at 177, and the 32-pixel bottom inner padding, twice the 16 used by most
            // sections here, gives height 209.
            this.sectionConfNodesSettingsMeasurements.AutoHide = true;
            this.sectionConfNodesSettingsMeasurements.AutoSize = true;
            this.sectionConfNodesSettingsMeasurements.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.labelConfNodesSettingsJitterLevel);
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.labelConfNodesSettingsNoiseLevel);
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.labelConfNodesSettingsPolarity);
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.panelConfNodesResetLLAppearances);
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.labelConfNodesSettingsLLAppearances);
            this.sectionConfNodesSettingsMeasurements.Controls.Add(this.labelConfNodesSettingsNoMeasurements);
            this.sectionConfNodesSettingsMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionConfNodesSettingsMeasurements.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionConfNodesSettingsMeasurements.HeaderCaption.Text = "Measurements";
            this.sectionConfNodesSettingsMeasurements.Location = new System.Drawing.Point(8, 322);
            this.sectionConfNodesSettingsMeasurements.Name = "sectionConfNodesSettingsMeasurements";
            this.sectionConfNodesSettingsMeasurements.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionConfNodesSettingsMeasurements.Size = new System.Drawing.Size(584, 209);
            this.sectionConfNodesSettingsMeasurements.TabIndex = 2;
            // 
            // labelConfNodesSettingsJitterLevel
            // 
            this.labelConfNodesSettingsJitterLevel.AddUnitToValue = true;
            // The jitter and noise labels are identical apart from path, Location, Name and
            // TabIndex. Each reads the Actual child of its measured entry, uses DataType value 1
            // and appends the unit to the value.
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsJitterLevel, true);
            this.labelConfNodesSettingsJitterLevel.AutoSize = true;
            this.labelConfNodesSettingsJitterLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.JITTER_LEVEL.Actual");
            this.labelConfNodesSettingsJitterLevel.DataPathValid = true;
            this.labelConfNodesSettingsJitterLevel.DataType = (PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType)1;
            this.labelConfNodesSettingsJitterLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsJitterLevel.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsJitterLevel.LabelOptions.TextAlign = (PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment)1;
            this.labelConfNodesSettingsJitterLevel.Location = new System.Drawing.Point(16, 153);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsJitterLevel, true);
            this.labelConfNodesSettingsJitterLevel.Name = "labelConfNodesSettingsJitterLevel";
            this.labelConfNodesSettingsJitterLevel.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsJitterLevel.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsJitterLevel.Size = new System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsJitterLevel.TabIndex = 6;
            // 
            // labelConfNodesSettingsNoiseLevel
            // 
            this.labelConfNodesSettingsNoiseLevel.AddUnitToValue = true;
            // Noise row at Y 129, directly above jitter: 129 plus 24 equals 153, where the jitter
            // row starts.
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsNoiseLevel, true);
            this.labelConfNodesSettingsNoiseLevel.AutoSize = true;
            this.labelConfNodesSettingsNoiseLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.NOISE_LEVEL.Actual");
            this.labelConfNodesSettingsNoiseLevel.DataPathValid = true;
            this.labelConfNodesSettingsNoiseLevel.DataType = (PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType)1;
            this.labelConfNodesSettingsNoiseLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsNoiseLevel.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsNoiseLevel.LabelOptions.TextAlign = (PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment)1;
            this.labelConfNodesSettingsNoiseLevel.Location = new System.Drawing.Point(16, 129);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsNoiseLevel, true);
            this.labelConfNodesSettingsNoiseLevel.Name = "labelConfNodesSettingsNoiseLevel";
            this.labelConfNodesSettingsNoiseLevel.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsNoiseLevel.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsNoiseLevel.Size = new System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsNoiseLevel.TabIndex = 5;
            // 
            // labelConfNodesSettingsPolarity
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsPolarity, true);
            // Polarity label with DataType value 5. Unlike its neighbours it has 8 pixels of top
            // padding as well as bottom padding, which makes its row 32 tall instead of 24 and
            // spaces it from the reset button above.
            this.labelConfNodesSettingsPolarity.AutoSize = true;
            this.labelConfNodesSettingsPolarity.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.POLARITY");
            this.labelConfNodesSettingsPolarity.DataPathValid = true;
            this.labelConfNodesSettingsPolarity.DataType = (PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType)5;
            this.labelConfNodesSettingsPolarity.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsPolarity.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsPolarity.LabelOptions.TextAlign = (PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment)1;
            this.labelConfNodesSettingsPolarity.Location = new System.Drawing.Point(16, 97);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsPolarity, true);
            this.labelConfNodesSettingsPolarity.Name = "labelConfNodesSettingsPolarity";
            this.labelConfNodesSettingsPolarity.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 8, 0, 8);
            this.labelConfNodesSettingsPolarity.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsPolarity.Size = new System.Drawing.Size(552, 32);
            this.labelConfNodesSettingsPolarity.TabIndex = 4;
            // 
            // panelConfNodesResetLLAppearances
            // 
            this.panelConfNodesResetLLAppearances.AutoSize = true;
            // Wrapper for the counter-reset button. Its height of 31 equals the button's 23-pixel
            // ButtonOptions height plus the button's 8-pixel bottom padding.
            this.panelConfNodesResetLLAppearances.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            this.panelConfNodesResetLLAppearances.Controls.Add(this.commandConfNodesResetLLAppearances);
            this.panelConfNodesResetLLAppearances.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConfNodesResetLLAppearances.Location = new System.Drawing.Point(16, 66);
            this.panelConfNodesResetLLAppearances.Name = "panelConfNodesResetLLAppearances";
            this.panelConfNodesResetLLAppearances.Size = new System.Drawing.Size(552, 31);
            this.panelConfNodesResetLLAppearances.TabIndex = 3;
            // 
            // commandConfNodesResetLLAppearances
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.commandConfNodesResetLLAppearances, true);
            // Bound to ResetNodeCounters, a top-level path rather than one under MeasuredData or
            // General. Like the other reset button, it sits at X 432 so its 120-pixel width ends
            // at 552.
            this.commandConfNodesResetLLAppearances.AutoSize = true;
            this.commandConfNodesResetLLAppearances.ButtonOptions.Size = new System.Drawing.Size(120, 23);
            this.commandConfNodesResetLLAppearances.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResetNodeCounters");
            this.commandConfNodesResetLLAppearances.DataPathValid = true;
            this.commandConfNodesResetLLAppearances.LabelSettings.ShowColon = false;
            this.commandConfNodesResetLLAppearances.LabelSettings.Visible = false;
            this.commandConfNodesResetLLAppearances.Location = new System.Drawing.Point(432, 0);
            this.guiManager.SetManagedByGuiFramework(this.commandConfNodesResetLLAppearances, true);
            this.commandConfNodesResetLLAppearances.Name = "commandConfNodesResetLLAppearances";
            this.commandConfNodesResetLLAppearances.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.commandConfNodesResetLLAppearances.ParameterStateVisibility = (PrireLin.Frameworks.GUIBase.ControlVisibility)2;
            this.commandConfNodesResetLLAppearances.RootPathProvider = this.panelConfiguredNodeLevel;
            this.commandConfNodesResetLLAppearances.Size = new System.Drawing.Size(120, 31);
            this.commandConfNodesResetLLAppearances.TabIndex = 0;
            // 
            // labelConfNodesSettingsLLAppearances
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsLLAppearances, true);
            // Shows General.LIVE_LIST_APPEARANCES and is the only label in this method that sets
            // DataType to 0. It sits at 42 because the no-measurements row above spans 21 to 42.
            this.labelConfNodesSettingsLLAppearances.AutoSize = true;
            this.labelConfNodesSettingsLLAppearances.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.LIVE_LIST_APPEARANCES");
            this.labelConfNodesSettingsLLAppearances.DataPathValid = true;
            this.labelConfNodesSettingsLLAppearances.DataType = (PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType)0;
            this.labelConfNodesSettingsLLAppearances.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsLLAppearances.LabelOptions.Size = new System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsLLAppearances.LabelOptions.TextAlign = (PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment)1;
            this.labelConfNodesSettingsLLAppearances.Location = new System.Drawing.Point(16, 42);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsLLAppearances, true);
            this.labelConfNodesSettingsLLAppearances.Name = "labelConfNodesSettingsLLAppearances";
            this.labelConfNodesSettingsLLAppearances.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsLLAppearances.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsLLAppearances.Size = new System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsLLAppearances.TabIndex = 2;
            // 
            // labelConfNodesSettingsNoMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsNoMeasurements, true);
            // Topmost Measurements row, bound to DeviceHasNotBeenMeasured. Its label part is
            // hidden and MultiLine is on, and its LabelOptions span the full 552 pixels instead of
            // the 370 used by the value labels, so its text can wrap across the whole row.
            this.labelConfNodesSettingsNoMeasurements.AutoSize = true;
            this.labelConfNodesSettingsNoMeasurements.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceHasNotBeenMeasured");
            this.labelConfNodesSettingsNoMeasurements.DataPathValid = true;
            this.labelConfNodesSettingsNoMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsNoMeasurements.LabelOptions.MultiLine = true;
            this.labelConfNodesSettingsNoMeasurements.LabelOptions.Size = new System.Drawing.Size(552, 13);
            this.labelConfNodesSettingsNoMeasurements.LabelSettings.Visible = false;
            this.labelConfNodesSettingsNoMeasurements.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsNoMeasurements, true);
            this.labelConfNodesSettingsNoMeasurements.Name = "labelConfNodesSettingsNoMeasurements";
            this.labelConfNodesSettingsNoMeasurements.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsNoMeasurements.ParameterStateVisibility = (PrireLin.Frameworks.GUIBase.ControlVisibility)2;
            this.labelConfNodesSettingsNoMeasurements.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsNoMeasurements.Size = new System.Drawing.Size(552, 21);
            this.labelConfNodesSettingsNoMeasurements.TabIndex = 1;
            // 
            // sectionConfNodesSettingsDeviceInfo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsDeviceInfo, true);
            // Like the Measurements section and the field-device section, this section sets
            // AutoHide. Its children are added in the order device ID, FF device revision, FF
            // device function, FF device type.
            this.sectionConfNodesSettingsDeviceInfo.AutoHide = true;
            this.sectionConfNodesSettingsDeviceInfo.AutoSize = true;
            this.sectionConfNodesSettingsDeviceInfo.AutoSizeDirection = (PrireLin.Components.GUI.NativeControls.AutoSizeDirection)1;
            // In the other Dock Top stacks in this method, the last child added ends up highest,
            // so reordering these Add calls changes the displayed order of the device-info rows.
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.textboxConfNodesSettingsDeviceId);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.textboxConfNodesSettingsFFDeviceRevision);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.labelConfNodesSettingsFFDeviceFunction);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.labelConfNodesSettingsFFDeviceType);
        }
    }
}
