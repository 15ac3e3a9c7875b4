namespace Briririx.Adm.Gui.Offline {
    public partial class OfflineGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm {
        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.@Container();
            this.actionArea = new global::PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationArea = new global::Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOffline();
            this.taskpaneNavigationArea = new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoAdmNavigation = new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.treeviewDeviceNavigation = new global::Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationTreeviewOffline();
            this.expandoRelatedTasks = new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskitemSnapshotExplorer = new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.splitterNavigationAreaResize = new global::PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.panelApplicationArea = new global::PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelConfiguredNodeLevel = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelConfiguredNodeSettings = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionConfNodesSettingsSettings = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridConfNodesSettingsSignalLevel = new global::PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.alarmeditorCouplerAlarm = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.alarmeditorCouplerWarning = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.sectionConfNodesSettingsDeviceInfo = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.textboxConfNodesSettingsDeviceId = new global::PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.textboxConfNodesSettingsFFDeviceRevision = new global::PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.labelConfNodesSettingsFFDeviceFunction = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsFFDeviceType = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsFFDeviceManufacturer = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionConfNodesSettingsGeneral = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.textboxConfNodesSettingsTag = new global::PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.textboxConfNodesSettingsAddress = new global::PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.panelSegmentLevel = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.tabcontrolSegmentLevel = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageSegmentConfiguration = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentConfiguration = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentConfigurationPhysicalLayer = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridSegmentConfMeasurements = new global::Briririx.Adm.Controls.Parameterization.Offline.SegmentConfMeasurements();
            this.sectionSegmentConfigurationPowerSupplies = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.alarmSegmentTrunkAlarm = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleMismatch = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleBFailure = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleAFailure = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.containerSegmentConfModuleBProperties = new global::PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSegmentConfModuleBTypeMismatch = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSegmentConfExpectedModuleBType = new global::PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.containerSegmentConfModuleAProperties = new global::PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSegmentConfModuleATypeMismatch = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSegmentConfExpectedModuleAType = new global::PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.sectionSegmentConfigurationGeneral = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.radiogroupSegmentConfDiagnosticsEnabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.textboxSegmentConfTag = new global::PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.tabpageSegmentTopologySettings = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentTopologySettings = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.expertTopology = new global::Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
            this.tabpageSegmentFieldDevices = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentFieldDevices = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentFieldDevicesConfigured = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.configuredNodesEditor = new global::Briririx.Adm.Controls.NodeEditors.ConfiguredNodesEditor();
            this.sectionSegmentFieldDevicesGeneral = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxFieldDevicesMeasureConfiguredOnly = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.alarmFieldDevicesConfiguredInactiveDevice = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmFieldDevicesUnconfiguredActiveDevice = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.panelSystemLevel = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.tabcontrolSystemLevel = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageSystemConfiguration = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemConfiguration = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemConfPowerSupplies = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridSystemConfMotherboardVoltages = new global::PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.sectionSystemConfMotherboard = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.containerSystemConfMotherboardType = new global::PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSystemConfMotherboardType = new global::Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSystemConfExpectedMotherboardType = new global::PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.sectionSystemConfGeneral = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.comboboxSystemConfHistoryPeriod = new global::PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.comboboxSystemConfFieldbusType = new global::PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.textboxSystemConfTag = new global::PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.tabpageSystemSegmentConfiguration = new global::PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemSegmentConfiguration = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemSegmentConfSegment4 = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg4Enabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg4Tag = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment3 = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg3Enabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg3Tag = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment2 = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg2Enabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg2Tag = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment1 = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg1Enabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg1Tag = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelDisabledSegmentLevel = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelDisabledSegmentSettings = new global::PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionDisabledSegmentSettingsDiagnostics = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaDisabledSegmentDiagnostics = new global::PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            this.sectionDisabledSegmentSettingsConfiguration = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.radiogroupDisabledSegmentDiagnosticsEnabled = new global::PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.sectionDisabledSegmentSettingsGeneral = new global::PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelDisabledSegmentTag = new global::PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.dtmFunctionController = new global::PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
            this.taskpaneNavigationArea.SuspendLayout();
            this.expandoAdmNavigation.SuspendLayout();
            this.expandoRelatedTasks.SuspendLayout();
            this.panelApplicationArea.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelConfiguredNodeLevel)).BeginInit();
            this.panelConfiguredNodeLevel.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelConfiguredNodeSettings)).BeginInit();
            this.panelConfiguredNodeSettings.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsSettings)).BeginInit();
            this.sectionConfNodesSettingsSettings.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridConfNodesSettingsSignalLevel)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmeditorCouplerAlarm)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmeditorCouplerWarning)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsDeviceInfo)).BeginInit();
            this.sectionConfNodesSettingsDeviceInfo.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsDeviceId)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsFFDeviceRevision)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceFunction)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceManufacturer)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsGeneral)).BeginInit();
            this.sectionConfNodesSettingsGeneral.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsTag)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsAddress)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentLevel)).BeginInit();
            this.panelSegmentLevel.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.tabcontrolSegmentLevel)).BeginInit();
            this.tabcontrolSegmentLevel.SuspendLayout();
            this.tabpageSegmentConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentConfiguration)).BeginInit();
            this.panelSegmentConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationPhysicalLayer)).BeginInit();
            this.sectionSegmentConfigurationPhysicalLayer.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridSegmentConfMeasurements)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationPowerSupplies)).BeginInit();
            this.sectionSegmentConfigurationPowerSupplies.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentTrunkAlarm)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleMismatch)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleBFailure)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleAFailure)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSegmentConfModuleBProperties)).BeginInit();
            this.containerSegmentConfModuleBProperties.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleBTypeMismatch)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSegmentConfExpectedModuleBType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSegmentConfModuleAProperties)).BeginInit();
            this.containerSegmentConfModuleAProperties.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleATypeMismatch)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSegmentConfExpectedModuleAType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationGeneral)).BeginInit();
            this.sectionSegmentConfigurationGeneral.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.radiogroupSegmentConfDiagnosticsEnabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxSegmentConfTag)).BeginInit();
            this.tabpageSegmentTopologySettings.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentTopologySettings)).BeginInit();
            this.panelSegmentTopologySettings.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.expertTopology)).BeginInit();
            this.tabpageSegmentFieldDevices.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentFieldDevices)).BeginInit();
            this.panelSegmentFieldDevices.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentFieldDevicesConfigured)).BeginInit();
            this.sectionSegmentFieldDevicesConfigured.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.configuredNodesEditor)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentFieldDevicesGeneral)).BeginInit();
            this.sectionSegmentFieldDevicesGeneral.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxFieldDevicesMeasureConfiguredOnly)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmFieldDevicesConfiguredInactiveDevice)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmFieldDevicesUnconfiguredActiveDevice)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemLevel)).BeginInit();
            this.panelSystemLevel.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.tabcontrolSystemLevel)).BeginInit();
            this.tabcontrolSystemLevel.SuspendLayout();
            this.tabpageSystemConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemConfiguration)).BeginInit();
            this.panelSystemConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfPowerSupplies)).BeginInit();
            this.sectionSystemConfPowerSupplies.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridSystemConfMotherboardVoltages)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfMotherboard)).BeginInit();
            this.sectionSystemConfMotherboard.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSystemConfMotherboardType)).BeginInit();
            this.containerSystemConfMotherboardType.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSystemConfMotherboardType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfExpectedMotherboardType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfGeneral)).BeginInit();
            this.sectionSystemConfGeneral.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfFieldbusType)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxSystemConfTag)).BeginInit();
            this.tabpageSystemSegmentConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemSegmentConfiguration)).BeginInit();
            this.panelSystemSegmentConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).BeginInit();
            this.sectionSystemSegmentConfSegment4.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg4Enabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).BeginInit();
            this.sectionSystemSegmentConfSegment3.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg3Enabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).BeginInit();
            this.sectionSystemSegmentConfSegment2.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg2Enabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).BeginInit();
            this.sectionSystemSegmentConfSegment1.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg1Enabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelDisabledSegmentLevel)).BeginInit();
            this.panelDisabledSegmentLevel.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelDisabledSegmentSettings)).BeginInit();
            this.panelDisabledSegmentSettings.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsDiagnostics)).BeginInit();
            this.sectionDisabledSegmentSettingsDiagnostics.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsConfiguration)).BeginInit();
            this.sectionDisabledSegmentSettingsConfiguration.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.radiogroupDisabledSegmentDiagnosticsEnabled)).BeginInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsGeneral)).BeginInit();
            this.sectionDisabledSegmentSettingsGeneral.SuspendLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelDisabledSegmentTag)).BeginInit();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new global::System.Drawing.Size(1176, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new global::System.Drawing.Size(1176, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new global::System.Drawing.Size(1087, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.panelApplicationArea);
            this.panelContent.Controls.Add(this.splitterNavigationAreaResize);
            this.panelContent.Controls.Add(this.taskpaneNavigationArea);
            this.panelContent.Location = new global::System.Drawing.Point(0, 93);
            this.panelContent.Size = new global::System.Drawing.Size(1176, 583);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new global::System.Drawing.Point(0, 676);
            this.panelActionArea.Size = new global::System.Drawing.Size(1176, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = global::PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.OkCancelApply;
            this.actionArea.ButtonSize = new global::System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = global::PrireLin.Frameworks.GUIBase.SessionAction.Cancel;
            this.actionArea.DefaultButton = global::PrireLin.Frameworks.GUIBase.SessionAction.Ok;
            this.actionArea.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new global::System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new global::System.Drawing.Size(1176, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
            this.identificationArea.BackColor = global::System.Drawing.Color.White;
            this.identificationArea.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.identificationArea.Location = new global::System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
            this.identificationArea.Name = "identificationArea";
            this.identificationArea.Size = new global::System.Drawing.Size(1176, 58);
            this.identificationArea.TabIndex = 0;
            // 
            // taskpaneNavigationArea
            // 
            this.taskpaneNavigationArea.AutoScroll = true;
            this.taskpaneNavigationArea.AutoScrollMargin = new global::System.Drawing.Size(12, 12);
            this.taskpaneNavigationArea.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.taskpaneNavigationArea.Expandos.AddRange(new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
                        this.expandoAdmNavigation,
                        this.expandoRelatedTasks});
            this.taskpaneNavigationArea.Location = new global::System.Drawing.Point(0, 0);
            this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
            this.taskpaneNavigationArea.Size = new global::System.Drawing.Size(248, 581);
            this.taskpaneNavigationArea.TabIndex = 0;
            // 
            // expandoAdmNavigation
            // 
            this.expandoAdmNavigation.CanCollapse = false;
            this.expandoAdmNavigation.CustomSettings.SpecialPadding = new global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(3, 3, 3, 3);
            this.expandoAdmNavigation.Items.AddRange(new global::System.Windows.Forms.Control[] {
                        this.treeviewDeviceNavigation});
            this.expandoAdmNavigation.Location = new global::System.Drawing.Point(12, 12);
            this.expandoAdmNavigation.Name = "expandoAdmNavigation";
            this.expandoAdmNavigation.Size = new global::System.Drawing.Size(224, 488);
            this.expandoAdmNavigation.SizeMode = global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Fill;
            this.expandoAdmNavigation.SpecialGroup = true;
            this.expandoAdmNavigation.TabIndex = 0;
            this.expandoAdmNavigation.Text = "Device Navigation";
            // 
            // treeviewDeviceNavigation
            // 
            this.treeviewDeviceNavigation.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.treeviewDeviceNavigation.Location = new global::System.Drawing.Point(4, 26);
            this.guiManager.SetManagedByGuiFramework(this.treeviewDeviceNavigation, true);
            this.treeviewDeviceNavigation.Name = "treeviewDeviceNavigation";
            this.treeviewDeviceNavigation.Size = new global::System.Drawing.Size(216, 458);
            this.treeviewDeviceNavigation.TabIndex = 0;
            this.treeviewDeviceNavigation.DeviceLevelChanged += new Briririx.Adm.Controls.DeviceNavigation.DeviceLevelChangedEventHandler(this.TreeviewDeviceNavigation_DeviceLevelChanged);
            // 
            // expandoRelatedTasks
            // 
            this.expandoRelatedTasks.AutoLayout = true;
            this.expandoRelatedTasks.Items.AddRange(new global::System.Windows.Forms.Control[] {
                        this.taskitemSnapshotExplorer});
            this.expandoRelatedTasks.Location = new global::System.Drawing.Point(12, 512);
            this.expandoRelatedTasks.Name = "expandoRelatedTasks";
            this.expandoRelatedTasks.Size = new global::System.Drawing.Size(224, 57);
            this.expandoRelatedTasks.SizeMode = global::PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.Top;
            this.expandoRelatedTasks.TabIndex = 1;
            this.expandoRelatedTasks.Text = "Related Tasks";
            // 
            // taskitemSnapshotExplorer
            // 
            this.taskitemSnapshotExplorer.Location = new global::System.Drawing.Point(13, 33);
            this.taskitemSnapshotExplorer.Name = "taskitemSnapshotExplorer";
            this.taskitemSnapshotExplorer.Size = new global::System.Drawing.Size(198, 13);
            this.taskitemSnapshotExplorer.TabIndex = 0;
            this.taskitemSnapshotExplorer.Text = "Snapshot Explorer...";
            this.taskitemSnapshotExplorer.Click += new global::System.EventHandler(this.TaskitemSnapshotExplorer_Click);
            // 
            // splitterNavigationAreaResize
            // 
            this.splitterNavigationAreaResize.BackgroundStyle = global::PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Gradient;
            this.splitterNavigationAreaResize.Location = new global::System.Drawing.Point(248, 0);
            this.splitterNavigationAreaResize.MinSize = 140;
            this.splitterNavigationAreaResize.Name = "splitterNavigationAreaResize";
            this.splitterNavigationAreaResize.ShowArrows = true;
            this.splitterNavigationAreaResize.Size = new global::System.Drawing.Size(5, 581);
            this.splitterNavigationAreaResize.TabIndex = 1;
            this.splitterNavigationAreaResize.TabStop = false;
            // 
            // panelApplicationArea
            // 
            this.panelApplicationArea.Controls.Add(this.panelDisabledSegmentLevel);
            this.panelApplicationArea.Controls.Add(this.panelSystemLevel);
            this.panelApplicationArea.Controls.Add(this.panelSegmentLevel);
            this.panelApplicationArea.Controls.Add(this.panelConfiguredNodeLevel);
            this.panelApplicationArea.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelApplicationArea.Location = new global::System.Drawing.Point(253, 0);
            this.panelApplicationArea.Name = "panelApplicationArea";
            this.panelApplicationArea.Size = new global::System.Drawing.Size(921, 581);
            this.panelApplicationArea.TabIndex = 2;
            // 
            // panelConfiguredNodeLevel
            // 
            this.panelConfiguredNodeLevel.AutoScroll = true;
            this.panelConfiguredNodeLevel.Controls.Add(this.panelConfiguredNodeSettings);
            this.panelConfiguredNodeLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelConfiguredNodeLevel.Location = new global::System.Drawing.Point(0, 0);
            this.panelConfiguredNodeLevel.Name = "panelConfiguredNodeLevel";
            this.panelConfiguredNodeLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelConfiguredNodeLevel.Size = new global::System.Drawing.Size(921, 581);
            this.panelConfiguredNodeLevel.TabIndex = 3;
            this.panelConfiguredNodeLevel.Visible = false;
            // 
            // panelConfiguredNodeSettings
            // 
            this.panelConfiguredNodeSettings.AutoSize = true;
            this.panelConfiguredNodeSettings.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsSettings);
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsDeviceInfo);
            this.panelConfiguredNodeSettings.Controls.Add(this.sectionConfNodesSettingsGeneral);
            this.panelConfiguredNodeSettings.Location = new global::System.Drawing.Point(0, 0);
            this.panelConfiguredNodeSettings.Name = "panelConfiguredNodeSettings";
            this.panelConfiguredNodeSettings.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelConfiguredNodeSettings.Size = new global::System.Drawing.Size(600, 424);
            this.panelConfiguredNodeSettings.TabIndex = 0;
            // 
            // sectionConfNodesSettingsSettings
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsSettings, true);
            this.sectionConfNodesSettingsSettings.AutoSize = true;
            this.sectionConfNodesSettingsSettings.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionConfNodesSettingsSettings.Controls.Add(this.gridConfNodesSettingsSignalLevel);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.alarmeditorCouplerAlarm);
            this.sectionConfNodesSettingsSettings.Controls.Add(this.alarmeditorCouplerWarning);
            this.sectionConfNodesSettingsSettings.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionConfNodesSettingsSettings.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionConfNodesSettingsSettings.HeaderCaption.Text = "Settings";
            this.sectionConfNodesSettingsSettings.Location = new global::System.Drawing.Point(8, 298);
            this.sectionConfNodesSettingsSettings.Name = "sectionConfNodesSettingsSettings";
            this.sectionConfNodesSettingsSettings.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionConfNodesSettingsSettings.Size = new global::System.Drawing.Size(584, 118);
            this.sectionConfNodesSettingsSettings.TabIndex = 2;
            // 
            // gridConfNodesSettingsSignalLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridConfNodesSettingsSignalLevel, true);
            this.gridConfNodesSettingsSignalLevel.AutoSize = true;
            this.gridConfNodesSettingsSignalLevel.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("MeasuredData");
            this.gridConfNodesSettingsSignalLevel.DataPathValid = true;
            this.gridConfNodesSettingsSignalLevel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.gridConfNodesSettingsSignalLevel.Location = new global::System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.gridConfNodesSettingsSignalLevel, true);
            this.gridConfNodesSettingsSignalLevel.Name = "gridConfNodesSettingsSignalLevel";
            this.gridConfNodesSettingsSignalLevel.RootPathProvider = this.panelConfiguredNodeLevel;
            this.gridConfNodesSettingsSignalLevel.Size = new global::System.Drawing.Size(552, 17);
            this.gridConfNodesSettingsSignalLevel.TabIndex = 1;
            // 
            // alarmeditorCouplerAlarm
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmeditorCouplerAlarm, true);
            this.alarmeditorCouplerAlarm.AutoSize = true;
            this.alarmeditorCouplerAlarm.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.COUPLER.AlarmConfig.ALARM_ON_OFF");
            this.alarmeditorCouplerAlarm.DataPathValid = true;
            this.alarmeditorCouplerAlarm.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmeditorCouplerAlarm.Location = new global::System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.alarmeditorCouplerAlarm, true);
            this.alarmeditorCouplerAlarm.Name = "alarmeditorCouplerAlarm";
            this.alarmeditorCouplerAlarm.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmeditorCouplerAlarm.RootPathProvider = this.panelConfiguredNodeLevel;
            this.alarmeditorCouplerAlarm.Size = new global::System.Drawing.Size(552, 24);
            this.alarmeditorCouplerAlarm.TabIndex = 7;
            // 
            // alarmeditorCouplerWarning
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmeditorCouplerWarning, true);
            this.alarmeditorCouplerWarning.AutoSize = true;
            this.alarmeditorCouplerWarning.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("MeasuredData.COUPLER.AlarmConfig.WARNING_ON_OFF");
            this.alarmeditorCouplerWarning.DataPathValid = true;
            this.alarmeditorCouplerWarning.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmeditorCouplerWarning.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.alarmeditorCouplerWarning, true);
            this.alarmeditorCouplerWarning.Name = "alarmeditorCouplerWarning";
            this.alarmeditorCouplerWarning.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmeditorCouplerWarning.RootPathProvider = this.panelConfiguredNodeLevel;
            this.alarmeditorCouplerWarning.Size = new global::System.Drawing.Size(552, 24);
            this.alarmeditorCouplerWarning.TabIndex = 8;
            // 
            // sectionConfNodesSettingsDeviceInfo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsDeviceInfo, true);
            this.sectionConfNodesSettingsDeviceInfo.AutoHide = true;
            this.sectionConfNodesSettingsDeviceInfo.AutoSize = true;
            this.sectionConfNodesSettingsDeviceInfo.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.textboxConfNodesSettingsDeviceId);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.textboxConfNodesSettingsFFDeviceRevision);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.labelConfNodesSettingsFFDeviceFunction);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.labelConfNodesSettingsFFDeviceType);
            this.sectionConfNodesSettingsDeviceInfo.Controls.Add(this.labelConfNodesSettingsFFDeviceManufacturer);
            this.sectionConfNodesSettingsDeviceInfo.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionConfNodesSettingsDeviceInfo.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionConfNodesSettingsDeviceInfo.HeaderCaption.Text = "Device Information";
            this.sectionConfNodesSettingsDeviceInfo.Location = new global::System.Drawing.Point(8, 117);
            this.sectionConfNodesSettingsDeviceInfo.Name = "sectionConfNodesSettingsDeviceInfo";
            this.sectionConfNodesSettingsDeviceInfo.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionConfNodesSettingsDeviceInfo.Size = new global::System.Drawing.Size(584, 181);
            this.sectionConfNodesSettingsDeviceInfo.TabIndex = 1;
            // 
            // textboxConfNodesSettingsDeviceId
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxConfNodesSettingsDeviceId, true);
            this.textboxConfNodesSettingsDeviceId.AutoSize = true;
            this.textboxConfNodesSettingsDeviceId.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("RAW_DATA.DEV_ID");
            this.textboxConfNodesSettingsDeviceId.DataPathValid = true;
            this.textboxConfNodesSettingsDeviceId.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxConfNodesSettingsDeviceId.Location = new global::System.Drawing.Point(16, 121);
            this.guiManager.SetManagedByGuiFramework(this.textboxConfNodesSettingsDeviceId, true);
            this.textboxConfNodesSettingsDeviceId.Name = "textboxConfNodesSettingsDeviceId";
            this.textboxConfNodesSettingsDeviceId.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxConfNodesSettingsDeviceId.RootPathProvider = this.panelConfiguredNodeLevel;
            this.textboxConfNodesSettingsDeviceId.Size = new global::System.Drawing.Size(552, 28);
            this.textboxConfNodesSettingsDeviceId.TabIndex = 5;
            this.textboxConfNodesSettingsDeviceId.TextboxOptions.Size = new global::System.Drawing.Size(370, 20);
            // 
            // textboxConfNodesSettingsFFDeviceRevision
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxConfNodesSettingsFFDeviceRevision, true);
            this.textboxConfNodesSettingsFFDeviceRevision.AutoSize = true;
            this.textboxConfNodesSettingsFFDeviceRevision.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("RAW_DATA.DEV_REV");
            this.textboxConfNodesSettingsFFDeviceRevision.DataPathValid = true;
            this.textboxConfNodesSettingsFFDeviceRevision.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxConfNodesSettingsFFDeviceRevision.Location = new global::System.Drawing.Point(16, 93);
            this.guiManager.SetManagedByGuiFramework(this.textboxConfNodesSettingsFFDeviceRevision, true);
            this.textboxConfNodesSettingsFFDeviceRevision.Name = "textboxConfNodesSettingsFFDeviceRevision";
            this.textboxConfNodesSettingsFFDeviceRevision.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxConfNodesSettingsFFDeviceRevision.RootPathProvider = this.panelConfiguredNodeLevel;
            this.textboxConfNodesSettingsFFDeviceRevision.Size = new global::System.Drawing.Size(552, 28);
            this.textboxConfNodesSettingsFFDeviceRevision.TabIndex = 4;
            this.textboxConfNodesSettingsFFDeviceRevision.TextboxOptions.Size = new global::System.Drawing.Size(370, 20);
            this.textboxConfNodesSettingsFFDeviceRevision.TextboxOptions.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelConfNodesSettingsFFDeviceFunction
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsFFDeviceFunction, true);
            this.labelConfNodesSettingsFFDeviceFunction.AutoSize = true;
            this.labelConfNodesSettingsFFDeviceFunction.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("DeviceFunction");
            this.labelConfNodesSettingsFFDeviceFunction.DataPathValid = true;
            this.labelConfNodesSettingsFFDeviceFunction.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsFFDeviceFunction.LabelOptions.Size = new global::System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsFFDeviceFunction.LabelOptions.TextAlign = global::PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelConfNodesSettingsFFDeviceFunction.Location = new global::System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsFFDeviceFunction, true);
            this.labelConfNodesSettingsFFDeviceFunction.Name = "labelConfNodesSettingsFFDeviceFunction";
            this.labelConfNodesSettingsFFDeviceFunction.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsFFDeviceFunction.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsFFDeviceFunction.Size = new global::System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsFFDeviceFunction.TabIndex = 3;
            // 
            // labelConfNodesSettingsFFDeviceType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsFFDeviceType, true);
            this.labelConfNodesSettingsFFDeviceType.AutoSize = true;
            this.labelConfNodesSettingsFFDeviceType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("DeviceType");
            this.labelConfNodesSettingsFFDeviceType.DataPathValid = true;
            this.labelConfNodesSettingsFFDeviceType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsFFDeviceType.LabelOptions.Size = new global::System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsFFDeviceType.LabelOptions.TextAlign = global::PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelConfNodesSettingsFFDeviceType.Location = new global::System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsFFDeviceType, true);
            this.labelConfNodesSettingsFFDeviceType.Name = "labelConfNodesSettingsFFDeviceType";
            this.labelConfNodesSettingsFFDeviceType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsFFDeviceType.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsFFDeviceType.Size = new global::System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsFFDeviceType.TabIndex = 2;
            // 
            // labelConfNodesSettingsFFDeviceManufacturer
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelConfNodesSettingsFFDeviceManufacturer, true);
            this.labelConfNodesSettingsFFDeviceManufacturer.AutoSize = true;
            this.labelConfNodesSettingsFFDeviceManufacturer.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("DeviceManufacturer");
            this.labelConfNodesSettingsFFDeviceManufacturer.DataPathValid = true;
            this.labelConfNodesSettingsFFDeviceManufacturer.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelConfNodesSettingsFFDeviceManufacturer.LabelOptions.Size = new global::System.Drawing.Size(370, 13);
            this.labelConfNodesSettingsFFDeviceManufacturer.LabelOptions.TextAlign = global::PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
            this.labelConfNodesSettingsFFDeviceManufacturer.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelConfNodesSettingsFFDeviceManufacturer, true);
            this.labelConfNodesSettingsFFDeviceManufacturer.Name = "labelConfNodesSettingsFFDeviceManufacturer";
            this.labelConfNodesSettingsFFDeviceManufacturer.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelConfNodesSettingsFFDeviceManufacturer.RootPathProvider = this.panelConfiguredNodeLevel;
            this.labelConfNodesSettingsFFDeviceManufacturer.Size = new global::System.Drawing.Size(552, 24);
            this.labelConfNodesSettingsFFDeviceManufacturer.TabIndex = 1;
            // 
            // sectionConfNodesSettingsGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionConfNodesSettingsGeneral, true);
            this.sectionConfNodesSettingsGeneral.AutoSize = true;
            this.sectionConfNodesSettingsGeneral.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionConfNodesSettingsGeneral.Controls.Add(this.textboxConfNodesSettingsTag);
            this.sectionConfNodesSettingsGeneral.Controls.Add(this.textboxConfNodesSettingsAddress);
            this.sectionConfNodesSettingsGeneral.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionConfNodesSettingsGeneral.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionConfNodesSettingsGeneral.HeaderCaption.Text = "General";
            this.sectionConfNodesSettingsGeneral.Location = new global::System.Drawing.Point(8, 8);
            this.sectionConfNodesSettingsGeneral.Name = "sectionConfNodesSettingsGeneral";
            this.sectionConfNodesSettingsGeneral.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionConfNodesSettingsGeneral.Size = new global::System.Drawing.Size(584, 109);
            this.sectionConfNodesSettingsGeneral.TabIndex = 0;
            // 
            // textboxConfNodesSettingsTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxConfNodesSettingsTag, true);
            this.textboxConfNodesSettingsTag.AutoSize = true;
            this.textboxConfNodesSettingsTag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("RAW_DATA.TAG");
            this.textboxConfNodesSettingsTag.DataPathValid = true;
            this.textboxConfNodesSettingsTag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxConfNodesSettingsTag.Location = new global::System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.textboxConfNodesSettingsTag, true);
            this.textboxConfNodesSettingsTag.Name = "textboxConfNodesSettingsTag";
            this.textboxConfNodesSettingsTag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxConfNodesSettingsTag.RootPathProvider = this.panelConfiguredNodeLevel;
            this.textboxConfNodesSettingsTag.Size = new global::System.Drawing.Size(552, 28);
            this.textboxConfNodesSettingsTag.TabIndex = 2;
            this.textboxConfNodesSettingsTag.TextboxOptions.Size = new global::System.Drawing.Size(370, 20);
            // 
            // textboxConfNodesSettingsAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxConfNodesSettingsAddress, true);
            this.textboxConfNodesSettingsAddress.AutoSize = true;
            this.textboxConfNodesSettingsAddress.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.Address.ADDRESS");
            this.textboxConfNodesSettingsAddress.DataPathValid = true;
            this.textboxConfNodesSettingsAddress.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxConfNodesSettingsAddress.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.textboxConfNodesSettingsAddress, true);
            this.textboxConfNodesSettingsAddress.Name = "textboxConfNodesSettingsAddress";
            this.textboxConfNodesSettingsAddress.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxConfNodesSettingsAddress.ReadOnlyPreset = global::PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
            this.textboxConfNodesSettingsAddress.RootPathProvider = this.panelConfiguredNodeLevel;
            this.textboxConfNodesSettingsAddress.Size = new global::System.Drawing.Size(552, 28);
            this.textboxConfNodesSettingsAddress.TabIndex = 1;
            this.textboxConfNodesSettingsAddress.TextboxOptions.Size = new global::System.Drawing.Size(370, 20);
            this.textboxConfNodesSettingsAddress.TextboxOptions.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // panelSegmentLevel
            // 
            this.panelSegmentLevel.Controls.Add(this.tabcontrolSegmentLevel);
            this.panelSegmentLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelSegmentLevel.Location = new global::System.Drawing.Point(0, 0);
            this.panelSegmentLevel.Name = "panelSegmentLevel";
            this.panelSegmentLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelSegmentLevel.Size = new global::System.Drawing.Size(921, 581);
            this.panelSegmentLevel.TabIndex = 1;
            this.panelSegmentLevel.Visible = false;
            // 
            // tabcontrolSegmentLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSegmentLevel, true);
            this.tabcontrolSegmentLevel.Controls.Add(this.tabpageSegmentConfiguration);
            this.tabcontrolSegmentLevel.Controls.Add(this.tabpageSegmentTopologySettings);
            this.tabcontrolSegmentLevel.Controls.Add(this.tabpageSegmentFieldDevices);
            this.tabcontrolSegmentLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolSegmentLevel.Location = new global::System.Drawing.Point(0, 0);
            this.tabcontrolSegmentLevel.Name = "tabcontrolSegmentLevel";
            this.tabcontrolSegmentLevel.ShowMenuButton = true;
            this.tabcontrolSegmentLevel.Size = new global::System.Drawing.Size(921, 581);
            this.tabcontrolSegmentLevel.TabIndex = 0;
            // 
            // tabpageSegmentConfiguration
            // 
            this.tabpageSegmentConfiguration.AutoScroll = true;
            this.tabpageSegmentConfiguration.Controls.Add(this.panelSegmentConfiguration);
            this.tabpageSegmentConfiguration.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabpageSegmentConfiguration.Location = new global::System.Drawing.Point(0, 22);
            this.tabpageSegmentConfiguration.Name = "tabpageSegmentConfiguration";
            this.tabpageSegmentConfiguration.Size = new global::System.Drawing.Size(921, 559);
            this.tabpageSegmentConfiguration.TabIndex = 1;
            this.tabpageSegmentConfiguration.Text = "Segment Configuration";
            // 
            // panelSegmentConfiguration
            // 
            this.panelSegmentConfiguration.AutoSize = true;
            this.panelSegmentConfiguration.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelSegmentConfiguration.Controls.Add(this.sectionSegmentConfigurationPhysicalLayer);
            this.panelSegmentConfiguration.Controls.Add(this.sectionSegmentConfigurationPowerSupplies);
            this.panelSegmentConfiguration.Controls.Add(this.sectionSegmentConfigurationGeneral);
            this.panelSegmentConfiguration.Location = new global::System.Drawing.Point(0, 0);
            this.panelSegmentConfiguration.Name = "panelSegmentConfiguration";
            this.panelSegmentConfiguration.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelSegmentConfiguration.Size = new global::System.Drawing.Size(600, 572);
            this.panelSegmentConfiguration.TabIndex = 0;
            // 
            // sectionSegmentConfigurationPhysicalLayer
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentConfigurationPhysicalLayer, true);
            this.sectionSegmentConfigurationPhysicalLayer.AutoSize = true;
            this.sectionSegmentConfigurationPhysicalLayer.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSegmentConfigurationPhysicalLayer.Controls.Add(this.gridSegmentConfMeasurements);
            this.sectionSegmentConfigurationPhysicalLayer.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentConfigurationPhysicalLayer.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSegmentConfigurationPhysicalLayer.HeaderCaption.Text = "Fieldbus Physical Layer Settings";
            this.sectionSegmentConfigurationPhysicalLayer.Location = new global::System.Drawing.Point(8, 381);
            this.sectionSegmentConfigurationPhysicalLayer.Name = "sectionSegmentConfigurationPhysicalLayer";
            this.sectionSegmentConfigurationPhysicalLayer.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentConfigurationPhysicalLayer.Size = new global::System.Drawing.Size(584, 183);
            this.sectionSegmentConfigurationPhysicalLayer.TabIndex = 2;
            // 
            // gridSegmentConfMeasurements
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridSegmentConfMeasurements, true);
            this.gridSegmentConfMeasurements.AutoSize = true;
            this.gridSegmentConfMeasurements.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("MeasuredData");
            this.gridSegmentConfMeasurements.DataPathValid = true;
            this.gridSegmentConfMeasurements.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.gridSegmentConfMeasurements.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.gridSegmentConfMeasurements, true);
            this.gridSegmentConfMeasurements.Name = "gridSegmentConfMeasurements";
            this.gridSegmentConfMeasurements.RootPathProvider = this.panelSegmentLevel;
            this.gridSegmentConfMeasurements.Size = new global::System.Drawing.Size(552, 130);
            this.gridSegmentConfMeasurements.StatusColumnVisible = true;
            this.gridSegmentConfMeasurements.TabIndex = 1;
            // 
            // sectionSegmentConfigurationPowerSupplies
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentConfigurationPowerSupplies, true);
            this.sectionSegmentConfigurationPowerSupplies.AutoHide = true;
            this.sectionSegmentConfigurationPowerSupplies.AutoSize = true;
            this.sectionSegmentConfigurationPowerSupplies.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentTrunkAlarm);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleMismatch);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleBFailure);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.alarmSegmentConfModuleAFailure);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.containerSegmentConfModuleBProperties);
            this.sectionSegmentConfigurationPowerSupplies.Controls.Add(this.containerSegmentConfModuleAProperties);
            this.sectionSegmentConfigurationPowerSupplies.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentConfigurationPowerSupplies.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSegmentConfigurationPowerSupplies.HeaderCaption.Text = "Fieldbus Power Supply Module Properties";
            this.sectionSegmentConfigurationPowerSupplies.Location = new global::System.Drawing.Point(8, 126);
            this.sectionSegmentConfigurationPowerSupplies.Name = "sectionSegmentConfigurationPowerSupplies";
            this.sectionSegmentConfigurationPowerSupplies.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentConfigurationPowerSupplies.Size = new global::System.Drawing.Size(584, 255);
            this.sectionSegmentConfigurationPowerSupplies.TabIndex = 1;
            // 
            // alarmSegmentTrunkAlarm
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentTrunkAlarm, true);
            this.alarmSegmentTrunkAlarm.AlarmImageWidth = 65;
            this.alarmSegmentTrunkAlarm.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentTrunkAlarm.AutoHide = true;
            this.alarmSegmentTrunkAlarm.AutoSize = true;
            this.alarmSegmentTrunkAlarm.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentTrunkAlarm.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentTrunkAlarm.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Alarms.A_H1_TRUNKALARM");
            this.alarmSegmentTrunkAlarm.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentTrunkAlarm.DataPathAlarmState = null;
            this.alarmSegmentTrunkAlarm.DataPathValid = true;
            this.alarmSegmentTrunkAlarm.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentTrunkAlarm.LabelSettings.FixedText = "Trunk Alarm";
            this.alarmSegmentTrunkAlarm.LabelSettings.Width = 170;
            this.alarmSegmentTrunkAlarm.Location = new global::System.Drawing.Point(16, 199);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentTrunkAlarm, true);
            this.alarmSegmentTrunkAlarm.Name = "alarmSegmentTrunkAlarm";
            this.alarmSegmentTrunkAlarm.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentTrunkAlarm.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentTrunkAlarm.Size = new global::System.Drawing.Size(552, 24);
            this.alarmSegmentTrunkAlarm.TabIndex = 6;
            // 
            // alarmSegmentConfModuleMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleMismatch, true);
            this.alarmSegmentConfModuleMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleMismatch.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleMismatch.AutoHide = true;
            this.alarmSegmentConfModuleMismatch.AutoSize = true;
            this.alarmSegmentConfModuleMismatch.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleMismatch.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentConfModuleMismatch.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH");
            this.alarmSegmentConfModuleMismatch.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleMismatch.DataPathAlarmState = null;
            this.alarmSegmentConfModuleMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleMismatch.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleMismatch.LabelSettings.FixedText = "Module Mismatch Alarm";
            this.alarmSegmentConfModuleMismatch.LabelSettings.Width = 170;
            this.alarmSegmentConfModuleMismatch.Location = new global::System.Drawing.Point(16, 175);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleMismatch, true);
            this.alarmSegmentConfModuleMismatch.Name = "alarmSegmentConfModuleMismatch";
            this.alarmSegmentConfModuleMismatch.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleMismatch.Size = new global::System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleMismatch.TabIndex = 5;
            // 
            // alarmSegmentConfModuleBFailure
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleBFailure, true);
            this.alarmSegmentConfModuleBFailure.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleBFailure.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleBFailure.AutoHide = true;
            this.alarmSegmentConfModuleBFailure.AutoSize = true;
            this.alarmSegmentConfModuleBFailure.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleBFailure.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentConfModuleBFailure.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_FAILURE_B");
            this.alarmSegmentConfModuleBFailure.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleBFailure.DataPathAlarmState = null;
            this.alarmSegmentConfModuleBFailure.DataPathValid = true;
            this.alarmSegmentConfModuleBFailure.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleBFailure.LabelSettings.FixedText = "Module B Failure Alarm";
            this.alarmSegmentConfModuleBFailure.LabelSettings.Width = 170;
            this.alarmSegmentConfModuleBFailure.Location = new global::System.Drawing.Point(16, 151);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleBFailure, true);
            this.alarmSegmentConfModuleBFailure.Name = "alarmSegmentConfModuleBFailure";
            this.alarmSegmentConfModuleBFailure.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleBFailure.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleBFailure.Size = new global::System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleBFailure.TabIndex = 4;
            // 
            // alarmSegmentConfModuleAFailure
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleAFailure, true);
            this.alarmSegmentConfModuleAFailure.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleAFailure.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleAFailure.AutoHide = true;
            this.alarmSegmentConfModuleAFailure.AutoSize = true;
            this.alarmSegmentConfModuleAFailure.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleAFailure.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentConfModuleAFailure.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_FAILURE_A");
            this.alarmSegmentConfModuleAFailure.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleAFailure.DataPathAlarmState = null;
            this.alarmSegmentConfModuleAFailure.DataPathValid = true;
            this.alarmSegmentConfModuleAFailure.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleAFailure.LabelSettings.FixedText = "Module A Failure Alarm";
            this.alarmSegmentConfModuleAFailure.LabelSettings.Width = 170;
            this.alarmSegmentConfModuleAFailure.Location = new global::System.Drawing.Point(16, 127);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleAFailure, true);
            this.alarmSegmentConfModuleAFailure.Name = "alarmSegmentConfModuleAFailure";
            this.alarmSegmentConfModuleAFailure.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmSegmentConfModuleAFailure.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleAFailure.Size = new global::System.Drawing.Size(552, 24);
            this.alarmSegmentConfModuleAFailure.TabIndex = 3;
            // 
            // containerSegmentConfModuleBProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.containerSegmentConfModuleBProperties, true);
            this.containerSegmentConfModuleBProperties.AutoHide = true;
            this.containerSegmentConfModuleBProperties.AutoSize = true;
            this.containerSegmentConfModuleBProperties.Controls.Add(this.alarmSegmentConfModuleBTypeMismatch);
            this.containerSegmentConfModuleBProperties.Controls.Add(this.comboboxSegmentConfExpectedModuleBType);
            this.containerSegmentConfModuleBProperties.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.containerSegmentConfModuleBProperties.LabelSettings.FixedText = "Module B";
            this.containerSegmentConfModuleBProperties.LabelSettings.Width = 170;
            this.containerSegmentConfModuleBProperties.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.containerSegmentConfModuleBProperties.Location = new global::System.Drawing.Point(16, 74);
            this.containerSegmentConfModuleBProperties.Name = "containerSegmentConfModuleBProperties";
            this.containerSegmentConfModuleBProperties.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.containerSegmentConfModuleBProperties.ResourceManagerProvider = this.resourceManagerProvider;
            this.containerSegmentConfModuleBProperties.Size = new global::System.Drawing.Size(552, 53);
            this.containerSegmentConfModuleBProperties.TabIndex = 2;
            // 
            // alarmSegmentConfModuleBTypeMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleBTypeMismatch, true);
            this.alarmSegmentConfModuleBTypeMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleBTypeMismatch.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleBTypeMismatch.AutoHide = true;
            this.alarmSegmentConfModuleBTypeMismatch.AutoSize = true;
            this.alarmSegmentConfModuleBTypeMismatch.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleBTypeMismatch.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentConfModuleBTypeMismatch.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH_B");
            this.alarmSegmentConfModuleBTypeMismatch.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleBTypeMismatch.DataPathAlarmState = null;
            this.alarmSegmentConfModuleBTypeMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleBTypeMismatch.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleBTypeMismatch.LabelSettings.Visible = false;
            this.alarmSegmentConfModuleBTypeMismatch.Location = new global::System.Drawing.Point(202, 25);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleBTypeMismatch, true);
            this.alarmSegmentConfModuleBTypeMismatch.Name = "alarmSegmentConfModuleBTypeMismatch";
            this.alarmSegmentConfModuleBTypeMismatch.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.alarmSegmentConfModuleBTypeMismatch.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.alarmSegmentConfModuleBTypeMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleBTypeMismatch.Size = new global::System.Drawing.Size(350, 20);
            this.alarmSegmentConfModuleBTypeMismatch.TabIndex = 3;
            // 
            // comboboxSegmentConfExpectedModuleBType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSegmentConfExpectedModuleBType, true);
            this.comboboxSegmentConfExpectedModuleBType.AutoSize = true;
            this.comboboxSegmentConfExpectedModuleBType.ComboboxOptions.Size = new global::System.Drawing.Size(277, 21);
            this.comboboxSegmentConfExpectedModuleBType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.C_H1_MODULE_TYPE_B");
            this.comboboxSegmentConfExpectedModuleBType.DataPathValid = true;
            this.comboboxSegmentConfExpectedModuleBType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.FixedText = "Expected";
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.Text = global::PrireLin.Frameworks.GUIBase.LabelText.Static;
            this.comboboxSegmentConfExpectedModuleBType.LabelSettings.Width = 65;
            this.comboboxSegmentConfExpectedModuleBType.Location = new global::System.Drawing.Point(202, 0);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSegmentConfExpectedModuleBType, true);
            this.comboboxSegmentConfExpectedModuleBType.Name = "comboboxSegmentConfExpectedModuleBType";
            this.comboboxSegmentConfExpectedModuleBType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.comboboxSegmentConfExpectedModuleBType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.comboboxSegmentConfExpectedModuleBType.RootPathProvider = this.panelSegmentLevel;
            this.comboboxSegmentConfExpectedModuleBType.Size = new global::System.Drawing.Size(350, 25);
            this.comboboxSegmentConfExpectedModuleBType.TabIndex = 2;
            // 
            // containerSegmentConfModuleAProperties
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.containerSegmentConfModuleAProperties, true);
            this.containerSegmentConfModuleAProperties.AutoHide = true;
            this.containerSegmentConfModuleAProperties.AutoSize = true;
            this.containerSegmentConfModuleAProperties.Controls.Add(this.alarmSegmentConfModuleATypeMismatch);
            this.containerSegmentConfModuleAProperties.Controls.Add(this.comboboxSegmentConfExpectedModuleAType);
            this.containerSegmentConfModuleAProperties.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.containerSegmentConfModuleAProperties.LabelSettings.FixedText = "Module A";
            this.containerSegmentConfModuleAProperties.LabelSettings.Width = 170;
            this.containerSegmentConfModuleAProperties.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.containerSegmentConfModuleAProperties.Location = new global::System.Drawing.Point(16, 21);
            this.containerSegmentConfModuleAProperties.Name = "containerSegmentConfModuleAProperties";
            this.containerSegmentConfModuleAProperties.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.containerSegmentConfModuleAProperties.ResourceManagerProvider = this.resourceManagerProvider;
            this.containerSegmentConfModuleAProperties.Size = new global::System.Drawing.Size(552, 53);
            this.containerSegmentConfModuleAProperties.TabIndex = 1;
            // 
            // alarmSegmentConfModuleATypeMismatch
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSegmentConfModuleATypeMismatch, true);
            this.alarmSegmentConfModuleATypeMismatch.AlarmImageWidth = 65;
            this.alarmSegmentConfModuleATypeMismatch.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSegmentConfModuleATypeMismatch.AutoHide = true;
            this.alarmSegmentConfModuleATypeMismatch.AutoSize = true;
            this.alarmSegmentConfModuleATypeMismatch.CheckboxOptions.Size = new global::System.Drawing.Size(277, 14);
            this.alarmSegmentConfModuleATypeMismatch.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSegmentConfModuleATypeMismatch.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.A_H1_MODULE_MISMATCH_A");
            this.alarmSegmentConfModuleATypeMismatch.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSegmentConfModuleATypeMismatch.DataPathAlarmState = null;
            this.alarmSegmentConfModuleATypeMismatch.DataPathValid = true;
            this.alarmSegmentConfModuleATypeMismatch.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSegmentConfModuleATypeMismatch.LabelSettings.Visible = false;
            this.alarmSegmentConfModuleATypeMismatch.Location = new global::System.Drawing.Point(202, 25);
            this.guiManager.SetManagedByGuiFramework(this.alarmSegmentConfModuleATypeMismatch, true);
            this.alarmSegmentConfModuleATypeMismatch.Name = "alarmSegmentConfModuleATypeMismatch";
            this.alarmSegmentConfModuleATypeMismatch.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.alarmSegmentConfModuleATypeMismatch.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.alarmSegmentConfModuleATypeMismatch.RootPathProvider = this.panelSegmentLevel;
            this.alarmSegmentConfModuleATypeMismatch.Size = new global::System.Drawing.Size(350, 20);
            this.alarmSegmentConfModuleATypeMismatch.TabIndex = 3;
            // 
            // comboboxSegmentConfExpectedModuleAType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSegmentConfExpectedModuleAType, true);
            this.comboboxSegmentConfExpectedModuleAType.AutoSize = true;
            this.comboboxSegmentConfExpectedModuleAType.ComboboxOptions.Size = new global::System.Drawing.Size(277, 21);
            this.comboboxSegmentConfExpectedModuleAType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Module.C_H1_MODULE_TYPE_A");
            this.comboboxSegmentConfExpectedModuleAType.DataPathValid = true;
            this.comboboxSegmentConfExpectedModuleAType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.FixedText = "Expected";
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.Text = global::PrireLin.Frameworks.GUIBase.LabelText.Static;
            this.comboboxSegmentConfExpectedModuleAType.LabelSettings.Width = 65;
            this.comboboxSegmentConfExpectedModuleAType.Location = new global::System.Drawing.Point(202, 0);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSegmentConfExpectedModuleAType, true);
            this.comboboxSegmentConfExpectedModuleAType.Name = "comboboxSegmentConfExpectedModuleAType";
            this.comboboxSegmentConfExpectedModuleAType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.comboboxSegmentConfExpectedModuleAType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.comboboxSegmentConfExpectedModuleAType.RootPathProvider = this.panelSegmentLevel;
            this.comboboxSegmentConfExpectedModuleAType.Size = new global::System.Drawing.Size(350, 25);
            this.comboboxSegmentConfExpectedModuleAType.TabIndex = 2;
            // 
            // sectionSegmentConfigurationGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentConfigurationGeneral, true);
            this.sectionSegmentConfigurationGeneral.AutoSize = true;
            this.sectionSegmentConfigurationGeneral.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSegmentConfigurationGeneral.Controls.Add(this.radiogroupSegmentConfDiagnosticsEnabled);
            this.sectionSegmentConfigurationGeneral.Controls.Add(this.textboxSegmentConfTag);
            this.sectionSegmentConfigurationGeneral.DataPathValid = true;
            this.sectionSegmentConfigurationGeneral.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentConfigurationGeneral.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSegmentConfigurationGeneral.HeaderCaption.Text = "General";
            this.sectionSegmentConfigurationGeneral.Location = new global::System.Drawing.Point(8, 8);
            this.sectionSegmentConfigurationGeneral.Name = "sectionSegmentConfigurationGeneral";
            this.sectionSegmentConfigurationGeneral.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentConfigurationGeneral.Size = new global::System.Drawing.Size(584, 118);
            this.sectionSegmentConfigurationGeneral.TabIndex = 0;
            // 
            // radiogroupSegmentConfDiagnosticsEnabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.radiogroupSegmentConfDiagnosticsEnabled, true);
            this.radiogroupSegmentConfDiagnosticsEnabled.AutoSize = true;
            this.radiogroupSegmentConfDiagnosticsEnabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.C_H1_ENABLE");
            this.radiogroupSegmentConfDiagnosticsEnabled.DataPathValid = true;
            this.radiogroupSegmentConfDiagnosticsEnabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.radiogroupSegmentConfDiagnosticsEnabled.GroupOptions.Size = new global::System.Drawing.Size(350, 29);
            this.radiogroupSegmentConfDiagnosticsEnabled.LabelSettings.Width = 170;
            this.radiogroupSegmentConfDiagnosticsEnabled.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.radiogroupSegmentConfDiagnosticsEnabled.Location = new global::System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.radiogroupSegmentConfDiagnosticsEnabled, true);
            this.radiogroupSegmentConfDiagnosticsEnabled.Name = "radiogroupSegmentConfDiagnosticsEnabled";
            this.radiogroupSegmentConfDiagnosticsEnabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.radiogroupSegmentConfDiagnosticsEnabled.RootPathProvider = this.panelSegmentLevel;
            this.radiogroupSegmentConfDiagnosticsEnabled.Size = new global::System.Drawing.Size(552, 37);
            this.radiogroupSegmentConfDiagnosticsEnabled.TabIndex = 2;
            // 
            // textboxSegmentConfTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxSegmentConfTag, true);
            this.textboxSegmentConfTag.AutoSize = true;
            this.textboxSegmentConfTag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.textboxSegmentConfTag.DataPathValid = true;
            this.textboxSegmentConfTag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxSegmentConfTag.LabelSettings.Width = 170;
            this.textboxSegmentConfTag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.textboxSegmentConfTag, true);
            this.textboxSegmentConfTag.Name = "textboxSegmentConfTag";
            this.textboxSegmentConfTag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxSegmentConfTag.RootPathProvider = this.panelSegmentLevel;
            this.textboxSegmentConfTag.Size = new global::System.Drawing.Size(552, 28);
            this.textboxSegmentConfTag.TabIndex = 1;
            this.textboxSegmentConfTag.TextboxOptions.Size = new global::System.Drawing.Size(350, 20);
            // 
            // tabpageSegmentTopologySettings
            // 
            this.tabpageSegmentTopologySettings.Controls.Add(this.panelSegmentTopologySettings);
            this.tabpageSegmentTopologySettings.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabpageSegmentTopologySettings.Location = new global::System.Drawing.Point(0, 22);
            this.tabpageSegmentTopologySettings.Name = "tabpageSegmentTopologySettings";
            this.tabpageSegmentTopologySettings.Size = new global::System.Drawing.Size(921, 559);
            this.tabpageSegmentTopologySettings.TabIndex = 2;
            this.tabpageSegmentTopologySettings.Text = "Segment Topology Settings";
            // 
            // panelSegmentTopologySettings
            // 
            this.panelSegmentTopologySettings.AutoSize = true;
            this.panelSegmentTopologySettings.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelSegmentTopologySettings.Controls.Add(this.expertTopology);
            this.panelSegmentTopologySettings.DataPathValid = true;
            this.panelSegmentTopologySettings.Location = new global::System.Drawing.Point(0, 0);
            this.panelSegmentTopologySettings.Name = "panelSegmentTopologySettings";
            this.panelSegmentTopologySettings.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelSegmentTopologySettings.RootPathProvider = this.panelSegmentLevel;
            this.panelSegmentTopologySettings.Size = new global::System.Drawing.Size(600, 319);
            this.panelSegmentTopologySettings.TabIndex = 0;
            // 
            // expertTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.RAW_DATA");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new global::System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.RootPathProvider = this.panelSegmentTopologySettings;
            this.expertTopology.Size = new global::System.Drawing.Size(584, 303);
            this.expertTopology.TabIndex = 1;
            // 
            // tabpageSegmentFieldDevices
            // 
            this.tabpageSegmentFieldDevices.AutoScroll = true;
            this.tabpageSegmentFieldDevices.Controls.Add(this.panelSegmentFieldDevices);
            this.tabpageSegmentFieldDevices.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabpageSegmentFieldDevices.Location = new global::System.Drawing.Point(0, 22);
            this.tabpageSegmentFieldDevices.Name = "tabpageSegmentFieldDevices";
            this.tabpageSegmentFieldDevices.Size = new global::System.Drawing.Size(921, 559);
            this.tabpageSegmentFieldDevices.TabIndex = 3;
            this.tabpageSegmentFieldDevices.Text = "Field Devices";
            // 
            // panelSegmentFieldDevices
            // 
            this.panelSegmentFieldDevices.AutoSize = true;
            this.panelSegmentFieldDevices.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelSegmentFieldDevices.Controls.Add(this.sectionSegmentFieldDevicesConfigured);
            this.panelSegmentFieldDevices.Controls.Add(this.sectionSegmentFieldDevicesGeneral);
            this.panelSegmentFieldDevices.Location = new global::System.Drawing.Point(0, 0);
            this.panelSegmentFieldDevices.Name = "panelSegmentFieldDevices";
            this.panelSegmentFieldDevices.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelSegmentFieldDevices.Size = new global::System.Drawing.Size(600, 395);
            this.panelSegmentFieldDevices.TabIndex = 0;
            // 
            // sectionSegmentFieldDevicesConfigured
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentFieldDevicesConfigured, true);
            this.sectionSegmentFieldDevicesConfigured.AutoSize = true;
            this.sectionSegmentFieldDevicesConfigured.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSegmentFieldDevicesConfigured.Controls.Add(this.configuredNodesEditor);
            this.sectionSegmentFieldDevicesConfigured.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentFieldDevicesConfigured.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSegmentFieldDevicesConfigured.HeaderCaption.Text = "Configured Field Devices";
            this.sectionSegmentFieldDevicesConfigured.Location = new global::System.Drawing.Point(8, 134);
            this.sectionSegmentFieldDevicesConfigured.Name = "sectionSegmentFieldDevicesConfigured";
            this.sectionSegmentFieldDevicesConfigured.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentFieldDevicesConfigured.Size = new global::System.Drawing.Size(584, 253);
            this.sectionSegmentFieldDevicesConfigured.TabIndex = 1;
            // 
            // configuredNodesEditor
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.configuredNodesEditor, true);
            this.configuredNodesEditor.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Nodes");
            this.configuredNodesEditor.DataPathValid = true;
            this.configuredNodesEditor.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.configuredNodesEditor.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.configuredNodesEditor.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.configuredNodesEditor, true);
            this.configuredNodesEditor.Name = "configuredNodesEditor";
            this.configuredNodesEditor.RootPathProvider = this.panelSegmentLevel;
            this.configuredNodesEditor.Size = new global::System.Drawing.Size(552, 200);
            this.configuredNodesEditor.TabIndex = 1;
            // 
            // sectionSegmentFieldDevicesGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSegmentFieldDevicesGeneral, true);
            this.sectionSegmentFieldDevicesGeneral.AutoHide = true;
            this.sectionSegmentFieldDevicesGeneral.AutoSize = true;
            this.sectionSegmentFieldDevicesGeneral.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.checkboxFieldDevicesMeasureConfiguredOnly);
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.alarmFieldDevicesConfiguredInactiveDevice);
            this.sectionSegmentFieldDevicesGeneral.Controls.Add(this.alarmFieldDevicesUnconfiguredActiveDevice);
            this.sectionSegmentFieldDevicesGeneral.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentFieldDevicesGeneral.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSegmentFieldDevicesGeneral.HeaderCaption.Text = "General";
            this.sectionSegmentFieldDevicesGeneral.Location = new global::System.Drawing.Point(8, 8);
            this.sectionSegmentFieldDevicesGeneral.Name = "sectionSegmentFieldDevicesGeneral";
            this.sectionSegmentFieldDevicesGeneral.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSegmentFieldDevicesGeneral.Size = new global::System.Drawing.Size(584, 126);
            this.sectionSegmentFieldDevicesGeneral.TabIndex = 0;
            // 
            // checkboxFieldDevicesMeasureConfiguredOnly
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxFieldDevicesMeasureConfiguredOnly, true);
            this.checkboxFieldDevicesMeasureConfiguredOnly.AutoSize = true;
            this.checkboxFieldDevicesMeasureConfiguredOnly.CheckboxOptions.Size = new global::System.Drawing.Size(528, 17);
            this.checkboxFieldDevicesMeasureConfiguredOnly.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.checkboxFieldDevicesMeasureConfiguredOnly.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("NodeManagement.C_H1_PROFIBUS_ADDRESS_FILTER");
            this.checkboxFieldDevicesMeasureConfiguredOnly.DataPathValid = true;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.checkboxFieldDevicesMeasureConfiguredOnly.LabelSettings.ShowColon = false;
            this.checkboxFieldDevicesMeasureConfiguredOnly.LabelSettings.Visible = false;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Location = new global::System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.checkboxFieldDevicesMeasureConfiguredOnly, true);
            this.checkboxFieldDevicesMeasureConfiguredOnly.Name = "checkboxFieldDevicesMeasureConfiguredOnly";
            this.checkboxFieldDevicesMeasureConfiguredOnly.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxFieldDevicesMeasureConfiguredOnly.RootPathProvider = this.panelSegmentLevel;
            this.checkboxFieldDevicesMeasureConfiguredOnly.Size = new global::System.Drawing.Size(552, 25);
            this.checkboxFieldDevicesMeasureConfiguredOnly.TabIndex = 3;
            // 
            // alarmFieldDevicesConfiguredInactiveDevice
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmFieldDevicesConfiguredInactiveDevice, true);
            this.alarmFieldDevicesConfiguredInactiveDevice.AlarmImageWidth = 25;
            this.alarmFieldDevicesConfiguredInactiveDevice.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmFieldDevicesConfiguredInactiveDevice.AutoHide = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.AutoSize = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Size = new global::System.Drawing.Size(287, 14);
            this.alarmFieldDevicesConfiguredInactiveDevice.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Alarms.H1_LL_NODE_MISSING");
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathAlarmState = null;
            this.alarmFieldDevicesConfiguredInactiveDevice.DataPathValid = true;
            this.alarmFieldDevicesConfiguredInactiveDevice.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.FixedText = "Inactive configured Devices Alarm";
            this.alarmFieldDevicesConfiguredInactiveDevice.LabelSettings.Width = 200;
            this.alarmFieldDevicesConfiguredInactiveDevice.Location = new global::System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.alarmFieldDevicesConfiguredInactiveDevice, true);
            this.alarmFieldDevicesConfiguredInactiveDevice.Name = "alarmFieldDevicesConfiguredInactiveDevice";
            this.alarmFieldDevicesConfiguredInactiveDevice.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmFieldDevicesConfiguredInactiveDevice.RootPathProvider = this.panelSegmentLevel;
            this.alarmFieldDevicesConfiguredInactiveDevice.Size = new global::System.Drawing.Size(552, 24);
            this.alarmFieldDevicesConfiguredInactiveDevice.TabIndex = 2;
            // 
            // alarmFieldDevicesUnconfiguredActiveDevice
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmFieldDevicesUnconfiguredActiveDevice, true);
            this.alarmFieldDevicesUnconfiguredActiveDevice.AlarmImageWidth = 25;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Warning;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AutoHide = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.AutoSize = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Size = new global::System.Drawing.Size(287, 14);
            this.alarmFieldDevicesUnconfiguredActiveDevice.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Alarms.H1_LL_NODE_UNKNOWN");
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.WARNING_ON_OFF");
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathAlarmState = null;
            this.alarmFieldDevicesUnconfiguredActiveDevice.DataPathValid = true;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.FixedText = "Unconfigured Active Devices Alarm";
            this.alarmFieldDevicesUnconfiguredActiveDevice.LabelSettings.Width = 200;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.alarmFieldDevicesUnconfiguredActiveDevice, true);
            this.alarmFieldDevicesUnconfiguredActiveDevice.Name = "alarmFieldDevicesUnconfiguredActiveDevice";
            this.alarmFieldDevicesUnconfiguredActiveDevice.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.alarmFieldDevicesUnconfiguredActiveDevice.RootPathProvider = this.panelSegmentLevel;
            this.alarmFieldDevicesUnconfiguredActiveDevice.Size = new global::System.Drawing.Size(552, 24);
            this.alarmFieldDevicesUnconfiguredActiveDevice.TabIndex = 1;
            // 
            // panelSystemLevel
            // 
            this.panelSystemLevel.Controls.Add(this.tabcontrolSystemLevel);
            this.panelSystemLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelSystemLevel.Location = new global::System.Drawing.Point(0, 0);
            this.panelSystemLevel.Name = "panelSystemLevel";
            this.panelSystemLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelSystemLevel.Size = new global::System.Drawing.Size(921, 581);
            this.panelSystemLevel.TabIndex = 0;
            this.panelSystemLevel.Visible = false;
            // 
            // tabcontrolSystemLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSystemLevel, true);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemConfiguration);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemSegmentConfiguration);
            this.tabcontrolSystemLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolSystemLevel.Location = new global::System.Drawing.Point(0, 0);
            this.tabcontrolSystemLevel.Name = "tabcontrolSystemLevel";
            this.tabcontrolSystemLevel.ShowMenuButton = true;
            this.tabcontrolSystemLevel.Size = new global::System.Drawing.Size(921, 581);
            this.tabcontrolSystemLevel.TabIndex = 0;
            // 
            // tabpageSystemConfiguration
            // 
            this.tabpageSystemConfiguration.AutoScroll = true;
            this.tabpageSystemConfiguration.Controls.Add(this.panelSystemConfiguration);
            this.tabpageSystemConfiguration.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabpageSystemConfiguration.Location = new global::System.Drawing.Point(0, 22);
            this.tabpageSystemConfiguration.Name = "tabpageSystemConfiguration";
            this.tabpageSystemConfiguration.Size = new global::System.Drawing.Size(921, 559);
            this.tabpageSystemConfiguration.TabIndex = 1;
            this.tabpageSystemConfiguration.Text = "System Configuration";
            // 
            // panelSystemConfiguration
            // 
            this.panelSystemConfiguration.AutoSize = true;
            this.panelSystemConfiguration.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelSystemConfiguration.Controls.Add(this.sectionSystemConfPowerSupplies);
            this.panelSystemConfiguration.Controls.Add(this.sectionSystemConfMotherboard);
            this.panelSystemConfiguration.Controls.Add(this.sectionSystemConfGeneral);
            this.panelSystemConfiguration.Location = new global::System.Drawing.Point(0, 0);
            this.panelSystemConfiguration.Name = "panelSystemConfiguration";
            this.panelSystemConfiguration.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelSystemConfiguration.Size = new global::System.Drawing.Size(600, 311);
            this.panelSystemConfiguration.TabIndex = 0;
            // 
            // sectionSystemConfPowerSupplies
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemConfPowerSupplies, true);
            this.sectionSystemConfPowerSupplies.AutoSize = true;
            this.sectionSystemConfPowerSupplies.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemConfPowerSupplies.Controls.Add(this.gridSystemConfMotherboardVoltages);
            this.sectionSystemConfPowerSupplies.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemConfPowerSupplies.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemConfPowerSupplies.HeaderCaption.Text = "Motherboard Bulk Supply Input Voltages";
            this.sectionSystemConfPowerSupplies.Location = new global::System.Drawing.Point(8, 249);
            this.sectionSystemConfPowerSupplies.Name = "sectionSystemConfPowerSupplies";
            this.sectionSystemConfPowerSupplies.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionSystemConfPowerSupplies.Size = new global::System.Drawing.Size(584, 54);
            this.sectionSystemConfPowerSupplies.TabIndex = 2;
            // 
            // gridSystemConfMotherboardVoltages
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridSystemConfMotherboardVoltages, true);
            this.gridSystemConfMotherboardVoltages.AutoSize = true;
            this.gridSystemConfMotherboardVoltages.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("SupplyVoltage");
            this.gridSystemConfMotherboardVoltages.DataPathValid = true;
            this.gridSystemConfMotherboardVoltages.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.gridSystemConfMotherboardVoltages.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.gridSystemConfMotherboardVoltages, true);
            this.gridSystemConfMotherboardVoltages.Name = "gridSystemConfMotherboardVoltages";
            this.gridSystemConfMotherboardVoltages.RootPathProvider = this.panelSystemLevel;
            this.gridSystemConfMotherboardVoltages.Size = new global::System.Drawing.Size(552, 17);
            this.gridSystemConfMotherboardVoltages.TabIndex = 1;
            // 
            // sectionSystemConfMotherboard
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemConfMotherboard, true);
            this.sectionSystemConfMotherboard.AutoSize = true;
            this.sectionSystemConfMotherboard.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemConfMotherboard.Controls.Add(this.containerSystemConfMotherboardType);
            this.sectionSystemConfMotherboard.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemConfMotherboard.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemConfMotherboard.HeaderCaption.Text = "Motherboard Configuration";
            this.sectionSystemConfMotherboard.Location = new global::System.Drawing.Point(8, 147);
            this.sectionSystemConfMotherboard.Name = "sectionSystemConfMotherboard";
            this.sectionSystemConfMotherboard.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemConfMotherboard.Size = new global::System.Drawing.Size(584, 102);
            this.sectionSystemConfMotherboard.TabIndex = 1;
            // 
            // containerSystemConfMotherboardType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.containerSystemConfMotherboardType, true);
            this.containerSystemConfMotherboardType.AutoSize = true;
            this.containerSystemConfMotherboardType.Controls.Add(this.alarmSystemConfMotherboardType);
            this.containerSystemConfMotherboardType.Controls.Add(this.comboboxSystemConfExpectedMotherboardType);
            this.containerSystemConfMotherboardType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.containerSystemConfMotherboardType.LabelSettings.FixedText = "Motherboard Type";
            this.containerSystemConfMotherboardType.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.containerSystemConfMotherboardType.Location = new global::System.Drawing.Point(16, 21);
            this.containerSystemConfMotherboardType.Name = "containerSystemConfMotherboardType";
            this.containerSystemConfMotherboardType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.containerSystemConfMotherboardType.ResourceManagerProvider = this.resourceManagerProvider;
            this.containerSystemConfMotherboardType.Size = new global::System.Drawing.Size(552, 49);
            this.containerSystemConfMotherboardType.TabIndex = 1;
            // 
            // alarmSystemConfMotherboardType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.alarmSystemConfMotherboardType, true);
            this.alarmSystemConfMotherboardType.AlarmImageWidth = 65;
            this.alarmSystemConfMotherboardType.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmSystemConfMotherboardType.AutoSize = true;
            this.alarmSystemConfMotherboardType.CheckboxOptions.Size = new global::System.Drawing.Size(297, 14);
            this.alarmSystemConfMotherboardType.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.alarmSystemConfMotherboardType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Board.A_EXT_BOARD_CFG_MISMATCH");
            this.alarmSystemConfMotherboardType.DataPathAlarmConfig = new global::PrireLin.Frameworks.GUIBase.DataPath("AlarmConfig.ALARM_ON_OFF");
            this.alarmSystemConfMotherboardType.DataPathAlarmState = null;
            this.alarmSystemConfMotherboardType.DataPathValid = true;
            this.alarmSystemConfMotherboardType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.alarmSystemConfMotherboardType.LabelSettings.Visible = false;
            this.alarmSystemConfMotherboardType.Location = new global::System.Drawing.Point(182, 25);
            this.guiManager.SetManagedByGuiFramework(this.alarmSystemConfMotherboardType, true);
            this.alarmSystemConfMotherboardType.Name = "alarmSystemConfMotherboardType";
            this.alarmSystemConfMotherboardType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.alarmSystemConfMotherboardType.RootPathProvider = this.panelSystemLevel;
            this.alarmSystemConfMotherboardType.Size = new global::System.Drawing.Size(370, 16);
            this.alarmSystemConfMotherboardType.TabIndex = 3;
            // 
            // comboboxSystemConfExpectedMotherboardType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfExpectedMotherboardType, true);
            this.comboboxSystemConfExpectedMotherboardType.AutoSize = true;
            this.comboboxSystemConfExpectedMotherboardType.ComboboxOptions.Size = new global::System.Drawing.Size(297, 21);
            this.comboboxSystemConfExpectedMotherboardType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Board.C_EXT_BOARD_TYPE");
            this.comboboxSystemConfExpectedMotherboardType.DataPathValid = true;
            this.comboboxSystemConfExpectedMotherboardType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfExpectedMotherboardType.LabelSettings.FixedText = "Expected";
            this.comboboxSystemConfExpectedMotherboardType.LabelSettings.Text = global::PrireLin.Frameworks.GUIBase.LabelText.Static;
            this.comboboxSystemConfExpectedMotherboardType.LabelSettings.Width = 65;
            this.comboboxSystemConfExpectedMotherboardType.Location = new global::System.Drawing.Point(182, 0);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSystemConfExpectedMotherboardType, true);
            this.comboboxSystemConfExpectedMotherboardType.Name = "comboboxSystemConfExpectedMotherboardType";
            this.comboboxSystemConfExpectedMotherboardType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 4);
            this.comboboxSystemConfExpectedMotherboardType.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.comboboxSystemConfExpectedMotherboardType.RootPathProvider = this.panelSystemLevel;
            this.comboboxSystemConfExpectedMotherboardType.Size = new global::System.Drawing.Size(370, 25);
            this.comboboxSystemConfExpectedMotherboardType.TabIndex = 2;
            // 
            // sectionSystemConfGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemConfGeneral, true);
            this.sectionSystemConfGeneral.AutoSize = true;
            this.sectionSystemConfGeneral.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemConfGeneral.Controls.Add(this.comboboxSystemConfHistoryPeriod);
            this.sectionSystemConfGeneral.Controls.Add(this.comboboxSystemConfFieldbusType);
            this.sectionSystemConfGeneral.Controls.Add(this.textboxSystemConfTag);
            this.sectionSystemConfGeneral.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemConfGeneral.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemConfGeneral.HeaderCaption.Text = "General";
            this.sectionSystemConfGeneral.Location = new global::System.Drawing.Point(8, 8);
            this.sectionSystemConfGeneral.Name = "sectionSystemConfGeneral";
            this.sectionSystemConfGeneral.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemConfGeneral.Size = new global::System.Drawing.Size(584, 139);
            this.sectionSystemConfGeneral.TabIndex = 0;
            // 
            // comboboxSystemConfHistoryPeriod
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.AutoSize = true;
            this.comboboxSystemConfHistoryPeriod.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Management.C_HISTORY_PERIOD");
            this.comboboxSystemConfHistoryPeriod.DataPathValid = true;
            this.comboboxSystemConfHistoryPeriod.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfHistoryPeriod.Location = new global::System.Drawing.Point(16, 78);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.Name = "comboboxSystemConfHistoryPeriod";
            this.comboboxSystemConfHistoryPeriod.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.comboboxSystemConfHistoryPeriod.RootPathProvider = this.panelSystemLevel;
            this.comboboxSystemConfHistoryPeriod.Size = new global::System.Drawing.Size(552, 29);
            this.comboboxSystemConfHistoryPeriod.TabIndex = 3;
            // 
            // comboboxSystemConfFieldbusType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfFieldbusType, true);
            this.comboboxSystemConfFieldbusType.AutoSize = true;
            this.comboboxSystemConfFieldbusType.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Management.C_FIELDBUS_TYPE");
            this.comboboxSystemConfFieldbusType.DataPathValid = true;
            this.comboboxSystemConfFieldbusType.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfFieldbusType.Location = new global::System.Drawing.Point(16, 49);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSystemConfFieldbusType, true);
            this.comboboxSystemConfFieldbusType.Name = "comboboxSystemConfFieldbusType";
            this.comboboxSystemConfFieldbusType.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.comboboxSystemConfFieldbusType.RootPathProvider = this.panelSystemLevel;
            this.comboboxSystemConfFieldbusType.Size = new global::System.Drawing.Size(552, 29);
            this.comboboxSystemConfFieldbusType.TabIndex = 2;
            // 
            // textboxSystemConfTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.textboxSystemConfTag, true);
            this.textboxSystemConfTag.AutoSize = true;
            this.textboxSystemConfTag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.textboxSystemConfTag.DataPathValid = true;
            this.textboxSystemConfTag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.textboxSystemConfTag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.textboxSystemConfTag, true);
            this.textboxSystemConfTag.Name = "textboxSystemConfTag";
            this.textboxSystemConfTag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.textboxSystemConfTag.RootPathProvider = this.panelSystemLevel;
            this.textboxSystemConfTag.Size = new global::System.Drawing.Size(552, 28);
            this.textboxSystemConfTag.TabIndex = 1;
            this.textboxSystemConfTag.TextboxOptions.Size = new global::System.Drawing.Size(370, 20);
            // 
            // tabpageSystemSegmentConfiguration
            // 
            this.tabpageSystemSegmentConfiguration.AutoScroll = true;
            this.tabpageSystemSegmentConfiguration.Controls.Add(this.panelSystemSegmentConfiguration);
            this.tabpageSystemSegmentConfiguration.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabpageSystemSegmentConfiguration.Location = new global::System.Drawing.Point(0, 22);
            this.tabpageSystemSegmentConfiguration.Name = "tabpageSystemSegmentConfiguration";
            this.tabpageSystemSegmentConfiguration.Size = new global::System.Drawing.Size(921, 559);
            this.tabpageSystemSegmentConfiguration.TabIndex = 2;
            this.tabpageSystemSegmentConfiguration.Text = "Segment Configuration";
            // 
            // panelSystemSegmentConfiguration
            // 
            this.panelSystemSegmentConfiguration.AutoSize = true;
            this.panelSystemSegmentConfiguration.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment4);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment3);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment2);
            this.panelSystemSegmentConfiguration.Controls.Add(this.sectionSystemSegmentConfSegment1);
            this.panelSystemSegmentConfiguration.Location = new global::System.Drawing.Point(0, 0);
            this.panelSystemSegmentConfiguration.Name = "panelSystemSegmentConfiguration";
            this.panelSystemSegmentConfiguration.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelSystemSegmentConfiguration.Size = new global::System.Drawing.Size(600, 412);
            this.panelSystemSegmentConfiguration.TabIndex = 0;
            // 
            // sectionSystemSegmentConfSegment4
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment4, true);
            this.sectionSystemSegmentConfSegment4.AutoSize = true;
            this.sectionSystemSegmentConfSegment4.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.checkboxSystemSegmentConfSeg4Enabled);
            this.sectionSystemSegmentConfSegment4.Controls.Add(this.labelSystemSegmentConfSeg4Tag);
            this.sectionSystemSegmentConfSegment4.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment4.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment4.HeaderCaption.Text = "Segment 4";
            this.sectionSystemSegmentConfSegment4.Location = new global::System.Drawing.Point(8, 305);
            this.sectionSystemSegmentConfSegment4.Name = "sectionSystemSegmentConfSegment4";
            this.sectionSystemSegmentConfSegment4.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemSegmentConfSegment4.Size = new global::System.Drawing.Size(584, 99);
            this.sectionSystemSegmentConfSegment4.TabIndex = 3;
            // 
            // checkboxSystemSegmentConfSeg4Enabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg4Enabled, true);
            this.checkboxSystemSegmentConfSeg4Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg4Enabled.CheckboxOptions.Size = new global::System.Drawing.Size(528, 17);
            this.checkboxSystemSegmentConfSeg4Enabled.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.checkboxSystemSegmentConfSeg4Enabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.C_H1_ENABLE");
            this.checkboxSystemSegmentConfSeg4Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg4Enabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg4Enabled.LabelSettings.ShowColon = false;
            this.checkboxSystemSegmentConfSeg4Enabled.LabelSettings.Visible = false;
            this.checkboxSystemSegmentConfSeg4Enabled.Location = new global::System.Drawing.Point(16, 42);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSystemSegmentConfSeg4Enabled, true);
            this.checkboxSystemSegmentConfSeg4Enabled.Name = "checkboxSystemSegmentConfSeg4Enabled";
            this.checkboxSystemSegmentConfSeg4Enabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg4Enabled.RootPathProvider = this.panelSystemLevel;
            this.checkboxSystemSegmentConfSeg4Enabled.Size = new global::System.Drawing.Size(552, 25);
            this.checkboxSystemSegmentConfSeg4Enabled.TabIndex = 2;
            // 
            // labelSystemSegmentConfSeg4Tag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg4Tag, true);
            this.labelSystemSegmentConfSeg4Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg4Tag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[3].General.Tag");
            this.labelSystemSegmentConfSeg4Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg4Tag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg4Tag.LabelOptions.Size = new global::System.Drawing.Size(424, 13);
            this.labelSystemSegmentConfSeg4Tag.LabelSettings.Width = 120;
            this.labelSystemSegmentConfSeg4Tag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemSegmentConfSeg4Tag, true);
            this.labelSystemSegmentConfSeg4Tag.Name = "labelSystemSegmentConfSeg4Tag";
            this.labelSystemSegmentConfSeg4Tag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg4Tag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.labelSystemSegmentConfSeg4Tag.RootPathProvider = this.panelSystemLevel;
            this.labelSystemSegmentConfSeg4Tag.Size = new global::System.Drawing.Size(552, 21);
            this.labelSystemSegmentConfSeg4Tag.TabIndex = 1;
            // 
            // sectionSystemSegmentConfSegment3
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment3, true);
            this.sectionSystemSegmentConfSegment3.AutoSize = true;
            this.sectionSystemSegmentConfSegment3.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.checkboxSystemSegmentConfSeg3Enabled);
            this.sectionSystemSegmentConfSegment3.Controls.Add(this.labelSystemSegmentConfSeg3Tag);
            this.sectionSystemSegmentConfSegment3.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment3.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment3.HeaderCaption.Text = "Segment 3";
            this.sectionSystemSegmentConfSegment3.Location = new global::System.Drawing.Point(8, 206);
            this.sectionSystemSegmentConfSegment3.Name = "sectionSystemSegmentConfSegment3";
            this.sectionSystemSegmentConfSegment3.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemSegmentConfSegment3.Size = new global::System.Drawing.Size(584, 99);
            this.sectionSystemSegmentConfSegment3.TabIndex = 2;
            // 
            // checkboxSystemSegmentConfSeg3Enabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg3Enabled, true);
            this.checkboxSystemSegmentConfSeg3Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg3Enabled.CheckboxOptions.Size = new global::System.Drawing.Size(528, 17);
            this.checkboxSystemSegmentConfSeg3Enabled.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.checkboxSystemSegmentConfSeg3Enabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[2].General.C_H1_ENABLE");
            this.checkboxSystemSegmentConfSeg3Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg3Enabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg3Enabled.LabelSettings.ShowColon = false;
            this.checkboxSystemSegmentConfSeg3Enabled.LabelSettings.Visible = false;
            this.checkboxSystemSegmentConfSeg3Enabled.Location = new global::System.Drawing.Point(16, 42);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSystemSegmentConfSeg3Enabled, true);
            this.checkboxSystemSegmentConfSeg3Enabled.Name = "checkboxSystemSegmentConfSeg3Enabled";
            this.checkboxSystemSegmentConfSeg3Enabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg3Enabled.RootPathProvider = this.panelSystemLevel;
            this.checkboxSystemSegmentConfSeg3Enabled.Size = new global::System.Drawing.Size(552, 25);
            this.checkboxSystemSegmentConfSeg3Enabled.TabIndex = 2;
            // 
            // labelSystemSegmentConfSeg3Tag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg3Tag, true);
            this.labelSystemSegmentConfSeg3Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg3Tag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[2].General.Tag");
            this.labelSystemSegmentConfSeg3Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg3Tag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg3Tag.LabelOptions.Size = new global::System.Drawing.Size(424, 13);
            this.labelSystemSegmentConfSeg3Tag.LabelSettings.Width = 120;
            this.labelSystemSegmentConfSeg3Tag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemSegmentConfSeg3Tag, true);
            this.labelSystemSegmentConfSeg3Tag.Name = "labelSystemSegmentConfSeg3Tag";
            this.labelSystemSegmentConfSeg3Tag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg3Tag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.labelSystemSegmentConfSeg3Tag.RootPathProvider = this.panelSystemLevel;
            this.labelSystemSegmentConfSeg3Tag.Size = new global::System.Drawing.Size(552, 21);
            this.labelSystemSegmentConfSeg3Tag.TabIndex = 1;
            // 
            // sectionSystemSegmentConfSegment2
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment2, true);
            this.sectionSystemSegmentConfSegment2.AutoSize = true;
            this.sectionSystemSegmentConfSegment2.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.checkboxSystemSegmentConfSeg2Enabled);
            this.sectionSystemSegmentConfSegment2.Controls.Add(this.labelSystemSegmentConfSeg2Tag);
            this.sectionSystemSegmentConfSegment2.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment2.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment2.HeaderCaption.Text = "Segment 2";
            this.sectionSystemSegmentConfSegment2.Location = new global::System.Drawing.Point(8, 107);
            this.sectionSystemSegmentConfSegment2.Name = "sectionSystemSegmentConfSegment2";
            this.sectionSystemSegmentConfSegment2.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemSegmentConfSegment2.Size = new global::System.Drawing.Size(584, 99);
            this.sectionSystemSegmentConfSegment2.TabIndex = 1;
            // 
            // checkboxSystemSegmentConfSeg2Enabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg2Enabled, true);
            this.checkboxSystemSegmentConfSeg2Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg2Enabled.CheckboxOptions.Size = new global::System.Drawing.Size(528, 17);
            this.checkboxSystemSegmentConfSeg2Enabled.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.checkboxSystemSegmentConfSeg2Enabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[1].General.C_H1_ENABLE");
            this.checkboxSystemSegmentConfSeg2Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg2Enabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg2Enabled.LabelSettings.ShowColon = false;
            this.checkboxSystemSegmentConfSeg2Enabled.LabelSettings.Visible = false;
            this.checkboxSystemSegmentConfSeg2Enabled.Location = new global::System.Drawing.Point(16, 42);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSystemSegmentConfSeg2Enabled, true);
            this.checkboxSystemSegmentConfSeg2Enabled.Name = "checkboxSystemSegmentConfSeg2Enabled";
            this.checkboxSystemSegmentConfSeg2Enabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg2Enabled.RootPathProvider = this.panelSystemLevel;
            this.checkboxSystemSegmentConfSeg2Enabled.Size = new global::System.Drawing.Size(552, 25);
            this.checkboxSystemSegmentConfSeg2Enabled.TabIndex = 2;
            // 
            // labelSystemSegmentConfSeg2Tag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg2Tag, true);
            this.labelSystemSegmentConfSeg2Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg2Tag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[1].General.Tag");
            this.labelSystemSegmentConfSeg2Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg2Tag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg2Tag.LabelOptions.Size = new global::System.Drawing.Size(424, 13);
            this.labelSystemSegmentConfSeg2Tag.LabelSettings.Width = 120;
            this.labelSystemSegmentConfSeg2Tag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemSegmentConfSeg2Tag, true);
            this.labelSystemSegmentConfSeg2Tag.Name = "labelSystemSegmentConfSeg2Tag";
            this.labelSystemSegmentConfSeg2Tag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg2Tag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.labelSystemSegmentConfSeg2Tag.RootPathProvider = this.panelSystemLevel;
            this.labelSystemSegmentConfSeg2Tag.Size = new global::System.Drawing.Size(552, 21);
            this.labelSystemSegmentConfSeg2Tag.TabIndex = 1;
            // 
            // sectionSystemSegmentConfSegment1
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemSegmentConfSegment1, true);
            this.sectionSystemSegmentConfSegment1.AutoSize = true;
            this.sectionSystemSegmentConfSegment1.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.checkboxSystemSegmentConfSeg1Enabled);
            this.sectionSystemSegmentConfSegment1.Controls.Add(this.labelSystemSegmentConfSeg1Tag);
            this.sectionSystemSegmentConfSegment1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionSystemSegmentConfSegment1.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionSystemSegmentConfSegment1.HeaderCaption.Text = "Segment 1";
            this.sectionSystemSegmentConfSegment1.Location = new global::System.Drawing.Point(8, 8);
            this.sectionSystemSegmentConfSegment1.Name = "sectionSystemSegmentConfSegment1";
            this.sectionSystemSegmentConfSegment1.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemSegmentConfSegment1.Size = new global::System.Drawing.Size(584, 99);
            this.sectionSystemSegmentConfSegment1.TabIndex = 0;
            // 
            // checkboxSystemSegmentConfSeg1Enabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSystemSegmentConfSeg1Enabled, true);
            this.checkboxSystemSegmentConfSeg1Enabled.AutoSize = true;
            this.checkboxSystemSegmentConfSeg1Enabled.CheckboxOptions.Size = new global::System.Drawing.Size(528, 17);
            this.checkboxSystemSegmentConfSeg1Enabled.CheckboxOptions.Text = global::PrireLin.Frameworks.GUIBase.CaptionStyle.Add;
            this.checkboxSystemSegmentConfSeg1Enabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.C_H1_ENABLE");
            this.checkboxSystemSegmentConfSeg1Enabled.DataPathValid = true;
            this.checkboxSystemSegmentConfSeg1Enabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemSegmentConfSeg1Enabled.LabelSettings.ShowColon = false;
            this.checkboxSystemSegmentConfSeg1Enabled.LabelSettings.Visible = false;
            this.checkboxSystemSegmentConfSeg1Enabled.Location = new global::System.Drawing.Point(16, 42);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSystemSegmentConfSeg1Enabled, true);
            this.checkboxSystemSegmentConfSeg1Enabled.Name = "checkboxSystemSegmentConfSeg1Enabled";
            this.checkboxSystemSegmentConfSeg1Enabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.checkboxSystemSegmentConfSeg1Enabled.RootPathProvider = this.panelSystemLevel;
            this.checkboxSystemSegmentConfSeg1Enabled.Size = new global::System.Drawing.Size(552, 25);
            this.checkboxSystemSegmentConfSeg1Enabled.TabIndex = 2;
            // 
            // labelSystemSegmentConfSeg1Tag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemSegmentConfSeg1Tag, true);
            this.labelSystemSegmentConfSeg1Tag.AutoSize = true;
            this.labelSystemSegmentConfSeg1Tag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("Segment[0].General.Tag");
            this.labelSystemSegmentConfSeg1Tag.DataPathValid = true;
            this.labelSystemSegmentConfSeg1Tag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelSystemSegmentConfSeg1Tag.LabelOptions.Size = new global::System.Drawing.Size(424, 13);
            this.labelSystemSegmentConfSeg1Tag.LabelSettings.Width = 120;
            this.labelSystemSegmentConfSeg1Tag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemSegmentConfSeg1Tag, true);
            this.labelSystemSegmentConfSeg1Tag.Name = "labelSystemSegmentConfSeg1Tag";
            this.labelSystemSegmentConfSeg1Tag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelSystemSegmentConfSeg1Tag.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.EraseBand;
            this.labelSystemSegmentConfSeg1Tag.RootPathProvider = this.panelSystemLevel;
            this.labelSystemSegmentConfSeg1Tag.Size = new global::System.Drawing.Size(552, 21);
            this.labelSystemSegmentConfSeg1Tag.TabIndex = 1;
            // 
            // panelDisabledSegmentLevel
            // 
            this.panelDisabledSegmentLevel.AutoScroll = true;
            this.panelDisabledSegmentLevel.Controls.Add(this.panelDisabledSegmentSettings);
            this.panelDisabledSegmentLevel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.panelDisabledSegmentLevel.Location = new global::System.Drawing.Point(0, 0);
            this.panelDisabledSegmentLevel.Name = "panelDisabledSegmentLevel";
            this.panelDisabledSegmentLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelDisabledSegmentLevel.Size = new global::System.Drawing.Size(921, 581);
            this.panelDisabledSegmentLevel.TabIndex = 2;
            this.panelDisabledSegmentLevel.Visible = false;
            // 
            // panelDisabledSegmentSettings
            // 
            this.panelDisabledSegmentSettings.AutoSize = true;
            this.panelDisabledSegmentSettings.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsDiagnostics);
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsConfiguration);
            this.panelDisabledSegmentSettings.Controls.Add(this.sectionDisabledSegmentSettingsGeneral);
            this.panelDisabledSegmentSettings.Location = new global::System.Drawing.Point(0, 0);
            this.panelDisabledSegmentSettings.Name = "panelDisabledSegmentSettings";
            this.panelDisabledSegmentSettings.Padding = new global::System.Windows.Forms.Padding(8);
            this.panelDisabledSegmentSettings.Size = new global::System.Drawing.Size(600, 228);
            this.panelDisabledSegmentSettings.TabIndex = 0;
            // 
            // sectionDisabledSegmentSettingsDiagnostics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsDiagnostics, true);
            this.sectionDisabledSegmentSettingsDiagnostics.AutoSize = true;
            this.sectionDisabledSegmentSettingsDiagnostics.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionDisabledSegmentSettingsDiagnostics.Controls.Add(this.messageareaDisabledSegmentDiagnostics);
            this.sectionDisabledSegmentSettingsDiagnostics.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsDiagnostics.HeaderCaption.Text = "Segment Diagnostics";
            this.sectionDisabledSegmentSettingsDiagnostics.Location = new global::System.Drawing.Point(8, 175);
            this.sectionDisabledSegmentSettingsDiagnostics.Name = "sectionDisabledSegmentSettingsDiagnostics";
            this.sectionDisabledSegmentSettingsDiagnostics.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 24);
            this.sectionDisabledSegmentSettingsDiagnostics.Size = new global::System.Drawing.Size(584, 45);
            this.sectionDisabledSegmentSettingsDiagnostics.TabIndex = 2;
            // 
            // messageareaDisabledSegmentDiagnostics
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaDisabledSegmentDiagnostics, true);
            this.messageareaDisabledSegmentDiagnostics.AutoSize = true;
            this.messageareaDisabledSegmentDiagnostics.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.messageareaDisabledSegmentDiagnostics.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.messageareaDisabledSegmentDiagnostics.Location = new global::System.Drawing.Point(16, 21);
            this.messageareaDisabledSegmentDiagnostics.Name = "messageareaDisabledSegmentDiagnostics";
            this.messageareaDisabledSegmentDiagnostics.Size = new global::System.Drawing.Size(552, 0);
            this.messageareaDisabledSegmentDiagnostics.TabIndex = 1;
            // 
            // sectionDisabledSegmentSettingsConfiguration
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsConfiguration, true);
            this.sectionDisabledSegmentSettingsConfiguration.AutoSize = true;
            this.sectionDisabledSegmentSettingsConfiguration.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionDisabledSegmentSettingsConfiguration.Controls.Add(this.radiogroupDisabledSegmentDiagnosticsEnabled);
            this.sectionDisabledSegmentSettingsConfiguration.DataPathValid = true;
            this.sectionDisabledSegmentSettingsConfiguration.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsConfiguration.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsConfiguration.HeaderCaption.Text = "Segment Configuration";
            this.sectionDisabledSegmentSettingsConfiguration.Location = new global::System.Drawing.Point(8, 85);
            this.sectionDisabledSegmentSettingsConfiguration.Name = "sectionDisabledSegmentSettingsConfiguration";
            this.sectionDisabledSegmentSettingsConfiguration.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionDisabledSegmentSettingsConfiguration.Size = new global::System.Drawing.Size(584, 90);
            this.sectionDisabledSegmentSettingsConfiguration.TabIndex = 1;
            // 
            // radiogroupDisabledSegmentDiagnosticsEnabled
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.radiogroupDisabledSegmentDiagnosticsEnabled, true);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.AutoSize = true;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.C_H1_ENABLE");
            this.radiogroupDisabledSegmentDiagnosticsEnabled.DataPathValid = true;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.GroupOptions.Size = new global::System.Drawing.Size(370, 29);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.LineAlignment = global::PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.radiogroupDisabledSegmentDiagnosticsEnabled, true);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Name = "radiogroupDisabledSegmentDiagnosticsEnabled";
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.RootPathProvider = this.panelDisabledSegmentLevel;
            this.radiogroupDisabledSegmentDiagnosticsEnabled.Size = new global::System.Drawing.Size(552, 37);
            this.radiogroupDisabledSegmentDiagnosticsEnabled.TabIndex = 1;
            // 
            // sectionDisabledSegmentSettingsGeneral
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDisabledSegmentSettingsGeneral, true);
            this.sectionDisabledSegmentSettingsGeneral.AutoSize = true;
            this.sectionDisabledSegmentSettingsGeneral.AutoSizeDirection = global::PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
            this.sectionDisabledSegmentSettingsGeneral.Controls.Add(this.labelDisabledSegmentTag);
            this.sectionDisabledSegmentSettingsGeneral.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.sectionDisabledSegmentSettingsGeneral.HeaderCaption.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.sectionDisabledSegmentSettingsGeneral.HeaderCaption.Text = "General";
            this.sectionDisabledSegmentSettingsGeneral.Location = new global::System.Drawing.Point(8, 8);
            this.sectionDisabledSegmentSettingsGeneral.Name = "sectionDisabledSegmentSettingsGeneral";
            this.sectionDisabledSegmentSettingsGeneral.PaddingInner = new global::System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionDisabledSegmentSettingsGeneral.Size = new global::System.Drawing.Size(584, 77);
            this.sectionDisabledSegmentSettingsGeneral.TabIndex = 0;
            // 
            // labelDisabledSegmentTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelDisabledSegmentTag, true);
            this.labelDisabledSegmentTag.AutoSize = true;
            this.labelDisabledSegmentTag.DataPath = new global::PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.labelDisabledSegmentTag.DataPathValid = true;
            this.labelDisabledSegmentTag.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.labelDisabledSegmentTag.LabelOptions.Size = new global::System.Drawing.Size(370, 13);
            this.labelDisabledSegmentTag.Location = new global::System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelDisabledSegmentTag, true);
            this.labelDisabledSegmentTag.Name = "labelDisabledSegmentTag";
            this.labelDisabledSegmentTag.Padding = new global::PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.labelDisabledSegmentTag.RootPathProvider = this.panelDisabledSegmentLevel;
            this.labelDisabledSegmentTag.Size = new global::System.Drawing.Size(552, 24);
            this.labelDisabledSegmentTag.TabIndex = 1;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // OfflineGui
            // 
            this.Name = "OfflineGui";
            this.Size = new global::System.Drawing.Size(1176, 744);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
            this.taskpaneNavigationArea.ResumeLayout(false);
            this.expandoAdmNavigation.ResumeLayout(false);
            this.expandoRelatedTasks.ResumeLayout(false);
            this.panelApplicationArea.ResumeLayout(false);
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelConfiguredNodeLevel)).EndInit();
            this.panelConfiguredNodeLevel.ResumeLayout(false);
            this.panelConfiguredNodeLevel.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelConfiguredNodeSettings)).EndInit();
            this.panelConfiguredNodeSettings.ResumeLayout(false);
            this.panelConfiguredNodeSettings.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsSettings)).EndInit();
            this.sectionConfNodesSettingsSettings.ResumeLayout(false);
            this.sectionConfNodesSettingsSettings.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridConfNodesSettingsSignalLevel)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmeditorCouplerAlarm)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmeditorCouplerWarning)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsDeviceInfo)).EndInit();
            this.sectionConfNodesSettingsDeviceInfo.ResumeLayout(false);
            this.sectionConfNodesSettingsDeviceInfo.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsDeviceId)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsFFDeviceRevision)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceFunction)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelConfNodesSettingsFFDeviceManufacturer)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionConfNodesSettingsGeneral)).EndInit();
            this.sectionConfNodesSettingsGeneral.ResumeLayout(false);
            this.sectionConfNodesSettingsGeneral.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsTag)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxConfNodesSettingsAddress)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentLevel)).EndInit();
            this.panelSegmentLevel.ResumeLayout(false);
            ((global::System.ComponentModel.@ISupportInitialize)(this.tabcontrolSegmentLevel)).EndInit();
            this.tabcontrolSegmentLevel.ResumeLayout(false);
            this.tabpageSegmentConfiguration.ResumeLayout(false);
            this.tabpageSegmentConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentConfiguration)).EndInit();
            this.panelSegmentConfiguration.ResumeLayout(false);
            this.panelSegmentConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationPhysicalLayer)).EndInit();
            this.sectionSegmentConfigurationPhysicalLayer.ResumeLayout(false);
            this.sectionSegmentConfigurationPhysicalLayer.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridSegmentConfMeasurements)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationPowerSupplies)).EndInit();
            this.sectionSegmentConfigurationPowerSupplies.ResumeLayout(false);
            this.sectionSegmentConfigurationPowerSupplies.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentTrunkAlarm)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleMismatch)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleBFailure)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleAFailure)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSegmentConfModuleBProperties)).EndInit();
            this.containerSegmentConfModuleBProperties.ResumeLayout(false);
            this.containerSegmentConfModuleBProperties.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleBTypeMismatch)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSegmentConfExpectedModuleBType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSegmentConfModuleAProperties)).EndInit();
            this.containerSegmentConfModuleAProperties.ResumeLayout(false);
            this.containerSegmentConfModuleAProperties.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSegmentConfModuleATypeMismatch)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSegmentConfExpectedModuleAType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentConfigurationGeneral)).EndInit();
            this.sectionSegmentConfigurationGeneral.ResumeLayout(false);
            this.sectionSegmentConfigurationGeneral.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.radiogroupSegmentConfDiagnosticsEnabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxSegmentConfTag)).EndInit();
            this.tabpageSegmentTopologySettings.ResumeLayout(false);
            this.tabpageSegmentTopologySettings.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentTopologySettings)).EndInit();
            this.panelSegmentTopologySettings.ResumeLayout(false);
            this.panelSegmentTopologySettings.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.expertTopology)).EndInit();
            this.tabpageSegmentFieldDevices.ResumeLayout(false);
            this.tabpageSegmentFieldDevices.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSegmentFieldDevices)).EndInit();
            this.panelSegmentFieldDevices.ResumeLayout(false);
            this.panelSegmentFieldDevices.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentFieldDevicesConfigured)).EndInit();
            this.sectionSegmentFieldDevicesConfigured.ResumeLayout(false);
            ((global::System.ComponentModel.@ISupportInitialize)(this.configuredNodesEditor)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSegmentFieldDevicesGeneral)).EndInit();
            this.sectionSegmentFieldDevicesGeneral.ResumeLayout(false);
            this.sectionSegmentFieldDevicesGeneral.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxFieldDevicesMeasureConfiguredOnly)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmFieldDevicesConfiguredInactiveDevice)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmFieldDevicesUnconfiguredActiveDevice)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemLevel)).EndInit();
            this.panelSystemLevel.ResumeLayout(false);
            ((global::System.ComponentModel.@ISupportInitialize)(this.tabcontrolSystemLevel)).EndInit();
            this.tabcontrolSystemLevel.ResumeLayout(false);
            this.tabpageSystemConfiguration.ResumeLayout(false);
            this.tabpageSystemConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemConfiguration)).EndInit();
            this.panelSystemConfiguration.ResumeLayout(false);
            this.panelSystemConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfPowerSupplies)).EndInit();
            this.sectionSystemConfPowerSupplies.ResumeLayout(false);
            this.sectionSystemConfPowerSupplies.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.gridSystemConfMotherboardVoltages)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfMotherboard)).EndInit();
            this.sectionSystemConfMotherboard.ResumeLayout(false);
            this.sectionSystemConfMotherboard.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.containerSystemConfMotherboardType)).EndInit();
            this.containerSystemConfMotherboardType.ResumeLayout(false);
            this.containerSystemConfMotherboardType.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.alarmSystemConfMotherboardType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfExpectedMotherboardType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemConfGeneral)).EndInit();
            this.sectionSystemConfGeneral.ResumeLayout(false);
            this.sectionSystemConfGeneral.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.comboboxSystemConfFieldbusType)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.textboxSystemConfTag)).EndInit();
            this.tabpageSystemSegmentConfiguration.ResumeLayout(false);
            this.tabpageSystemSegmentConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelSystemSegmentConfiguration)).EndInit();
            this.panelSystemSegmentConfiguration.ResumeLayout(false);
            this.panelSystemSegmentConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).EndInit();
            this.sectionSystemSegmentConfSegment4.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment4.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg4Enabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).EndInit();
            this.sectionSystemSegmentConfSegment3.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment3.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg3Enabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).EndInit();
            this.sectionSystemSegmentConfSegment2.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment2.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg2Enabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).EndInit();
            this.sectionSystemSegmentConfSegment1.ResumeLayout(false);
            this.sectionSystemSegmentConfSegment1.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.checkboxSystemSegmentConfSeg1Enabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelDisabledSegmentLevel)).EndInit();
            this.panelDisabledSegmentLevel.ResumeLayout(false);
            this.panelDisabledSegmentLevel.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.panelDisabledSegmentSettings)).EndInit();
            this.panelDisabledSegmentSettings.ResumeLayout(false);
            this.panelDisabledSegmentSettings.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsDiagnostics)).EndInit();
            this.sectionDisabledSegmentSettingsDiagnostics.ResumeLayout(false);
            this.sectionDisabledSegmentSettingsDiagnostics.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsConfiguration)).EndInit();
            this.sectionDisabledSegmentSettingsConfiguration.ResumeLayout(false);
            this.sectionDisabledSegmentSettingsConfiguration.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.radiogroupDisabledSegmentDiagnosticsEnabled)).EndInit();
            ((global::System.ComponentModel.@ISupportInitialize)(this.sectionDisabledSegmentSettingsGeneral)).EndInit();
            this.sectionDisabledSegmentSettingsGeneral.ResumeLayout(false);
            this.sectionDisabledSegmentSettingsGeneral.PerformLayout();
            ((global::System.ComponentModel.@ISupportInitialize)(this.labelDisabledSegmentTag)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
