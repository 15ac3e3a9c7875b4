/*
 * Creates and nests the online form's controls with layout suspended, then hands further setup to
 * helpers.
 */
using Briririx.Adm.Controls;

namespace Briririx.Adm.Gui.Online {
    public partial class OnlineGui :
        PrireLin.Frameworks.GUIBase.BaseControls.BaseForm {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationArea = new Adm.Controls.IdentificationArea.IdentificationAreaOnline();
            this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoAdmNavigation = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.treeviewDeviceNavigation = new Adm.Controls.DeviceNavigation.DeviceNavigationTreeviewOnline();
            this.uiModeController = new Adm.Controls.UIModeController.UIModeController(this.components);
            this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskitemStartCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemDiagnosis = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemMonitoring = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemOscilloscope = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemHistoryExport = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemSnapshotExplorer = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.splitterNavigationAreaResize = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.panelSystemLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.tabcontrolSystemLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageSystemOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemOverviewSegment4Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment4Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment3Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment3Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment2Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment2Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment1Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment1Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSystemDiag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSystemDiag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.tabpageSystemInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemInformation = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemInfoDeviceIdentification = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemInfoFlashLed = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.sectionSystemInfoDeviceOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelSystemInfoFieldbusType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoSoftwareRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoSerialNo = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.tabpageSystemConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemConfPowerSupplies = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelSystemConfVoltageReset = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandSystemConfVoltageReset = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.gridSystemConfMotherboardVoltages = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.sectionSystemConfMotherboard = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.containerSystemConfMotherboardType = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSystemConfMotherboardType = new Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSystemConfExpectedMotherboardType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSystemConfDetectedMotherboardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemConfGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.comboboxSystemConfHistoryPeriod = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.comboboxSystemConfFieldbusType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.textboxSystemConfTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.tabpageSystemSegmentConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSystemSegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemSegmentConfSegment4 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg4Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg4Tag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment3 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg3Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg3Tag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment2 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg2Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg2Tag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSystemSegmentConfSegment1 = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemSegmentConfSeg1Enabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.labelSystemSegmentConfSeg1Tag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelSegmentLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.tabcontrolSegmentLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageSegmentOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentOverviewDiagnostics = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSegmentOverviewDiagnostics = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSegmentOverviewGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelSegmentOverviewActiveFieldDevices = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.imageSegmentOverviewTrunkAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.imageSegmentOverviewCommActive = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.labelSegmentOverviewTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.tabpageSegmentConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentConfigurationPhysicalLayer = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelSegmentConfPhysicalLayerAlarmsReset = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandSegmentConfPhysicalLayerAlarmsReset = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.gridSegmentConfMeasurements = new Briririx.Adm.Controls.Parameterization.Online.SegmentConfMeasurements();
            this.sectionSegmentConfigurationPowerSupplies = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.alarmSegmentTrunkAlarm = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleMismatch = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleBFailure = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmSegmentConfModuleAFailure = new Briririx.Adm.Controls.AlarmEditorControl();
            this.containerSegmentConfModuleBProperties = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSegmentConfModuleBTypeMismatch = new Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSegmentConfExpectedModuleBType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSegmentConfDetectedModuleBType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.containerSegmentConfModuleAProperties = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.alarmSegmentConfModuleATypeMismatch = new Briririx.Adm.Controls.AlarmEditorControl();
            this.comboboxSegmentConfExpectedModuleAType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.labelSegmentConfDetectedModuleAType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionSegmentConfigurationGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.radiogroupSegmentConfDiagnosticsEnabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.textboxSegmentConfTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.tabpageSegmentTopologySettings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentTopologySettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.expertTopology = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
            this.tabpageSegmentFieldDevices = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelSegmentFieldDevices = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentFieldDevicesUnconfigured = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.unconfiguredNodesEditor = new Briririx.Adm.Controls.NodeEditors.UnconfiguredNodesEditor();
            this.sectionSegmentFieldDevicesConfigured = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.configuredNodesEditor = new Briririx.Adm.Controls.NodeEditors.ConfiguredNodesEditor();
            this.sectionSegmentFieldDevicesGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxFieldDevicesMeasureConfiguredOnly = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.alarmFieldDevicesConfiguredInactiveDevice = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmFieldDevicesUnconfiguredActiveDevice = new Briririx.Adm.Controls.AlarmEditorControl();
            this.panelDisabledSegmentLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelDisabledSegmentSettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionDisabledSegmentSettingsDiagnostics = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaDisabledSegmentDiagnostics = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionDisabledSegmentSettingsConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.radiogroupDisabledSegmentDiagnosticsEnabled = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup();
            this.sectionDisabledSegmentSettingsGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelDisabledSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelConfiguredNodeLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelConfiguredNodeSettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionConfNodesSettingsSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelConfNodesResetMeasuredData = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandConfNodesResetMeasuredData = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.gridConfNodesSettingsSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.alarmeditorCouplerAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.alarmeditorCouplerWarning = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.enumPicturebox1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.sectionConfNodesSettingsMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelConfNodesSettingsJitterLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsNoiseLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsPolarity = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelConfNodesResetLLAppearances = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandConfNodesResetLLAppearances = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.labelConfNodesSettingsLLAppearances = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsNoMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionConfNodesSettingsDeviceInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.textboxConfNodesSettingsDeviceId = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.textboxConfNodesSettingsFFDeviceRevision = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.labelConfNodesSettingsFFDeviceFunction = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsFFDeviceType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelConfNodesSettingsFFDeviceManufacturer = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionConfNodesSettingsGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.containerConfNodesSettingsDeviceState = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.panelConfNodesSettingsDeviceState = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.imageConfNodesSettingsDeviceIsLAS = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.imageConfNodesSettingsDeviceActive = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.textboxConfNodesSettingsTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.textboxConfNodesSettingsAddress = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.panelApplicationArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.panelUnconfiguredNodeLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.panelUnconfiguredNodeSettings = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionUnconfNodesSettingsMeasurements = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.enumPictureboxUnconfNodesCouplerAlarmsDetectionState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.labelUnconfNodesSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelUnconfNodesJitterLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelUnconfNodesNoiseLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelUnconfNodesPolarity = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.panelUnconfNodesResetLLAppearances = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandUnconfNodesResetLLAppearances = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.labelUnconfNodesLLAppearances = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.sectionUnconfNodesSettingsGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.containerUnconfNodesSettingsDeviceState = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.panelUnconfNodesSettingsDeviceState = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.imageUnconfNodesDeviceIsLAS = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.imageUnconfNodesDeviceActive = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.textboxUnconfNodesAddress = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
            this.taskpaneNavigationArea.SuspendLayout();
            this.expandoAdmNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiModeController)).BeginInit();
            this.expandoRelatedTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemLevel)).BeginInit();
            this.panelSystemLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolSystemLevel)).BeginInit();
            this.tabcontrolSystemLevel.SuspendLayout();
            this.tabpageSystemOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemOverview)).BeginInit();
            this.panelSystemOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment4Diag)).BeginInit();
            this.sectionSystemOverviewSegment4Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment3Diag)).BeginInit();
            this.sectionSystemOverviewSegment3Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment2Diag)).BeginInit();
            this.sectionSystemOverviewSegment2Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment1Diag)).BeginInit();
            this.sectionSystemOverviewSegment1Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSystemDiag)).BeginInit();
            this.sectionSystemOverviewSystemDiag.SuspendLayout();
            this.tabpageSystemInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemInformation)).BeginInit();
            this.panelSystemInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemInfoDeviceIdentification)).BeginInit();
            this.sectionSystemInfoDeviceIdentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemInfoFlashLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemInfoDeviceOverview)).BeginInit();
            this.sectionSystemInfoDeviceOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoFieldbusType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoStRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSoftwareRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceTag)).BeginInit();
            this.tabpageSystemConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemConfiguration)).BeginInit();
            this.panelSystemConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemConfPowerSupplies)).BeginInit();
            this.sectionSystemConfPowerSupplies.SuspendLayout();
            this.panelSystemConfVoltageReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandSystemConfVoltageReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSystemConfMotherboardVoltages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemConfMotherboard)).BeginInit();
            this.sectionSystemConfMotherboard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerSystemConfMotherboardType)).BeginInit();
            this.containerSystemConfMotherboardType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSystemConfMotherboardType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfExpectedMotherboardType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemConfDetectedMotherboardType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemConfGeneral)).BeginInit();
            this.sectionSystemConfGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfFieldbusType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxSystemConfTag)).BeginInit();
            this.tabpageSystemSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSystemSegmentConfiguration)).BeginInit();
            this.panelSystemSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment4)).BeginInit();
            this.sectionSystemSegmentConfSegment4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg4Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg4Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment3)).BeginInit();
            this.sectionSystemSegmentConfSegment3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg3Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg3Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment2)).BeginInit();
            this.sectionSystemSegmentConfSegment2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg2Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg2Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemSegmentConfSegment1)).BeginInit();
            this.sectionSystemSegmentConfSegment1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemSegmentConfSeg1Enabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemSegmentConfSeg1Tag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSegmentLevel)).BeginInit();
            this.panelSegmentLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolSegmentLevel)).BeginInit();
            this.tabcontrolSegmentLevel.SuspendLayout();
            this.tabpageSegmentOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSegmentOverview)).BeginInit();
            this.panelSegmentOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentOverviewDiagnostics)).BeginInit();
            this.sectionSegmentOverviewDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentOverviewGeneral)).BeginInit();
            this.sectionSegmentOverviewGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentOverviewActiveFieldDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageSegmentOverviewTrunkAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageSegmentOverviewCommActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentOverviewTag)).BeginInit();
            this.tabpageSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSegmentConfiguration)).BeginInit();
            this.panelSegmentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentConfigurationPhysicalLayer)).BeginInit();
            this.sectionSegmentConfigurationPhysicalLayer.SuspendLayout();
            this.panelSegmentConfPhysicalLayerAlarmsReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandSegmentConfPhysicalLayerAlarmsReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSegmentConfMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentConfigurationPowerSupplies)).BeginInit();
            this.sectionSegmentConfigurationPowerSupplies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentTrunkAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentConfModuleMismatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentConfModuleBFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentConfModuleAFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerSegmentConfModuleBProperties)).BeginInit();
            this.containerSegmentConfModuleBProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentConfModuleBTypeMismatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSegmentConfExpectedModuleBType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentConfDetectedModuleBType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerSegmentConfModuleAProperties)).BeginInit();
            this.containerSegmentConfModuleAProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmSegmentConfModuleATypeMismatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSegmentConfExpectedModuleAType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSegmentConfDetectedModuleAType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentConfigurationGeneral)).BeginInit();
            this.sectionSegmentConfigurationGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupSegmentConfDiagnosticsEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxSegmentConfTag)).BeginInit();
            this.tabpageSegmentTopologySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSegmentTopologySettings)).BeginInit();
            this.panelSegmentTopologySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
            this.tabpageSegmentFieldDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSegmentFieldDevices)).BeginInit();
            this.panelSegmentFieldDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentFieldDevicesUnconfigured)).BeginInit();
            this.sectionSegmentFieldDevicesUnconfigured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unconfiguredNodesEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentFieldDevicesConfigured)).BeginInit();
            this.sectionSegmentFieldDevicesConfigured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.configuredNodesEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentFieldDevicesGeneral)).BeginInit();
            this.sectionSegmentFieldDevicesGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxFieldDevicesMeasureConfiguredOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmFieldDevicesConfiguredInactiveDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmFieldDevicesUnconfiguredActiveDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDisabledSegmentLevel)).BeginInit();
            this.panelDisabledSegmentLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDisabledSegmentSettings)).BeginInit();
            this.panelDisabledSegmentSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDisabledSegmentSettingsDiagnostics)).BeginInit();
            this.sectionDisabledSegmentSettingsDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDisabledSegmentSettingsConfiguration)).BeginInit();
            this.sectionDisabledSegmentSettingsConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiogroupDisabledSegmentDiagnosticsEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDisabledSegmentSettingsGeneral)).BeginInit();
            this.sectionDisabledSegmentSettingsGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelDisabledSegmentTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConfiguredNodeLevel)).BeginInit();
            this.panelConfiguredNodeLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelConfiguredNodeSettings)).BeginInit();
            this.panelConfiguredNodeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfNodesSettingsSettings)).BeginInit();
            this.sectionConfNodesSettingsSettings.SuspendLayout();
            this.panelConfNodesResetMeasuredData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandConfNodesResetMeasuredData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfNodesSettingsSignalLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmeditorCouplerAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmeditorCouplerWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumPicturebox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfNodesSettingsMeasurements)).BeginInit();
            this.sectionConfNodesSettingsMeasurements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsJitterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsNoiseLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsPolarity)).BeginInit();
            this.panelConfNodesResetLLAppearances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandConfNodesResetLLAppearances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsLLAppearances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsNoMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfNodesSettingsDeviceInfo)).BeginInit();
            this.sectionConfNodesSettingsDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textboxConfNodesSettingsDeviceId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxConfNodesSettingsFFDeviceRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsFFDeviceFunction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsFFDeviceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConfNodesSettingsFFDeviceManufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionConfNodesSettingsGeneral)).BeginInit();
            this.sectionConfNodesSettingsGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerConfNodesSettingsDeviceState)).BeginInit();
            this.containerConfNodesSettingsDeviceState.SuspendLayout();
            this.panelConfNodesSettingsDeviceState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageConfNodesSettingsDeviceIsLAS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageConfNodesSettingsDeviceActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxConfNodesSettingsTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxConfNodesSettingsAddress)).BeginInit();
            this.panelApplicationArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelUnconfiguredNodeLevel)).BeginInit();
            this.panelUnconfiguredNodeLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelUnconfiguredNodeSettings)).BeginInit();
            this.panelUnconfiguredNodeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionUnconfNodesSettingsMeasurements)).BeginInit();
            this.sectionUnconfNodesSettingsMeasurements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxUnconfNodesCouplerAlarmsDetectionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnconfNodesSignalLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnconfNodesJitterLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnconfNodesNoiseLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnconfNodesPolarity)).BeginInit();
            this.panelUnconfNodesResetLLAppearances.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandUnconfNodesResetLLAppearances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelUnconfNodesLLAppearances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionUnconfNodesSettingsGeneral)).BeginInit();
            this.sectionUnconfNodesSettingsGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerUnconfNodesSettingsDeviceState)).BeginInit();
            this.containerUnconfNodesSettingsDeviceState.SuspendLayout();
            this.panelUnconfNodesSettingsDeviceState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageUnconfNodesDeviceIsLAS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageUnconfNodesDeviceActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxUnconfNodesAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.OfflineUserTool;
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
            this.messageArea.Size = new System.Drawing.Size(1176, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new System.Drawing.Size(1176, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(1087, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.panelApplicationArea);
            this.panelContent.Controls.Add(this.splitterNavigationAreaResize);
            this.panelContent.Controls.Add(this.taskpaneNavigationArea);
            this.panelContent.Location = new System.Drawing.Point(0, 93);
            this.panelContent.Size = new System.Drawing.Size(1176, 583);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 676);
            this.panelActionArea.Size = new System.Drawing.Size(1176, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.OkCancel;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Close;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Ok;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(1176, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
            this.identificationArea.BackColor = System.Drawing.Color.White;
            this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
            this.identificationArea.Name = "identificationArea";
            this.identificationArea.Size = new System.Drawing.Size(1176, 58);
            this.identificationArea.TabIndex = 0;
            // 
            // taskpaneNavigationArea
            // 
            this.taskpaneNavigationArea.AutoScroll = true;
            this.taskpaneNavigationArea.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskpaneNavigationArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskpaneNavigationArea.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoAdmNavigation,
            this.expandoRelatedTasks});
            this.taskpaneNavigationArea.Location = new System.Drawing.Point(0, 0);
            this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
            this.taskpaneNavigationArea.Size = new System.Drawing.Size(248, 581);
            this.taskpaneNavigationArea.TabIndex = 0;
            // 
            // expandoAdmNavigation
            // 
            this.expandoAdmNavigation.CanCollapse = false;
            this.expandoAdmNavigation.CustomSettings.SpecialPadding = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Padding(3, 3, 3, 3);
            this.expandoAdmNavigation.Items.AddRange(new System.Windows.Forms.Control[] {
            this.treeviewDeviceNavigation});
            this.expandoAdmNavigation.Location = new System.Drawing.Point(12, 12);
            this.expandoAdmNavigation.Name = "expandoAdmNavigation";
            this.expandoAdmNavigation.Size = new System.Drawing.Size(224, 403);
            this.expandoAdmNavigation.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FillAvailableSpace;
            this.expandoAdmNavigation.SpecialGroup = true;
            this.expandoAdmNavigation.TabIndex = 0;
            this.expandoAdmNavigation.Text = "Device Navigation";
            // 
            // treeviewDeviceNavigation
            // 
            this.treeviewDeviceNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewDeviceNavigation.Location = new System.Drawing.Point(4, 26);
            this.guiManager.SetManagedByGuiFramework(this.treeviewDeviceNavigation, true);
            this.treeviewDeviceNavigation.Name = "treeviewDeviceNavigation";
            this.treeviewDeviceNavigation.Size = new System.Drawing.Size(216, 373);
            this.treeviewDeviceNavigation.TabIndex = 0;
            this.treeviewDeviceNavigation.UiModeController = this.uiModeController;
            this.treeviewDeviceNavigation.DeviceLevelChanged += new Briririx.Adm.Controls.DeviceNavigation.DeviceLevelChangedEventHandler(this.TreeviewDeviceNavigation_DeviceLevelChanged);
            // 
            // uiModeController
            // 
            this.uiModeController.InitialDevicePart = Briririx.Adm.Controls.UIModeController.DesiredSegment.System;
            this.guiManager.SetManagedByGuiFramework(this.uiModeController, true);
            this.uiModeController.MaySwitchToDisabledSegments = true;
            this.uiModeController.UIModeDataPath = new PrireLin.Frameworks.GUIBase.DataPath("UIMode");
            // 
            // expandoRelatedTasks
            // 
            this.expandoRelatedTasks.AutoLayout = true;
            this.expandoRelatedTasks.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskitemStartCommissioning,
            this.taskitemDiagnosis,
            this.taskitemMonitoring,
            this.taskitemOscilloscope,
            this.taskitemHistoryExport,
            this.taskitemSnapshotExplorer});
            this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 427);
            this.expandoRelatedTasks.Name = "expandoRelatedTasks";
            this.expandoRelatedTasks.Size = new System.Drawing.Size(224, 142);
            this.expandoRelatedTasks.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.FillRemainingSpace;
            this.expandoRelatedTasks.TabIndex = 1;
            this.expandoRelatedTasks.Text = "Related Tasks";
            // 
            // taskitemStartCommissioning
            // 
            this.taskitemStartCommissioning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.taskitemStartCommissioning.Location = new System.Drawing.Point(13, 33);
            this.taskitemStartCommissioning.Name = "taskitemStartCommissioning";
            this.taskitemStartCommissioning.Size = new System.Drawing.Size(198, 13);
            this.taskitemStartCommissioning.TabIndex = 0;
            this.taskitemStartCommissioning.Text = "Commissioning...";
            this.taskitemStartCommissioning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.taskitemStartCommissioning.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemDiagnosis
            // 
            this.taskitemDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.taskitemDiagnosis.Location = new System.Drawing.Point(13, 50);
            this.taskitemDiagnosis.Name = "taskitemDiagnosis";
            this.taskitemDiagnosis.Size = new System.Drawing.Size(198, 13);
            this.taskitemDiagnosis.TabIndex = 1;
            this.taskitemDiagnosis.Text = "Diagnosis...";
            this.taskitemDiagnosis.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.taskitemDiagnosis.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemMonitoring
            // 
            this.taskitemMonitoring.Location = new System.Drawing.Point(13, 67);
            this.taskitemMonitoring.Name = "taskitemMonitoring";
            this.taskitemMonitoring.Size = new System.Drawing.Size(198, 13);
            this.taskitemMonitoring.TabIndex = 2;
            this.taskitemMonitoring.Text = "Segment Monitoring...";
            this.taskitemMonitoring.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemOscilloscope
            // 
            this.taskitemOscilloscope.Location = new System.Drawing.Point(13, 84);
            this.taskitemOscilloscope.Name = "taskitemOscilloscope";
            this.taskitemOscilloscope.Size = new System.Drawing.Size(198, 13);
            this.taskitemOscilloscope.TabIndex = 3;
            this.taskitemOscilloscope.Text = "Fieldbus Oscilloscope...";
            this.taskitemOscilloscope.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemHistoryExport
            // 
            this.taskitemHistoryExport.Location = new System.Drawing.Point(13, 101);
            this.taskitemHistoryExport.Name = "taskitemHistoryExport";
            this.taskitemHistoryExport.Size = new System.Drawing.Size(198, 13);
            this.taskitemHistoryExport.TabIndex = 4;
            this.taskitemHistoryExport.Text = "History Data Export...";
            this.taskitemHistoryExport.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemSnapshotExplorer
            // 
            this.taskitemSnapshotExplorer.Location = new System.Drawing.Point(13, 118);
            this.taskitemSnapshotExplorer.Name = "taskitemSnapshotExplorer";
            this.taskitemSnapshotExplorer.Size = new System.Drawing.Size(198, 13);
            this.taskitemSnapshotExplorer.TabIndex = 5;
            this.taskitemSnapshotExplorer.Text = "Snapshot Explorer...";
            this.taskitemSnapshotExplorer.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // splitterNavigationAreaResize
            // 
            this.splitterNavigationAreaResize.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.Gradient;
            this.splitterNavigationAreaResize.Location = new System.Drawing.Point(248, 0);
            this.splitterNavigationAreaResize.MinSize = 140;
            this.splitterNavigationAreaResize.Name = "splitterNavigationAreaResize";
            this.splitterNavigationAreaResize.ShowArrows = true;
            this.splitterNavigationAreaResize.Size = new System.Drawing.Size(5, 581);
            this.splitterNavigationAreaResize.TabIndex = 1;
            this.splitterNavigationAreaResize.TabStop = false;
            // 
            // panelSystemLevel
            // 
            this.panelSystemLevel.Controls.Add(this.tabcontrolSystemLevel);
            this.panelSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSystemLevel.Location = new System.Drawing.Point(0, 0);
            this.panelSystemLevel.Name = "panelSystemLevel";
            this.panelSystemLevel.RootPathProvider = this.treeviewDeviceNavigation;
            this.panelSystemLevel.Size = new System.Drawing.Size(921, 581);
            this.panelSystemLevel.TabIndex = 0;
            this.panelSystemLevel.Visible = false;
            // 
            // tabcontrolSystemLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSystemLevel, true);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemOverview);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemInformation);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemConfiguration);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageSystemSegmentConfiguration);
            this.tabcontrolSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolSystemLevel.Location = new System.Drawing.Point(0, 0);
            this.tabcontrolSystemLevel.Name = "tabcontrolSystemLevel";
            this.tabcontrolSystemLevel.ShowMenuButton = true;
            this.tabcontrolSystemLevel.Size = new System.Drawing.Size(921, 581);
            this.tabcontrolSystemLevel.TabIndex = 0;
            // 
            // tabpageSystemOverview
            // 
            this.tabpageSystemOverview.AutoScroll = true;
            this.tabpageSystemOverview.Controls.Add(this.panelSystemOverview);
            this.tabpageSystemOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageSystemOverview.Location = new System.Drawing.Point(0, 22);
            this.tabpageSystemOverview.Name = "tabpageSystemOverview";
            this.tabpageSystemOverview.Size = new System.Drawing.Size(921, 559);
            this.tabpageSystemOverview.TabIndex = 1;
            this.tabpageSystemOverview.Text = "System Overview";
            // 
            // panelSystemOverview
            // 
            this.panelSystemOverview.AutoSize = true;
            this.panelSystemOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
            this.panelSystemOverview.Controls.Add(this.sectionSystemOverviewSegment4Diag);
            this.panelSystemOverview.Controls.Add(this.sectionSystemOverviewSegment3Diag);
            this.panelSystemOverview.Controls.Add(this.sectionSystemOverviewSegment2Diag);
            this.panelSystemOverview.Controls.Add(this.sectionSystemOverviewSegment1Diag);
            this.panelSystemOverview.Controls.Add(this.sectionSystemOverviewSystemDiag);
            this.panelSystemOverview.Location = new System.Drawing.Point(0, 0);
            this.panelSystemOverview.Name = "panelSystemOverview";
            this.panelSystemOverview.Padding = new System.Windows.Forms.Padding(8);
            this.panelSystemOverview.Size = new System.Drawing.Size(600, 281);
            this.panelSystemOverview.TabIndex = 0;
            // 
            // sectionSystemOverviewSegment4Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSegment4Diag, true);
            this.sectionSystemOverviewSegment4Diag.AutoSize = true;
            this.InitializeSystemTabsLayout();
            this.InitializeSegmentConfigLayout();
            this.InitializeSegmentFieldDevicesLayout();
            this.InitializeDisabledSegmentAndNodeLayout();
            this.InitializeNodeSettingsLayout();
            this.InitializeLayoutEnd();
        }
    }
}
