/*
 * Holds the offline form's controls and grid parts as private fields, so the other parts of the
 * partial class can reach them by name. The fields are grouped by the panel they belong to. First
 * come the navigation and frame controls. Then come four DataPathPanel levels: configured node,
 * segment, system and disabled segment. Each level is split into ParameterSection groups with
 * typed editors. The grid columns and rows come last. None of the fields has an initializer, so
 * any code that reads one depends on it being assigned first. The using directive lets
 * LabelColumn, CodiaColumn and CodiaRow be written unqualified.
 */
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

namespace Briririx.Adm.Gui.Offline
{
    /// <summary>
    /// The fields of the controls and components that the designer code (InitializeComponent) and
    /// the grid set-up create (the declaring half of the designer code is not in the repository).
    /// </summary>
    public partial class OfflineGui
    {
        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOffline identificationArea;
        /// <summary>
        /// The navigation task pane is declared with two Expando fields, and the device-navigation
        /// treeview sits between them in declaration order.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskpaneNavigationArea;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoAdmNavigation;
        private Briririx.Adm.Controls.DeviceNavigation.DeviceNavigationTreeviewOffline treeviewDeviceNavigation;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoRelatedTasks;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemSnapshotExplorer;
        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterNavigationAreaResize;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelApplicationArea;
        /// <summary>
        /// First of the DataPathPanel level fields. panelSegmentLevel, panelSystemLevel and
        /// panelDisabledSegmentLevel follow, each with its own sub-panels and sections.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelConfiguredNodeLevel;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelConfiguredNodeSettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionConfNodesSettingsSettings;
        /// <summary>
        /// Despite the alarmeditor prefix, these two are declared as BooleanCheckbox, not
        /// AlarmEditorControl. Code that uses them must work with the checkbox type.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox alarmeditorCouplerAlarm;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox alarmeditorCouplerWarning;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionConfNodesSettingsDeviceInfo;
        /// <summary>
        /// The device-info section declares only two editable inputs, a string and an integer
        /// textbox. The three fields after them are UniversalLabel controls, not editors.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxConfNodesSettingsDeviceId;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxConfNodesSettingsFFDeviceRevision;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelConfNodesSettingsFFDeviceFunction;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelConfNodesSettingsFFDeviceType;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelConfNodesSettingsFFDeviceManufacturer;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionConfNodesSettingsGeneral;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxConfNodesSettingsTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxConfNodesSettingsAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSegmentLevel;
        /// <summary>
        /// Three AdvancedTabPage fields follow for the segment level: configuration, topology
        /// settings and field devices. Each has its own DataPathPanel.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabcontrolSegmentLevel;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSegmentConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSegmentConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentConfigurationPhysicalLayer;
        /// <summary>
        /// Typed as the project's own SegmentConfMeasurements control rather than the CodiaGrid
        /// used for the motherboard voltages.
        /// </summary>
        private Briririx.Adm.Controls.Parameterization.Offline.SegmentConfMeasurements gridSegmentConfMeasurements;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentConfigurationPowerSupplies;
        /// <summary>
        /// The segment power-supply alarms start here. Modules A and B are declared in parallel,
        /// each with a StandardControlTemplate container, a type-mismatch AlarmEditorControl and an
        /// expected-type EnumCombobox. A change to one module's set usually needs the matching
        /// field on the other.
        /// </summary>
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentTrunkAlarm;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentConfModuleMismatch;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentConfModuleBFailure;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentConfModuleAFailure;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate containerSegmentConfModuleBProperties;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentConfModuleBTypeMismatch;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSegmentConfExpectedModuleBType;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate containerSegmentConfModuleAProperties;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSegmentConfModuleATypeMismatch;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSegmentConfExpectedModuleAType;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentConfigurationGeneral;
        /// <summary>
        /// The same BooleanRadioGroup type is used for radiogroupDisabledSegmentDiagnosticsEnabled,
        /// so both segment panels bind the diagnostics flag with the same kind of control.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup radiogroupSegmentConfDiagnosticsEnabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxSegmentConfTag;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSegmentTopologySettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSegmentTopologySettings;
        /// <summary>
        /// The topology tab holds a single ExpertTopologySection rather than a set of separate
        /// editors.
        /// </summary>
        private Briririx.Adm.Controls.Monitoring.ExpertTopologySection expertTopology;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSegmentFieldDevices;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSegmentFieldDevices;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentFieldDevicesConfigured;
        /// <summary>
        /// The configured field devices are edited through one ConfiguredNodesEditor. It sits
        /// beside the general section's checkbox and two AlarmEditorControl fields.
        /// </summary>
        private Briririx.Adm.Controls.NodeEditors.ConfiguredNodesEditor configuredNodesEditor;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentFieldDevicesGeneral;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxFieldDevicesMeasureConfiguredOnly;
        private Briririx.Adm.Controls.AlarmEditorControl alarmFieldDevicesConfiguredInactiveDevice;
        private Briririx.Adm.Controls.AlarmEditorControl alarmFieldDevicesUnconfiguredActiveDevice;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemLevel;
        /// <summary>
        /// Two AdvancedTabPage fields follow for the system level: system configuration and segment
        /// configuration.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabcontrolSystemLevel;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSystemConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemConfPowerSupplies;
        /// <summary>
        /// Written fully qualified even though the using directive imports its namespace. Its
        /// columns and rows are declared at the end of the class.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridSystemConfMotherboardVoltages;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemConfMotherboard;
        /// <summary>
        /// Follows the same container, alarm and expected-type combobox pattern as segment modules
        /// A and B.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate containerSystemConfMotherboardType;
        private Briririx.Adm.Controls.AlarmEditorControl alarmSystemConfMotherboardType;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSystemConfExpectedMotherboardType;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemConfGeneral;
        /// <summary>
        /// The general system section has two EnumCombobox fields and one StringTextbox.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSystemConfHistoryPeriod;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSystemConfFieldbusType;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxSystemConfTag;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageSystemSegmentConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelSystemSegmentConfiguration;
        /// <summary>
        /// The four segment sections are declared from segment 4 down to segment 1. Each holds one
        /// enable BooleanCheckbox and one UniversalLabel for the tag. Adding a segment means adding
        /// all three fields.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemSegmentConfSegment4;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSystemSegmentConfSeg4Enabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemSegmentConfSeg4Tag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemSegmentConfSegment3;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSystemSegmentConfSeg3Enabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemSegmentConfSeg3Tag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemSegmentConfSegment2;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSystemSegmentConfSeg2Enabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemSegmentConfSeg2Tag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemSegmentConfSegment1;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSystemSegmentConfSeg1Enabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemSegmentConfSeg1Tag;
        /// <summary>
        /// The disabled-segment level has its own panel set. It uses a label for the tag instead of
        /// a textbox and adds a MessageArea in a diagnostics section.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelDisabledSegmentLevel;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelDisabledSegmentSettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDisabledSegmentSettingsDiagnostics;
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaDisabledSegmentDiagnostics;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDisabledSegmentSettingsConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanRadioGroup radiogroupDisabledSegmentDiagnosticsEnabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDisabledSegmentSettingsGeneral;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelDisabledSegmentTag;
        /// <summary>
        /// The only field of the framework's Components namespace type DtmFunctionController, set
        /// apart from the visual controls.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        /// <summary>
        /// The motherboard grid has ten column fields: one LabelColumn followed by nine CodiaColumn
        /// fields.
        /// </summary>
        private LabelColumn columnMotherboardLabel;
        /// <summary>
        /// The nine value columns come as four limit/config pairs: low alarm, low warning, high
        /// warning, high alarm. A single hysteresis column comes last.
        /// </summary>
        private CodiaColumn columnMotherboardLowAlarmLimit;
        private CodiaColumn columnMotherboardLowAlarmConfig;
        private CodiaColumn columnMotherboardLowWarningLimit;
        private CodiaColumn columnMotherboardLowWarningConfig;
        private CodiaColumn columnMotherboardHighWarningLimit;
        private CodiaColumn columnMotherboardHighWarningConfig;
        private CodiaColumn columnMotherboardHighAlarmLimit;
        private CodiaColumn columnMotherboardHighAlarmConfig;
        private CodiaColumn columnMotherboardHysteresis;
        /// <summary>
        /// Two row fields, primary and secondary supply. Together with the ten columns they
        /// describe a two-by-ten motherboard voltage table.
        /// </summary>
        private CodiaRow rowMotherboardPrimarySupply;
        private CodiaRow rowMotherboardSecondarySupply;
    }
}
