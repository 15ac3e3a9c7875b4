/*
 * Holds the fields of a commissioning form built on BaseForm: state flags, observers, wizard
 * pages, panels and three grids. The constructor first runs InitializeComponent. It then uses DbC
 * to require that the designer left the topology section expertTopologySegmentWizardTopologyPage
 * with no root path provider and an empty data path. Next it registers two observed attributes and
 * one user attribute with guiManager and subscribes four guiManager handlers. Last, it calls three
 * methods that build the grids for system page 3 and segment page 5, so every control exists
 * before the grids are made.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using MessageArea = PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using Briririx.Services;
using Briririx.Adm.Controls;
using Briririx.Adm.Controls.Commissioning;
using Briririx.Adm.Controls.UIModeController;
using Briririx.Adm.Controls.Monitoring;
using Briririx.Adm.Controls.Reporting;
using Briririx.Adm.Controls.IdentificationArea;
using Briririx.DataTypes;

namespace Briririx.Adm.Gui.Commissioning
{
    /// <summary>
    /// Simple CoDIA GUI, consisting of &gt;= one forward coupler and maybe a system unit
    /// </summary>
    public partial class CommissioningGui : BaseForm
    {
        #region Fields/Properties

        /// <summary>
        /// Indicates, whether we have a connection or not
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Indicates, whether this is a mobile or a non-mobile device
        /// </summary>
        private bool _isMobile;

        /// <summary>
        /// State, that indicates whether the mode is locked or not
        /// </summary>
        private bool _uiModeLocked;

        /// <summary>
        /// The cancel wizard page index
        /// </summary>
        private int _cancelWizardPageIndex;

        /// <summary>
        /// The localized error message, that is shown, when a connection loss occured and the user presses the button for showing the snapshot results
        /// </summary>
        private LocalizedString _errorMsgShowReportTitle;

        /// <summary>
        /// The localized error message, that is shown, when a connection loss occured and the user presses the button for showing the snapshot results
        /// </summary>
        private LocalizedString _errorMsgShowReportText;

        /// <summary>
        /// The message tagging all warnings as ignored
        /// </summary>
        private MessageArea.MessageTemplate messageTaggingAllWarningsIgnored;


        /// <summary>
        /// The observer for the fieldbus type attribute of the commissioning component
        /// </summary>
        private Observer _fieldbusTypeObserver;

        /// <summary>
        /// The observer for the commissioning snapshot report
        /// </summary>
        private Observer _snapshotReportObserver;

        /// <summary>
        /// The path to the resource files
        /// </summary>
        private string _resourcesPath;

        /// <summary>
        /// The observer for the UI mode lock.
        /// </summary>
        private Observer _uiModeLockedObserver;

        /// <summary>
        /// Observer for the manual commissioning device selection dialog's
        /// 
        /// 1. field for the number of configured nodes
        /// 2. list of configured nodes (including MAC address and the tags)
        /// </summary>
        private Observer _configuredNodesObserver;

        /// <summary>
        /// Revision number of the configured nodes table.
        /// </summary>
        private int _configuredNodesUpdateRevision;

        #region System page 3 voltages grid

        /// <summary>
        /// The fields in this region have no initializers, so they stay null until the
        /// constructor's call to CreateSystemPage3VoltagesGrid runs. That call comes after
        /// InitializeComponent, so any code that reads these fields before it would see null.
        /// </summary>
        private CodiaGrid gridSystemPage3MotherboardBulkSupplyInputVoltages;
        /// <summary>
        /// After the label column, the value columns run from the low side to the high side: low
        /// alarm, low warning, low value, high value, high warning, high alarm, then hysteresis.
        /// Each warning and alarm limit column has a matching config column next to it.
        /// </summary>
        private LabelColumn columnSystemPage3MotherboardLabel;
        private CodiaColumn columnSystemPage3MotherboardLowAlarmLimit;
        private CodiaColumn columnSystemPage3MotherboardLowAlarmConfig;
        private CodiaColumn columnSystemPage3MotherboardLowWarningLimit;
        private CodiaColumn columnSystemPage3MotherboardLowWarningConfig;
        private CodiaColumn columnSystemPage3MotherboardLowValue;
        private CodiaColumn columnSystemPage3MotherboardHighValue;
        private CodiaColumn columnSystemPage3MotherboardHighWarningLimit;
        private CodiaColumn columnSystemPage3MotherboardHighWarningConfig;
        private CodiaColumn columnSystemPage3MotherboardHighAlarmLimit;
        private CodiaColumn columnSystemPage3MotherboardHighAlarmConfig;
        private CodiaColumn columnSystemPage3MotherboardHysteresis;
        /// <summary>
        /// Only two rows are declared for this grid, one for the primary supply and one for the
        /// secondary supply.
        /// </summary>
        private CodiaRow rowSystemPage3MotherboardPrimarySupply;
        private CodiaRow rowSystemPage3MotherboardSecondarySupply;

        #endregion

        #region Segment page 5 segment limit values grid

        /// <summary>
        /// This grid uses the same column layout as the system page 3 grid, with MinPeak and
        /// MaxPeak in place of LowValue and HighValue. Its fields are also null until the
        /// constructor calls CreateSegmentPage5SegmentLimitValuesGrid.
        /// </summary>
        private CodiaGrid gridSegmentPage5SegmentLimitValues;
        private LabelColumn columnSegmentPage5SegmentLabel;
        private CodiaColumn columnSegmentPage5SegmentLowAlarmLimit;
        private CodiaColumn columnSegmentPage5SegmentLowAlarmConfig;
        private CodiaColumn columnSegmentPage5SegmentLowWarningLimit;
        private CodiaColumn columnSegmentPage5SegmentLowWarningConfig;
        private CodiaColumn columnSegmentPage5SegmentMinPeak;
        private CodiaColumn columnSegmentPage5SegmentMaxPeak;
        private CodiaColumn columnSegmentPage5SegmentHighWarningLimit;
        private CodiaColumn columnSegmentPage5SegmentHighWarningConfig;
        private CodiaColumn columnSegmentPage5SegmentHighAlarmLimit;
        private CodiaColumn columnSegmentPage5SegmentHighAlarmConfig;
        private CodiaColumn columnSegmentPage5SegmentHysteresis;
        /// <summary>
        /// Seven rows are declared for the segment grid: voltage, current, unbalance, minimum and
        /// maximum signal level, noise and jitter.
        /// </summary>
        private CodiaRow rowSegmentPage5SegmentVoltage;
        private CodiaRow rowSegmentPage5SegmentCurrent;
        private CodiaRow rowSegmentPage5SegmentUnbalance;
        private CodiaRow rowSegmentPage5SegmentMinSignalLevel;
        private CodiaRow rowSegmentPage5SegmentMaxSignalLevel;
        private CodiaRow rowSegmentPage5SegmentNoise;
        private CodiaRow rowSegmentPage5SegmentJitter;

        #endregion

        #region Segment page 5 field device signal level limit values grid

        /// <summary>
        /// Unlike the two grids above, this grid declares no label column and no CodiaRow fields.
        /// Instead its first columns are a node address and a node tag, and it ends with coupler
        /// warning and coupler alarm columns after hysteresis. Its fields stay null until the
        /// constructor calls CreateSegmentPage5NodesSignalLevelLimitValuesGrid.
        /// </summary>
        private CodiaGrid gridSegmentPage5FieldDeviceSignalLevelLimitValues;
        private CodiaColumn columnSegmentPage5NodeAddress;
        private CodiaColumn columnSegmentPage5NodeTag;
        private CodiaColumn columnSegmentPage5NodeLowAlarmLimit;
        private CodiaColumn columnSegmentPage5NodeLowAlarmConfig;
        private CodiaColumn columnSegmentPage5NodeLowWarningLimit;
        private CodiaColumn columnSegmentPage5NodeLowWarningConfig;
        private CodiaColumn columnSegmentPage5NodeMinPeak;
        private CodiaColumn columnSegmentPage5NodeMaxPeak;
        private CodiaColumn columnSegmentPage5NodeHighWarningLimit;
        private CodiaColumn columnSegmentPage5NodeHighWarningConfig;
        private CodiaColumn columnSegmentPage5NodeHighAlarmLimit;
        private CodiaColumn columnSegmentPage5NodeHighAlarmConfig;
        private CodiaColumn columnSegmentPage5NodeHysteresis;
        private CodiaColumn columnSegmentPage5NodeCouplerWarning;
        private CodiaColumn columnSegmentPage5NodeCouplerAlarm;

        #endregion

        #region Designer controls

        /// <summary>
        /// The controls in this region are not created by any initializer shown here, so the
        /// constructor must call InitializeComponent before it touches any of them. The DbC checks
        /// in the constructor read expertTopologySegmentWizardTopologyPage right after that call
        /// and would fail on a null reference if the order were swapped.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Four segment buttons, plus one system button, line up with the four segment panels,
        /// reset-baseline links, success pictureboxes, disable buttons and date labels declared
        /// below. A change to the number of segments must touch each of these sets.
        /// </summary>
        private AdvancedButton buttonSegment1Commissioning;
        private AdvancedButton buttonSegment2Commissioning;
        private AdvancedButton buttonSegment3Commissioning;
        private AdvancedButton buttonSegment4Commissioning;
        private AdvancedButton buttonSystemCommissioning;
        private AdvancedLabel advancedLabelSystemBeforeSegmentPage;
        private AdvancedLinkLabel linklabelResetBaselineSegment1;
        private AdvancedLinkLabel linklabelResetBaselineSegment2;
        private AdvancedLinkLabel linklabelResetBaselineSegment3;
        private AdvancedLinkLabel linklabelResetBaselineSegment4;
        private AdvancedPanel advancedPanelFinalPageRelayOutputSettings;
        private AdvancedPanel advancedPanelFinalPageSummary;
        private AdvancedPanel advancedPanelMainPageFieldbusType;
        private AdvancedPanel advancedPanelMainPageRelayOutputSettings;
        /// <summary>
        /// Segments 1 to 4 each have their own main-page panel, so the per-segment controls are
        /// separate fields rather than a collection that could be indexed.
        /// </summary>
        private AdvancedPanel advancedPanelMainPageSegment1Commissioning;
        private AdvancedPanel advancedPanelMainPageSegment2Commissioning;
        private AdvancedPanel advancedPanelMainPageSegment3Commissioning;
        private AdvancedPanel advancedPanelMainPageSegment4Commissioning;
        private AdvancedPanel advancedPanelMainPageSystemCommissioning;
        private AdvancedTabControl extendedTabControl;
        private AdvancedTabPage extendedTabPageDetailView;
        private AdvancedTabPage extendedTabPageDeviceSignalLevels;
        private AdvancedTabPage extendedTabPageOverview;
        private AlarmEditorControl alarmFieldDevicesConfiguredInactiveDevice;
        private AlarmEditorControl alarmFieldDevicesUnconfiguredActiveDevice;
        private AlarmEditorControl alarmEditorControlTrunkAlarm;
        private BooleanCheckbox booleanCheckboxSystemBeforeSegmentCommissioning;
        private BooleanPicturebox booleanPictureboxSegment1CommissioningSuccessful;
        private BooleanPicturebox booleanPictureboxSegment2CommissioningSuccessful;
        private BooleanPicturebox booleanPictureboxSegment3CommissioningSuccessful;
        private BooleanPicturebox booleanPictureboxSegment4CommissioningSuccessful;
        private BooleanPicturebox booleanPictureboxSystemCommissioningSuccessful;
        private CommandButton commandButtonDisableSegment1;
        private CommandButton commandButtonDisableSegment2;
        private CommandButton commandButtonDisableSegment3;
        private CommandButton commandButtonDisableSegment4;
        private CommandButton commandButtonRelayOutputReport;
        /// <summary>
        /// Several controls come in a mobile and a non-mobile pair, such as the relay output report
        /// buttons, the main page panels and the fieldbus type comboboxes. The _isMobile flag is
        /// declared next to them in this class.
        /// </summary>
        private CommandButton commandButtonRelayOutputReportMobile;
        private DataPathPanel dataPathPanelFinalPage;
        private DataPathPanel dataPathPanelMainPage;
        private DataPathPanel dataPathPanelMainPageMobile;
        private DataPathPanel dataPathPanelSegmentWizardPage1;
        private DataPathPanel dataPathPanelSegmentWizardPage2Details;
        private DataPathPanel dataPathPanelSegmentWizardPage2DeviceSignalLevel;
        private DataPathPanel dataPathPanelSegmentWizardPage2ExtendedTabControl;
        private DataPathPanel dataPathPanelSegmentWizardPage2Overview;
        private DataPathPanel dataPathPanelSegmentWizardPage5;
        private DataPathPanel dataPathPanelSegmentWizardTopologyPage;
        private DataPathPanel dataPathPanelSystemBeforSegmentPage;
        private DataPathPanel dataPathPanelSystemWizardPage1;
        private DataPathPanel dataPathPanelSystemWizardPage3;
        /// <summary>
        /// The wizard is made of two kinds of pages: DefaultWizardPage entries for parameter input
        /// and ProgressWizardPage entries further down.
        /// </summary>
        private DefaultWizardPage defaultWizardFinalPage;
        private DefaultWizardPage defaultWizardMainPage;
        private DefaultWizardPage defaultWizardMainPageMobile;
        private DefaultWizardPage defaultWizardSegmentPage1;
        private DefaultWizardPage defaultWizardSegmentPage2;
        private DefaultWizardPage defaultWizardSegmentPage4;
        private DefaultWizardPage defaultWizardSegmentPage5;
        private DefaultWizardPage defaultWizardSegmentSnapshotOverviewPage;
        private DefaultWizardPage defaultWizardSegmentTopologyPage;
        private DefaultWizardPage defaultWizardSystemBeforeSegmentPage;
        private DefaultWizardPage defaultWizardSystemPage1;
        private DefaultWizardPage defaultWizardSystemPage3;
        /// <summary>
        /// Each of the sections and views from here on is a separate field, so event handlers can
        /// reach it directly without searching the control tree.
        /// </summary>
        private DeviceSignalLevels deviceSignalLevels;
        private EnumCombobox enumComboboxMainPageFieldbusType;
        private EnumCombobox enumComboboxMainPageMobileFieldbusType;
        private EnumCombobox enumComboboxSegmentPage5NodeTagSelection;
        private EnumPicturebox enumPictureboxCommissioningResult;
        private ExpertDiagnosticsSection expertDiagnosticsSection;
        private ExpertTopologySection expertTopologyMainPageMobile;
        private ExpertTopologySection expertTopologySegmentWizardTopologyPage;
        private IdentificationAreaOnline identificationArea;
        private OverallQualityStatus overallQualityStatus1;
        private OverallQualityStatus overallQualityStatus2;
        private ParameterSection parameterSectionFinalPageRelayOutputSettings;
        private ParameterSection parameterSectionFinalPageSummary;
        private ParameterSection parameterSectionMainPageGeneral;
        private ParameterSection parameterSectionMainPageMobileGeneral;
        private ParameterSection parameterSectionMainPageRelayOutputSettings;
        private ParameterSection parameterSectionMainPageSegmentCommissioning;
        private ParameterSection parameterSectionMainPageSystemCommissioning;
        private ParameterSection parameterSectionSegmentPage1SegmentConfiguration;
        private ParameterSection parameterSectionSegmentPage5NodeConfiguration;
        private ParameterSection parameterSectionSegmentPage5NodesSignalLevelLimitValues;
        private ParameterSection parameterSectionSegmentPage5SegmentConfiguration;
        private ParameterSection parameterSectionSegmentPage5SegmentLimitValues;
        private ParameterSection parameterSectionSystemBeforeSegmentPage;
        private ParameterSection parameterSectionSystemPage1MotherboardConfiguration;
        private ParameterSection parameterSectionSystemPage3MotherboardBulkSupplyInputVoltages;
        private ParameterSection parameterSectionSystemPage3MotherboardConfiguration;
        /// <summary>
        /// The cancel page is a progress page like the others; the class also keeps a separate
        /// integer field, _cancelWizardPageIndex.
        /// </summary>
        private ProgressWizardPage progressWizardCancelPage;
        private ProgressWizardPage progressWizardSegmentPage3;
        private ProgressWizardPage progressWizardSegmentPage6;
        private ProgressWizardPage progressWizardSegmentPageInitCommissioning;
        private ProgressWizardPage progressWizardSegmentPageInitFieldDeviceTagging;
        private ProgressWizardPage progressWizardSegmentPageInitMonitoring;
        private ProgressWizardPage progressWizardSegmentOsciRecordsPage;
        private ProgressWizardPage progressWizardSystemPage2;
        private ProgressWizardPage progressWizardSystemPage4;
        private ProgressWizardPage progressWizardSystemPageInitMonitoring;
        private SegmentDeviceDetailsView segmentDeviceDetailsView;
        private SegmentMeasurements segmentMeasurements;
        private SegmentMeasurements segmentMeasurementsSystemCommissioning;
        private SnapshotOverview snapshotOverview;
        private ReportViewer snapshotReportViewer;
        private StringTextbox stringTextboxMainPageMobileSegmentTag;
        private SystemMeasurements systemMeasurements;
        /// <summary>
        /// uiModeController is named in the DbC messages of the constructor as the source of the
        /// SegmentChanged handler in which the topology page's DataPath is set.
        /// </summary>
        private UIModeController uiModeController;
        private UniversalLabel universalLabelCommissioningResult;
        private UniversalLabel universalLabelSegment1CommissioningDate;
        private UniversalLabel universalLabelSegment2CommissioningDate;
        private UniversalLabel universalLabelSegment3CommissioningDate;
        private UniversalLabel universalLabelSegment4CommissioningDate;
        private UniversalLabel universalLabelSegmentPage1SegmentTag;
        private UniversalLabel universalLabelSegmentPage4ModuleTypeA;
        private UniversalLabel universalLabelSegmentPage4ModuleTypeB;
        private UniversalLabel universalLabelSegmentPage4SegmentTag;
        private UniversalLabel universalLabelSystemCommissioningDate;
        private UniversalLabel universalLabelSystemPage1MotherboardType;
        private UniversalLabel universalLabelSystemPage3DeviceTag;
        private UniversalLabel universalLabelSystemPage3MotherboardType;
        private FieldDeviceTagging fieldDeviceTagging;
        /// <summary>
        /// The wizard type is written with its full namespace here, while the other controls use
        /// the short names brought in by the using directives.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizardCommissioning;

        #endregion

        /// <summary>
        /// Stores node indices for a given node
        /// </summary>
        private Hashtable _configuredNodeIndices = new Hashtable();

        /// <summary>
        /// Cached configured node rows, so that a reference is hold, in order to fix the Xceed display problem
        /// </summary>
        private readonly ArrayList _cachedConfiguredNodeRows = new ArrayList();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance
        /// </summary>
        public CommissioningGui()
        {
            // required for designer support
            InitializeComponent();


            // the wizard wants "ManagedGridRootPathProvider" as root path provider to be set
            // after initializing of GUI this is done by 'uiModeController.SegmentChanged'
            // In order to be consistent here, 'expertTopologySegmentWizardTopologyPage.RootPathProvider' should be set to null as well
            DbC.Require(this, expertTopologySegmentWizardTopologyPage.RootPathProvider == null, "Do not set any RootPathProvider, becuase setting DataPath is done in 'uiModeController_SegmentChanged'");
            // This check reads a property of a designer-created section, so it and the check above
            // must stay after InitializeComponent. The condition tests for a DataPath of length
            // zero, that is an empty path, and does not test for a null one.
            DbC.Require(this, expertTopologySegmentWizardTopologyPage.DataPath.Length == 0, "Do not set any DataPath, becuase setting DataPath is done in 'uiModeController_SegmentChanged'");

            // register observed attributes
            guiManager.AddObservedAttribute(8193, new DataPath("General.IsMobile"));
            // Each AddObservedAttribute call pairs a numeric key with a DataPath. The two keys
            // used here are consecutive, 8193 and 8194, and both paths lie under General. Any new
            // observed attribute needs its own key, added next to these.
            guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));

            // register user attributes
            // this is needed, because 'InitAttributes' calls writers for this attributes in order to init settings associated with GUI-Manager
            guiManager.AddUserAttribute(61441, false);

            // register event handlers
            guiManager.Initializing += GuiManager_Initializing;
            // Initializing and Initialized are subscribed together, so this form gets both
            // guiManager lifecycle steps. Subscribing in the constructor means the handlers are in
            // place before guiManager can raise either event on this instance.
            guiManager.Initialized += GuiManager_Initialized;
            // The handlers are instance methods, so guiManager holds a reference to this form for
            // as long as the subscriptions stay in place.
            guiManager.Release += GuiManager_Release;
            // GuiManager_ConnectionStateChanged sits next to the _isConnected field that this
            // class declares for the connection state.
            guiManager.ConnectionStateChanged += GuiManager_ConnectionStateChanged;


            // The three grid builders run last, after InitializeComponent and after the guiManager
            // registrations. Each call fills one group of grid fields that would otherwise stay
            // null, and the system page 3 grid is built first, then the segment page 5 segment
            // grid, then the segment page 5 field device grid.
            CreateSystemPage3VoltagesGrid();

            // Create and configure the segment page 5's grid.
            CreateSegmentPage5SegmentLimitValuesGrid();

            // Create and configure the segment page 5's nodes signal level grid.
            CreateSegmentPage5NodesSignalLevelLimitValuesGrid();
        }

        #endregion

    }
}
