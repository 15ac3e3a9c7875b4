/*
 * Shows the online diagnosis of one fieldbus segment in four tabs: an overview, the segment's tag,
 * mode and alarm settings, its field devices, and topology settings. The constructor builds three
 * grids with fixed rows whose data paths are relative to this control. Those are the configured
 * and unconfigured device lists (FDConfigured[i], FDUnconfigured[i]) and the five-row signal level
 * table of a detail panel. OnInitialize then fills in localized texts and button images, adds the
 * no-ADM message, and registers the command executer and the coupler column controller. A checked
 * details button binds the detail panel to that device's row path, and a change of the configured
 * grid's full path unbinds it again. The add button of an unconfigured row runs a command that
 * OnDataPathChanged registers anew for every path of this control. CommandStateChanged turns that
 * command's enabled state into read-only add buttons.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

using BrinoLin.Infrastructure.Localization;

using PrireLin.Components.GUI;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using Briririx.Adm.Controls;
using Briririx.Adm.Controls.DataTypeAdapters;
using Briririx.Adm.Controls.Monitoring;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.Controls.Parameterization;

namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// GUI control for the online display of a DGW/FF segment.
	/// This control is used to display the diagnosis information for a segment block. 
	/// </summary>
	public class TBAdmSegment : ManagedControlContainerBase
	{
		#region Private Members

		// Private members of 'Segment Measurements' tab-page
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colAdr;
		/// <summary>
		/// Together with _colAdr above, these columns form the configured devices grid.
		/// BuildFDConfiguredGrid creates them and OnInitialize sets their titles, so the build must
		/// run before OnInitialize.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colTag;
		/// <summary>
		/// Holds each configured row's details button; its cells carry ButtonCellData, whose
		/// Checked flag decides which device the detail panel shows.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetails;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colLAS;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colSignalLevel;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeStatus;
		/// <summary>
		/// Its ColumnController decides from two data paths whether the column is shown, and
		/// OnInitialize registers that controller with the ControlManager.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colCouplerStatus;

		/// <summary>
		/// Columns of the unconfigured devices grid, created in BuildFDUnconfiguredGrid; its rows
		/// bind to FDUnconfigured[i].
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colUnconfNodeStatus;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colUnconfAdr;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colUnconfSignalLevel;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colUnconfLAS;
		/// <summary>
		/// Add button column; CommandStateChanged makes its cells read-only whenever the add
		/// command is reported as disabled.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colUnconfAddToConfigured;

		/// <summary>
		/// Columns of the signal level table in the detail panel; each of its five rows sets its
		/// own sub-paths in these columns' cells.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevel;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevelAlarmState;
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevelAlarmEnabled;
		/// <summary>
		/// Description column; it has no data path, and OnInitialize writes its texts by row index.
		/// </summary>
		PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsDesc;

		// Command state changed delegate which forwards the call to the SegmentListGrid
		PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandStateChangedDelegate _commandDelegate;

		// Message created dynamically
		MessageTemplate _msgNoAdmConnected;

		// Controls created by the designer
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
		/// <summary>
		/// The four tab pages sit in tabControl in the order overview, segment configuration, field
		/// devices, topology; OnInitialize sets their titles.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabSegOverview;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabSegConf;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentAlarms;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentOverview;
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextbox1;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabNodesConfig;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelFieldDeviceConfig;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionFDUnconfigured;
		/// <summary>
		/// Its inner grid control is the object that OnDataPathChanged registers with
		/// commandExecuter for the add command.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDUnconfigured;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionFDConfigured;
		/// <summary>
		/// Raises FullDataPathChanged, which gridFDConfigured_FullDataPathChanged uses to reset the
		/// details selection.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDConfigured;
		/// <summary>
		/// Starts hidden; DetailViewButton_Click binds it to one configured row's path and moves it
		/// level with the configured grid.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelDeviceDetail;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeSignalLevel;
		/// <summary>
		/// Rooted at panelDeviceDetail, so its cells follow whichever device the panel is bound to.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDSignalLevel;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeCouplerStatus;
		/// <summary>
		/// Both coupler checkboxes read DEVICE_COUPLER_ERROR flags relative to the detail panel's
		/// device path.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxDEVICE_COUPLER_WARNING;
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxDEVICE_COUPLER_ALARM;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPicturebox3;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeStatus;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDIsLAS;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDPolarity;
		/// <summary>
		/// Shows the DEVICE_STATUS.Inactive flag of the selected device.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox pictureFDActive;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDAddress;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDTag;
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelConfig;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabTopologySettings;
		private Briririx.Adm.Controls.Monitoring.ExpertTopologySection expertTopology;
		/// <summary>
		/// Each of the three alarm editors pairs a configuration path with a state path, for
		/// example PS_MODULE_SUPERVISION.PS_A with PS_A_OOS.
		/// </summary>
		private Briririx.Adm.Controls.AlarmEditorControl alarmEditorPSA;
		private Briririx.Adm.Controls.AlarmEditorControl alarmEditorPSB;
		private Briririx.Adm.Controls.AlarmEditorControl alarmEditorTrunkWarning;
		/// <summary>
		/// Its value change handler enables, disables or hides the field device tab, the topology
		/// tab and the alarm section.
		/// </summary>
		private Briririx.ZenraFen.Controls.Parameterization.SegmentModeSelector segmentModeSelector;
		/// <summary>
		/// Content of the overview tab; SegmentDiagnosis_ValueChanged reads its SegmentDiagnosis
		/// value to show or hide the no-ADM message.
		/// </summary>
		private TBAdmSegmentDetails tbAdmSegmentDetails;
		/// <summary>
		/// Runs the add-to-configured command for the unconfigured grid; it is created with the
		/// components container and registered with the ControlManager in OnInitialize.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter commandExecuter;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelJitterLevel;
		private Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOnline segmentConfMeasurements;
		/// <summary>
		/// Docked above the tabs; it holds _msgNoAdmConnected once OnInitialize has added it.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea messageArea;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate gridFDUnconfiguredContainer;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate gridFDConfiguredContainer;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate gridFDSignalLevelContainer;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate segmentConfMeasurementsContainer;
		/// <summary>
		/// Created first in InitializeComponent and disposed in Dispose; commandExecuter is
		/// constructed with it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Class constructor
		/// </summary>
        public TBAdmSegment()
        {
			// Call designer generated code
			InitializeComponent();

			//Load the grid with data
			BuildFDConfiguredGrid();
			// The grids are built here, before OnInitialize, because OnInitialize reads these
			// columns and rows to set titles and images.
			BuildFDUnconfiguredGrid();
			// This adds five rows in a fixed order, and OnInitialize addresses them as indices 0
			// to 4.
			BuildNodesSignalLevelGrid();

            // The configuration checkbox of each power supply editor is added to its auto-hide
            // list, so it takes part in that editor's automatic hiding.
            alarmEditorPSA.AutoHideStaticControls.Add(alarmEditorPSA.CheckboxConfig);
            alarmEditorPSB.AutoHideStaticControls.Add(alarmEditorPSB.CheckboxConfig);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			// Child components are released only on the disposing path.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs for both values of disposing.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// This method is generated by the form designer
		/// </summary>
		private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabSegOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.tbAdmSegmentDetails = new Briririx.ZenraFen.Controls.Online.TBAdmSegmentDetails();
            this.tabSegConf = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSegmentAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.segmentConfMeasurementsContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.segmentConfMeasurements = new Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOnline();
            this.alarmEditorTrunkWarning = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmEditorPSB = new Briririx.Adm.Controls.AlarmEditorControl();
            this.alarmEditorPSA = new Briririx.Adm.Controls.AlarmEditorControl();
            this.sectionSegmentOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.segmentModeSelector = new Briririx.ZenraFen.Controls.Parameterization.SegmentModeSelector();
            this.stringTextbox1 = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.tabNodesConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelFieldDeviceConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionFDUnconfigured = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridFDUnconfiguredContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.gridFDUnconfigured = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.sectionFDConfigured = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridFDConfiguredContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.gridFDConfigured = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.panelDeviceDetail = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionNodeSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.gridFDSignalLevelContainer = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.gridFDSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.sectionNodeCouplerStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxDEVICE_COUPLER_WARNING = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxDEVICE_COUPLER_ALARM = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.enumPicturebox3 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.sectionNodeStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelJitterLevel = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelFDIsLAS = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelFDPolarity = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.pictureFDActive = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.labelFDAddress = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelFDTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.tabTopologySettings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.expertTopology = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
            this.commandExecuter = new PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter(this.components);
            this.messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.HeaderMessageArea();
            this.tabControl.BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSegOverview.SuspendLayout();
            this.tbAdmSegmentDetails.BeginInit();
            this.tabSegConf.SuspendLayout();
            this.panelConfig.BeginInit();
            this.panelConfig.SuspendLayout();
            this.sectionSegmentAlarms.BeginInit();
            this.sectionSegmentAlarms.SuspendLayout();
            this.segmentConfMeasurementsContainer.BeginInit();
            this.segmentConfMeasurementsContainer.SuspendLayout();
            this.segmentConfMeasurements.BeginInit();
            this.alarmEditorTrunkWarning.BeginInit();
            this.alarmEditorPSB.BeginInit();
            this.alarmEditorPSA.BeginInit();
            this.sectionSegmentOverview.BeginInit();
            this.sectionSegmentOverview.SuspendLayout();
            this.segmentModeSelector.BeginInit();
            this.stringTextbox1.BeginInit();
            this.tabNodesConfig.SuspendLayout();
            this.panelFieldDeviceConfig.BeginInit();
            this.panelFieldDeviceConfig.SuspendLayout();
            this.sectionFDUnconfigured.BeginInit();
            this.sectionFDUnconfigured.SuspendLayout();
            this.gridFDUnconfiguredContainer.BeginInit();
            this.gridFDUnconfiguredContainer.SuspendLayout();
            this.gridFDUnconfigured.BeginInit();
            this.sectionFDConfigured.BeginInit();
            this.sectionFDConfigured.SuspendLayout();
            this.gridFDConfiguredContainer.BeginInit();
            this.gridFDConfiguredContainer.SuspendLayout();
            this.gridFDConfigured.BeginInit();
            this.panelDeviceDetail.BeginInit();
            this.panelDeviceDetail.SuspendLayout();
            this.sectionNodeSignalLevel.BeginInit();
            this.sectionNodeSignalLevel.SuspendLayout();
            this.gridFDSignalLevelContainer.BeginInit();
            this.gridFDSignalLevelContainer.SuspendLayout();
            this.gridFDSignalLevel.BeginInit();
            this.sectionNodeCouplerStatus.BeginInit();
            this.sectionNodeCouplerStatus.SuspendLayout();
            this.checkboxDEVICE_COUPLER_WARNING.BeginInit();
            this.checkboxDEVICE_COUPLER_ALARM.BeginInit();
            this.enumPicturebox3.BeginInit();
            this.sectionNodeStatus.BeginInit();
            this.sectionNodeStatus.SuspendLayout();
            this.labelJitterLevel.BeginInit();
            this.labelFDIsLAS.BeginInit();
            this.labelFDPolarity.BeginInit();
            this.pictureFDActive.BeginInit();
            this.labelFDAddress.BeginInit();
            this.labelFDTag.BeginInit();
            this.tabTopologySettings.SuspendLayout();
            this.expertTopology.BeginInit();
            this.BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSegOverview);
            this.tabControl.Controls.Add(this.tabSegConf);
            this.tabControl.Controls.Add(this.tabNodesConfig);
            this.tabControl.Controls.Add(this.tabTopologySettings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 9);
            this.tabControl.Name = "tabControl";
            this.tabControl.ShowMenuButton = true;
            this.tabControl.Size = new System.Drawing.Size(1000, 639);
            this.tabControl.TabIndex = 1;
            // 
            // tabSegOverview
            // 
            this.tabSegOverview.AutoScroll = true;
            this.tabSegOverview.Controls.Add(this.tbAdmSegmentDetails);
            this.tabSegOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSegOverview.Location = new System.Drawing.Point(0, 22);
            this.tabSegOverview.Name = "tabSegOverview";
            this.tabSegOverview.Size = new System.Drawing.Size(1000, 617);
            this.tabSegOverview.TabIndex = 0;
            // 
            // tbAdmSegmentDetails
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tbAdmSegmentDetails, true);
            this.tbAdmSegmentDetails.AutoSize = true;
            this.tbAdmSegmentDetails.DataPathValid = true;
            this.tbAdmSegmentDetails.Location = new System.Drawing.Point(8, 8);
            this.tbAdmSegmentDetails.Name = "tbAdmSegmentDetails";
            this.tbAdmSegmentDetails.RootPathProvider = this;
            this.tbAdmSegmentDetails.Size = new System.Drawing.Size(608, 369);
            this.tbAdmSegmentDetails.TabIndex = 0;
            // 
            // tabSegConf
            // 
            this.tabSegConf.AutoScroll = true;
            this.tabSegConf.Controls.Add(this.panelConfig);
            this.tabSegConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSegConf.Location = new System.Drawing.Point(0, 22);
            this.tabSegConf.Name = "tabSegConf";
            this.tabSegConf.Size = new System.Drawing.Size(1000, 617);
            this.tabSegConf.TabIndex = 1;
            // 
            // panelConfig
            // 
            this.panelConfig.AutoSize = true;
            this.panelConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelConfig.Controls.Add(this.sectionSegmentAlarms);
            this.panelConfig.Controls.Add(this.sectionSegmentOverview);
            this.panelConfig.DataPathValid = true;
            this.panelConfig.Location = new System.Drawing.Point(0, 0);
            this.panelConfig.Name = "panelConfig";
            this.panelConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelConfig.RootPathProvider = this;
            this.panelConfig.Size = new System.Drawing.Size(624, 319);
            this.panelConfig.TabIndex = 0;
            // 
            // sectionSegmentAlarms
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentAlarms, true);
            this.sectionSegmentAlarms.AutoHide = true;
            this.sectionSegmentAlarms.AutoSize = true;
            this.sectionSegmentAlarms.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentAlarms.Controls.Add(this.segmentConfMeasurementsContainer);
            this.sectionSegmentAlarms.Controls.Add(this.alarmEditorTrunkWarning);
            this.sectionSegmentAlarms.Controls.Add(this.alarmEditorPSB);
            this.sectionSegmentAlarms.Controls.Add(this.alarmEditorPSA);
            this.sectionSegmentAlarms.DataPathValid = true;
            this.sectionSegmentAlarms.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentAlarms.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentAlarms.Location = new System.Drawing.Point(8, 83);
            this.sectionSegmentAlarms.Name = "sectionSegmentAlarms";
            this.sectionSegmentAlarms.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
            this.sectionSegmentAlarms.RootPathProvider = this.panelConfig;
            this.sectionSegmentAlarms.Size = new System.Drawing.Size(608, 228);
            this.sectionSegmentAlarms.TabIndex = 1;
            // 
            // segmentConfMeasurementsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentConfMeasurementsContainer, true);
            this.segmentConfMeasurementsContainer.AutoSize = true;
            this.segmentConfMeasurementsContainer.Controls.Add(this.segmentConfMeasurements);
            this.segmentConfMeasurementsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentConfMeasurementsContainer.LabelSettings.Visible = false;
            this.segmentConfMeasurementsContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.segmentConfMeasurementsContainer.Location = new System.Drawing.Point(0, 82);
            this.segmentConfMeasurementsContainer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.segmentConfMeasurementsContainer.Name = "segmentConfMeasurementsContainer";
            this.segmentConfMeasurementsContainer.ResourceManagerProvider = this;
            this.segmentConfMeasurementsContainer.Size = new System.Drawing.Size(592, 130);
            this.segmentConfMeasurementsContainer.TabIndex = 4;
            // 
            // segmentConfMeasurements
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentConfMeasurements, true);
            this.segmentConfMeasurements.AutoSize = true;
            this.segmentConfMeasurements.DataPathValid = true;
            this.segmentConfMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentConfMeasurements.Location = new System.Drawing.Point(24, 0);
            this.segmentConfMeasurements.Name = "segmentConfMeasurements";
            this.segmentConfMeasurements.RootPathProvider = this.sectionSegmentAlarms;
            this.segmentConfMeasurements.Size = new System.Drawing.Size(568, 130);
            this.segmentConfMeasurements.StatusColumnVisible = true;
            this.segmentConfMeasurements.TabIndex = 3;
            // 
            // alarmEditorTrunkWarning
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.alarmEditorTrunkWarning, true);
            this.alarmEditorTrunkWarning.AlarmImageWidth = 32;
            this.alarmEditorTrunkWarning.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmEditorTrunkWarning.AutoHide = true;
            this.alarmEditorTrunkWarning.AutoSize = true;
            this.alarmEditorTrunkWarning.CheckboxOptions.Size = new System.Drawing.Size(336, 14);
            this.alarmEditorTrunkWarning.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("H1_TRUNK_ALARM");
            this.alarmEditorTrunkWarning.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("TRUNK_ALARM_OOS");
            this.alarmEditorTrunkWarning.DataPathValid = true;
            this.alarmEditorTrunkWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmEditorTrunkWarning.LabelSettings.Width = 160;
            this.alarmEditorTrunkWarning.Location = new System.Drawing.Point(24, 58);
            this.alarmEditorTrunkWarning.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
            this.alarmEditorTrunkWarning.Name = "alarmEditorTrunkWarning";
            this.alarmEditorTrunkWarning.OnlineOperation = true;
            this.alarmEditorTrunkWarning.RootPathProvider = this.sectionSegmentAlarms;
            this.alarmEditorTrunkWarning.Size = new System.Drawing.Size(568, 16);
            this.alarmEditorTrunkWarning.TabIndex = 2;
            // 
            // alarmEditorPSB
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.alarmEditorPSB, true);
            this.alarmEditorPSB.AlarmImageWidth = 32;
            this.alarmEditorPSB.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmEditorPSB.AutoHide = true;
            this.alarmEditorPSB.AutoSize = true;
            this.alarmEditorPSB.CheckboxOptions.Size = new System.Drawing.Size(336, 14);
            this.alarmEditorPSB.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_B");
            this.alarmEditorPSB.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("PS_B_OOS");
            this.alarmEditorPSB.DataPathValid = true;
            this.alarmEditorPSB.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmEditorPSB.LabelSettings.Width = 160;
            this.alarmEditorPSB.Location = new System.Drawing.Point(24, 34);
            this.alarmEditorPSB.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
            this.alarmEditorPSB.Name = "alarmEditorPSB";
            this.alarmEditorPSB.OnlineOperation = true;
            this.alarmEditorPSB.RootPathProvider = this.sectionSegmentAlarms;
            this.alarmEditorPSB.Size = new System.Drawing.Size(568, 16);
            this.alarmEditorPSB.TabIndex = 1;
            // 
            // alarmEditorPSA
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.alarmEditorPSA, true);
            this.alarmEditorPSA.AlarmImageWidth = 32;
            this.alarmEditorPSA.AlarmType = Briririx.Adm.Controls.AlarmViewerControl.AlarmType.Alarm;
            this.alarmEditorPSA.AutoHide = true;
            this.alarmEditorPSA.AutoSize = true;
            this.alarmEditorPSA.CheckboxOptions.Size = new System.Drawing.Size(336, 14);
            this.alarmEditorPSA.DataPathAlarmConfig = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_A");
            this.alarmEditorPSA.DataPathAlarmState = new PrireLin.Frameworks.GUIBase.DataPath("PS_A_OOS");
            this.alarmEditorPSA.DataPathValid = true;
            this.alarmEditorPSA.Dock = System.Windows.Forms.DockStyle.Top;
            this.alarmEditorPSA.LabelSettings.Width = 160;
            this.alarmEditorPSA.Location = new System.Drawing.Point(24, 10);
            this.alarmEditorPSA.Margin = new System.Windows.Forms.Padding(24, 0, 0, 8);
            this.alarmEditorPSA.Name = "alarmEditorPSA";
            this.alarmEditorPSA.OnlineOperation = true;
            this.alarmEditorPSA.RootPathProvider = this.sectionSegmentAlarms;
            this.alarmEditorPSA.Size = new System.Drawing.Size(568, 16);
            this.alarmEditorPSA.TabIndex = 0;
            // 
            // sectionSegmentOverview
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentOverview, true);
            this.sectionSegmentOverview.AutoSize = true;
            this.sectionSegmentOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentOverview.Controls.Add(this.segmentModeSelector);
            this.sectionSegmentOverview.Controls.Add(this.stringTextbox1);
            this.sectionSegmentOverview.DataPathValid = true;
            this.sectionSegmentOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentOverview.Location = new System.Drawing.Point(8, 8);
            this.sectionSegmentOverview.Name = "sectionSegmentOverview";
            this.sectionSegmentOverview.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 8);
            this.sectionSegmentOverview.RootPathProvider = this.panelConfig;
            this.sectionSegmentOverview.Size = new System.Drawing.Size(608, 75);
            this.sectionSegmentOverview.TabIndex = 0;
            // 
            // segmentModeSelector
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentModeSelector, true);
            this.segmentModeSelector.AutoSize = true;
            this.segmentModeSelector.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_MODE");
            this.segmentModeSelector.DataPathValid = true;
            this.segmentModeSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentModeSelector.Location = new System.Drawing.Point(24, 38);
            this.segmentModeSelector.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.segmentModeSelector.Name = "segmentModeSelector";
            this.segmentModeSelector.RootPathProvider = this;
            this.segmentModeSelector.Size = new System.Drawing.Size(568, 21);
            this.segmentModeSelector.TabIndex = 1;
            this.segmentModeSelector.SegmentModeValueChanged += new System.EventHandler(this.segmentModeSelector1_SegmentModeValueChanged);
            // 
            // stringTextbox1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextbox1, true);
            this.stringTextbox1.AutoSize = true;
            this.stringTextbox1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TAG");
            this.stringTextbox1.DataPathValid = true;
            this.stringTextbox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextbox1.Location = new System.Drawing.Point(24, 10);
            this.stringTextbox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.stringTextbox1.Name = "stringTextbox1";
            this.stringTextbox1.RootPathProvider = this.sectionSegmentOverview;
            this.stringTextbox1.Size = new System.Drawing.Size(568, 20);
            this.stringTextbox1.TabIndex = 0;
            this.stringTextbox1.TextboxOptions.Size = new System.Drawing.Size(386, 20);
            // 
            // tabNodesConfig
            // 
            this.tabNodesConfig.AutoScroll = true;
            this.tabNodesConfig.Controls.Add(this.panelFieldDeviceConfig);
            this.tabNodesConfig.Controls.Add(this.panelDeviceDetail);
            this.tabNodesConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabNodesConfig.Location = new System.Drawing.Point(0, 22);
            this.tabNodesConfig.Name = "tabNodesConfig";
            this.tabNodesConfig.Size = new System.Drawing.Size(1000, 617);
            this.tabNodesConfig.TabIndex = 2;
            // 
            // panelFieldDeviceConfig
            // 
            this.panelFieldDeviceConfig.AutoSize = true;
            this.panelFieldDeviceConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelFieldDeviceConfig.Controls.Add(this.sectionFDUnconfigured);
            this.panelFieldDeviceConfig.Controls.Add(this.sectionFDConfigured);
            this.panelFieldDeviceConfig.DataPathValid = true;
            this.panelFieldDeviceConfig.Location = new System.Drawing.Point(0, 0);
            this.panelFieldDeviceConfig.Name = "panelFieldDeviceConfig";
            this.panelFieldDeviceConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelFieldDeviceConfig.RootPathProvider = this;
            this.panelFieldDeviceConfig.Size = new System.Drawing.Size(496, 86);
            this.panelFieldDeviceConfig.TabIndex = 0;
            // 
            // sectionFDUnconfigured
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFDUnconfigured, true);
            this.sectionFDUnconfigured.AutoSize = true;
            this.sectionFDUnconfigured.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionFDUnconfigured.Controls.Add(this.gridFDUnconfiguredContainer);
            this.sectionFDUnconfigured.DataPathValid = true;
            this.sectionFDUnconfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionFDUnconfigured.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionFDUnconfigured.Location = new System.Drawing.Point(8, 43);
            this.sectionFDUnconfigured.Name = "sectionFDUnconfigured";
            this.sectionFDUnconfigured.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
            this.sectionFDUnconfigured.RootPathProvider = this.panelFieldDeviceConfig;
            this.sectionFDUnconfigured.Size = new System.Drawing.Size(480, 35);
            this.sectionFDUnconfigured.TabIndex = 1;
            // 
            // gridFDUnconfiguredContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDUnconfiguredContainer, true);
            this.gridFDUnconfiguredContainer.AutoSize = true;
            this.gridFDUnconfiguredContainer.Controls.Add(this.gridFDUnconfigured);
            this.gridFDUnconfiguredContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDUnconfiguredContainer.LabelSettings.Visible = false;
            this.gridFDUnconfiguredContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.gridFDUnconfiguredContainer.Location = new System.Drawing.Point(0, 10);
            this.gridFDUnconfiguredContainer.Name = "gridFDUnconfiguredContainer";
            this.gridFDUnconfiguredContainer.ResourceManagerProvider = this;
            this.gridFDUnconfiguredContainer.Size = new System.Drawing.Size(464, 17);
            this.gridFDUnconfiguredContainer.TabIndex = 3;
            // 
            // gridFDUnconfigured
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDUnconfigured, true);
            this.gridFDUnconfigured.AutoSize = true;
            this.gridFDUnconfigured.DataPathValid = true;
            this.gridFDUnconfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDUnconfigured.Location = new System.Drawing.Point(24, 0);
            this.gridFDUnconfigured.Name = "gridFDUnconfigured";
            this.gridFDUnconfigured.RootPathProvider = this.sectionFDUnconfigured;
            this.gridFDUnconfigured.Size = new System.Drawing.Size(440, 17);
            this.gridFDUnconfigured.TabIndex = 0;
            // 
            // sectionFDConfigured
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFDConfigured, true);
            this.sectionFDConfigured.AutoSize = true;
            this.sectionFDConfigured.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionFDConfigured.Controls.Add(this.gridFDConfiguredContainer);
            this.sectionFDConfigured.DataPathValid = true;
            this.sectionFDConfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionFDConfigured.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionFDConfigured.Location = new System.Drawing.Point(8, 8);
            this.sectionFDConfigured.Name = "sectionFDConfigured";
            this.sectionFDConfigured.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
            this.sectionFDConfigured.RootPathProvider = this.panelFieldDeviceConfig;
            this.sectionFDConfigured.Size = new System.Drawing.Size(480, 35);
            this.sectionFDConfigured.TabIndex = 0;
            // 
            // gridFDConfiguredContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDConfiguredContainer, true);
            this.gridFDConfiguredContainer.AutoSize = true;
            this.gridFDConfiguredContainer.Controls.Add(this.gridFDConfigured);
            this.gridFDConfiguredContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDConfiguredContainer.LabelSettings.Visible = false;
            this.gridFDConfiguredContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.gridFDConfiguredContainer.Location = new System.Drawing.Point(0, 10);
            this.gridFDConfiguredContainer.Name = "gridFDConfiguredContainer";
            this.gridFDConfiguredContainer.ResourceManagerProvider = this;
            this.gridFDConfiguredContainer.Size = new System.Drawing.Size(464, 17);
            this.gridFDConfiguredContainer.TabIndex = 3;
            // 
            // gridFDConfigured
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDConfigured, true);
            this.gridFDConfigured.AutoSize = true;
            this.gridFDConfigured.DataPathValid = true;
            this.gridFDConfigured.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDConfigured.Location = new System.Drawing.Point(24, 0);
            this.gridFDConfigured.Name = "gridFDConfigured";
            this.gridFDConfigured.RootPathProvider = this.sectionFDConfigured;
            this.gridFDConfigured.Size = new System.Drawing.Size(440, 17);
            this.gridFDConfigured.TabIndex = 0;
            this.gridFDConfigured.FullDataPathChanged += new PrireLin.Frameworks.GUIBase.DataPathChangedEventHandler(this.gridFDConfigured_FullDataPathChanged);
            // 
            // panelDeviceDetail
            // 
            this.panelDeviceDetail.AutoSize = true;
            this.panelDeviceDetail.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelDeviceDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDeviceDetail.Controls.Add(this.sectionNodeSignalLevel);
            this.panelDeviceDetail.Controls.Add(this.sectionNodeCouplerStatus);
            this.panelDeviceDetail.Controls.Add(this.sectionNodeStatus);
            this.panelDeviceDetail.Location = new System.Drawing.Point(496, 8);
            this.panelDeviceDetail.Name = "panelDeviceDetail";
            this.panelDeviceDetail.Padding = new System.Windows.Forms.Padding(8);
            this.panelDeviceDetail.RootPathProvider = this;
            this.panelDeviceDetail.Size = new System.Drawing.Size(328, 305);
            this.panelDeviceDetail.TabIndex = 1;
            this.panelDeviceDetail.Visible = false;
            // 
            // sectionNodeSignalLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionNodeSignalLevel, true);
            this.sectionNodeSignalLevel.AutoSize = true;
            this.sectionNodeSignalLevel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionNodeSignalLevel.Controls.Add(this.gridFDSignalLevelContainer);
            this.sectionNodeSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionNodeSignalLevel.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionNodeSignalLevel.Location = new System.Drawing.Point(8, 260);
            this.sectionNodeSignalLevel.Name = "sectionNodeSignalLevel";
            this.sectionNodeSignalLevel.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 8);
            this.sectionNodeSignalLevel.Size = new System.Drawing.Size(310, 35);
            this.sectionNodeSignalLevel.TabIndex = 2;
            // 
            // gridFDSignalLevelContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDSignalLevelContainer, true);
            this.gridFDSignalLevelContainer.AutoSize = true;
            this.gridFDSignalLevelContainer.Controls.Add(this.gridFDSignalLevel);
            this.gridFDSignalLevelContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDSignalLevelContainer.LabelSettings.Visible = false;
            this.gridFDSignalLevelContainer.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.gridFDSignalLevelContainer.Location = new System.Drawing.Point(0, 10);
            this.gridFDSignalLevelContainer.Name = "gridFDSignalLevelContainer";
            this.gridFDSignalLevelContainer.ResourceManagerProvider = this;
            this.gridFDSignalLevelContainer.Size = new System.Drawing.Size(294, 17);
            this.gridFDSignalLevelContainer.TabIndex = 3;
            // 
            // gridFDSignalLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDSignalLevel, true);
            this.gridFDSignalLevel.AutoSize = true;
            this.gridFDSignalLevel.DataPathValid = true;
            this.gridFDSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDSignalLevel.Location = new System.Drawing.Point(24, 0);
            this.gridFDSignalLevel.Name = "gridFDSignalLevel";
            this.gridFDSignalLevel.RootPathProvider = this.panelDeviceDetail;
            this.gridFDSignalLevel.Size = new System.Drawing.Size(270, 17);
            this.gridFDSignalLevel.TabIndex = 0;
            // 
            // sectionNodeCouplerStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionNodeCouplerStatus, true);
            this.sectionNodeCouplerStatus.AutoHide = true;
            this.sectionNodeCouplerStatus.AutoSize = true;
            this.sectionNodeCouplerStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionNodeCouplerStatus.Controls.Add(this.checkboxDEVICE_COUPLER_WARNING);
            this.sectionNodeCouplerStatus.Controls.Add(this.checkboxDEVICE_COUPLER_ALARM);
            this.sectionNodeCouplerStatus.Controls.Add(this.enumPicturebox3);
            this.sectionNodeCouplerStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionNodeCouplerStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionNodeCouplerStatus.Location = new System.Drawing.Point(8, 170);
            this.sectionNodeCouplerStatus.Name = "sectionNodeCouplerStatus";
            this.sectionNodeCouplerStatus.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 8);
            this.sectionNodeCouplerStatus.Size = new System.Drawing.Size(310, 90);
            this.sectionNodeCouplerStatus.TabIndex = 1;
            // 
            // checkboxDEVICE_COUPLER_WARNING
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxDEVICE_COUPLER_WARNING, true);
            this.checkboxDEVICE_COUPLER_WARNING.AutoSize = true;
            this.checkboxDEVICE_COUPLER_WARNING.CheckboxOptions.Size = new System.Drawing.Size(88, 14);
            this.checkboxDEVICE_COUPLER_WARNING.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_COUPLER_ERROR.MaintenanceRequired");
            this.checkboxDEVICE_COUPLER_WARNING.DataPathValid = true;
            this.checkboxDEVICE_COUPLER_WARNING.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxDEVICE_COUPLER_WARNING.Location = new System.Drawing.Point(24, 58);
            this.checkboxDEVICE_COUPLER_WARNING.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxDEVICE_COUPLER_WARNING.Name = "checkboxDEVICE_COUPLER_WARNING";
            this.checkboxDEVICE_COUPLER_WARNING.RootPathProvider = this.panelDeviceDetail;
            this.checkboxDEVICE_COUPLER_WARNING.Size = new System.Drawing.Size(270, 16);
            this.checkboxDEVICE_COUPLER_WARNING.TabIndex = 2;
            // 
            // checkboxDEVICE_COUPLER_ALARM
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxDEVICE_COUPLER_ALARM, true);
            this.checkboxDEVICE_COUPLER_ALARM.AutoSize = true;
            this.checkboxDEVICE_COUPLER_ALARM.CheckboxOptions.Size = new System.Drawing.Size(88, 14);
            this.checkboxDEVICE_COUPLER_ALARM.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_COUPLER_ERROR.OutOfSpecification");
            this.checkboxDEVICE_COUPLER_ALARM.DataPathValid = true;
            this.checkboxDEVICE_COUPLER_ALARM.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxDEVICE_COUPLER_ALARM.Location = new System.Drawing.Point(24, 34);
            this.checkboxDEVICE_COUPLER_ALARM.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.checkboxDEVICE_COUPLER_ALARM.Name = "checkboxDEVICE_COUPLER_ALARM";
            this.checkboxDEVICE_COUPLER_ALARM.RootPathProvider = this.panelDeviceDetail;
            this.checkboxDEVICE_COUPLER_ALARM.Size = new System.Drawing.Size(270, 16);
            this.checkboxDEVICE_COUPLER_ALARM.TabIndex = 1;
            // 
            // enumPicturebox3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPicturebox3, true);
            this.enumPicturebox3.AutoSize = true;
            this.enumPicturebox3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CouplerStatus");
            this.enumPicturebox3.DataPathValid = true;
            this.enumPicturebox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumPicturebox3.Location = new System.Drawing.Point(24, 10);
            this.enumPicturebox3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.enumPicturebox3.Name = "enumPicturebox3";
            this.enumPicturebox3.RootPathProvider = this.panelDeviceDetail;
            this.enumPicturebox3.Size = new System.Drawing.Size(270, 16);
            this.enumPicturebox3.TabIndex = 0;
            // 
            // sectionNodeStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionNodeStatus, true);
            this.sectionNodeStatus.AutoSize = true;
            this.sectionNodeStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionNodeStatus.Controls.Add(this.labelJitterLevel);
            this.sectionNodeStatus.Controls.Add(this.labelFDIsLAS);
            this.sectionNodeStatus.Controls.Add(this.labelFDPolarity);
            this.sectionNodeStatus.Controls.Add(this.pictureFDActive);
            this.sectionNodeStatus.Controls.Add(this.labelFDAddress);
            this.sectionNodeStatus.Controls.Add(this.labelFDTag);
            this.sectionNodeStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionNodeStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionNodeStatus.Location = new System.Drawing.Point(8, 8);
            this.sectionNodeStatus.Name = "sectionNodeStatus";
            this.sectionNodeStatus.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 8);
            this.sectionNodeStatus.Size = new System.Drawing.Size(310, 162);
            this.sectionNodeStatus.TabIndex = 0;
            // 
            // labelJitterLevel
            // 
            this.labelJitterLevel.AddUnitToValue = true;
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelJitterLevel, true);
            this.labelJitterLevel.AutoSize = true;
            this.labelJitterLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("JITTER_LEVEL");
            this.labelJitterLevel.DataPathValid = true;
            this.labelJitterLevel.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Double;
            this.labelJitterLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelJitterLevel.LabelOptions.Size = new System.Drawing.Size(88, 13);
            this.labelJitterLevel.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.labelJitterLevel.Location = new System.Drawing.Point(24, 130);
            this.labelJitterLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelJitterLevel.Name = "labelJitterLevel";
            this.labelJitterLevel.RootPathProvider = this.panelDeviceDetail;
            this.labelJitterLevel.Size = new System.Drawing.Size(270, 16);
            this.labelJitterLevel.TabIndex = 5;
            // 
            // labelFDIsLAS
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDIsLAS, true);
            this.labelFDIsLAS.AutoSize = true;
            this.labelFDIsLAS.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_STATUS.LAS");
            this.labelFDIsLAS.DataPathValid = true;
            this.labelFDIsLAS.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bool;
            this.labelFDIsLAS.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFDIsLAS.LabelOptions.Size = new System.Drawing.Size(88, 13);
            this.labelFDIsLAS.Location = new System.Drawing.Point(24, 106);
            this.labelFDIsLAS.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelFDIsLAS.Name = "labelFDIsLAS";
            this.labelFDIsLAS.RootPathProvider = this.panelDeviceDetail;
            this.labelFDIsLAS.Size = new System.Drawing.Size(270, 16);
            this.labelFDIsLAS.TabIndex = 4;
            // 
            // labelFDPolarity
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDPolarity, true);
            this.labelFDPolarity.AutoSize = true;
            this.labelFDPolarity.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_STATUS.InversePolarity");
            this.labelFDPolarity.DataPathValid = true;
            this.labelFDPolarity.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bool;
            this.labelFDPolarity.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFDPolarity.LabelOptions.Size = new System.Drawing.Size(88, 13);
            this.labelFDPolarity.Location = new System.Drawing.Point(24, 82);
            this.labelFDPolarity.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelFDPolarity.Name = "labelFDPolarity";
            this.labelFDPolarity.RootPathProvider = this.panelDeviceDetail;
            this.labelFDPolarity.Size = new System.Drawing.Size(270, 16);
            this.labelFDPolarity.TabIndex = 3;
            // 
            // pictureFDActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureFDActive, true);
            this.pictureFDActive.AutoSize = true;
            this.pictureFDActive.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_STATUS.Inactive");
            this.pictureFDActive.DataPathValid = true;
            this.pictureFDActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureFDActive.Location = new System.Drawing.Point(24, 58);
            this.pictureFDActive.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.pictureFDActive.Name = "pictureFDActive";
            this.pictureFDActive.RootPathProvider = this.panelDeviceDetail;
            this.pictureFDActive.Size = new System.Drawing.Size(270, 16);
            this.pictureFDActive.TabIndex = 2;
            // 
            // labelFDAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDAddress, true);
            this.labelFDAddress.AutoSize = true;
            this.labelFDAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_ADDRESS");
            this.labelFDAddress.DataPathValid = true;
            this.labelFDAddress.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
            this.labelFDAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFDAddress.LabelOptions.Size = new System.Drawing.Size(88, 13);
            this.labelFDAddress.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.labelFDAddress.Location = new System.Drawing.Point(24, 34);
            this.labelFDAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelFDAddress.Name = "labelFDAddress";
            this.labelFDAddress.RootPathProvider = this.panelDeviceDetail;
            this.labelFDAddress.Size = new System.Drawing.Size(270, 16);
            this.labelFDAddress.TabIndex = 1;
            // 
            // labelFDTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDTag, true);
            this.labelFDTag.AutoSize = true;
            this.labelFDTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_TAG");
            this.labelFDTag.DataPathValid = true;
            this.labelFDTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFDTag.LabelOptions.Size = new System.Drawing.Size(88, 13);
            this.labelFDTag.Location = new System.Drawing.Point(24, 10);
            this.labelFDTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelFDTag.Name = "labelFDTag";
            this.labelFDTag.RootPathProvider = this.panelDeviceDetail;
            this.labelFDTag.Size = new System.Drawing.Size(270, 16);
            this.labelFDTag.TabIndex = 0;
            // 
            // tabTopologySettings
            // 
            this.tabTopologySettings.AutoScroll = true;
            this.tabTopologySettings.Controls.Add(this.expertTopology);
            this.tabTopologySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTopologySettings.Location = new System.Drawing.Point(0, 22);
            this.tabTopologySettings.Name = "tabTopologySettings";
            this.tabTopologySettings.Size = new System.Drawing.Size(1000, 617);
            this.tabTopologySettings.TabIndex = 3;
            // 
            // expertTopology
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Topology");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Location = new System.Drawing.Point(8, 8);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.RootPathProvider = this;
            this.expertTopology.Size = new System.Drawing.Size(608, 303);
            this.expertTopology.TabIndex = 0;
            // 
            // messageArea
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageArea, true);
            this.messageArea.AutoSize = true;
            this.messageArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageArea.Location = new System.Drawing.Point(0, 0);
            this.messageArea.Name = "messageArea";
            this.messageArea.Size = new System.Drawing.Size(1000, 9);
            this.messageArea.TabIndex = 0;
            // 
            // TBAdmSegment
            // 
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.messageArea);
            this.Name = "TBAdmSegment";
            this.Size = new System.Drawing.Size(1000, 648);
            this.tabControl.EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabSegOverview.ResumeLayout(false);
            this.tabSegOverview.PerformLayout();
            this.tbAdmSegmentDetails.EndInit();
            this.tabSegConf.ResumeLayout(false);
            this.tabSegConf.PerformLayout();
            this.panelConfig.EndInit();
            this.panelConfig.ResumeLayout(false);
            this.panelConfig.PerformLayout();
            this.sectionSegmentAlarms.EndInit();
            this.sectionSegmentAlarms.ResumeLayout(false);
            this.sectionSegmentAlarms.PerformLayout();
            this.segmentConfMeasurementsContainer.EndInit();
            this.segmentConfMeasurementsContainer.ResumeLayout(false);
            this.segmentConfMeasurementsContainer.PerformLayout();
            this.segmentConfMeasurements.EndInit();
            this.alarmEditorTrunkWarning.EndInit();
            this.alarmEditorPSB.EndInit();
            this.alarmEditorPSA.EndInit();
            this.sectionSegmentOverview.EndInit();
            this.sectionSegmentOverview.ResumeLayout(false);
            this.sectionSegmentOverview.PerformLayout();
            this.segmentModeSelector.EndInit();
            this.stringTextbox1.EndInit();
            this.tabNodesConfig.ResumeLayout(false);
            this.tabNodesConfig.PerformLayout();
            this.panelFieldDeviceConfig.EndInit();
            this.panelFieldDeviceConfig.ResumeLayout(false);
            this.panelFieldDeviceConfig.PerformLayout();
            this.sectionFDUnconfigured.EndInit();
            this.sectionFDUnconfigured.ResumeLayout(false);
            this.sectionFDUnconfigured.PerformLayout();
            this.gridFDUnconfiguredContainer.EndInit();
            this.gridFDUnconfiguredContainer.ResumeLayout(false);
            this.gridFDUnconfiguredContainer.PerformLayout();
            this.gridFDUnconfigured.EndInit();
            this.sectionFDConfigured.EndInit();
            this.sectionFDConfigured.ResumeLayout(false);
            this.sectionFDConfigured.PerformLayout();
            this.gridFDConfiguredContainer.EndInit();
            this.gridFDConfiguredContainer.ResumeLayout(false);
            this.gridFDConfiguredContainer.PerformLayout();
            this.gridFDConfigured.EndInit();
            this.panelDeviceDetail.EndInit();
            this.panelDeviceDetail.ResumeLayout(false);
            this.panelDeviceDetail.PerformLayout();
            this.sectionNodeSignalLevel.EndInit();
            this.sectionNodeSignalLevel.ResumeLayout(false);
            this.sectionNodeSignalLevel.PerformLayout();
            this.gridFDSignalLevelContainer.EndInit();
            this.gridFDSignalLevelContainer.ResumeLayout(false);
            this.gridFDSignalLevelContainer.PerformLayout();
            this.gridFDSignalLevel.EndInit();
            this.sectionNodeCouplerStatus.EndInit();
            this.sectionNodeCouplerStatus.ResumeLayout(false);
            this.sectionNodeCouplerStatus.PerformLayout();
            this.checkboxDEVICE_COUPLER_WARNING.EndInit();
            this.checkboxDEVICE_COUPLER_ALARM.EndInit();
            this.enumPicturebox3.EndInit();
            this.sectionNodeStatus.EndInit();
            this.sectionNodeStatus.ResumeLayout(false);
            this.sectionNodeStatus.PerformLayout();
            this.labelJitterLevel.EndInit();
            this.labelFDIsLAS.EndInit();
            this.labelFDPolarity.EndInit();
            this.pictureFDActive.EndInit();
            this.labelFDAddress.EndInit();
            this.labelFDTag.EndInit();
            this.tabTopologySettings.ResumeLayout(false);
            this.tabTopologySettings.PerformLayout();
            this.expertTopology.EndInit();
            this.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        /// <summary>
        /// Override to set variables from the resource file.
        /// </summary>
        protected override void OnInitialize()
        {
            // The base call comes first, and the resource manager used below is taken from the
            // base afterwards.
            base.OnInitialize();

            // Every text and image set below is fetched through this one manager.
            IResourceManager resManager = base.ResourceManager;

			// Change the image for grid that was loaded in designer
            Bitmap detailsImage = resManager.GetImage("Adm2Controls.Images", "SegmentMeasurements.ShowDetails", "68e24c36-61a7-439d-bcd1-b57a2221ddab");

            // Grid cells were created in the constructor before resources were available, so the
            // button images can only be set here. Each ButtonCellData is read, changed and written
            // back.
            foreach (CodiaRow fd in this.gridFDConfigured.InnerGridControl.DataRows)
            {
                // The cast relies on ButtonCellAdapter having placed ButtonCellData in each row;
                // with 18 rows, 18 images are set here.
                ButtonCellData bd = (ButtonCellData)fd[_colNodeDetails].Value;
				bd.Image = detailsImage;
                fd[_colNodeDetails].Value = bd;
			}

            ButtonCellData bdUnconf;
			// The add buttons of the unconfigured rows get their image by the same read, change
			// and write-back step.
			Bitmap addImage = resManager.GetImage("Adm2Controls.Images", "Add_White", "33bea646-58b3-4de4-8ef3-a55ebb600986");

			foreach (CodiaRow fd in this.gridFDUnconfigured.InnerGridControl.DataRows)
			{
				bdUnconf = (ButtonCellData)fd[_colUnconfAddToConfigured].Value;
				bdUnconf.Image = addImage;
				fd[_colUnconfAddToConfigured].Value = bdUnconf;
			}  

            // Set the tab names
            this.tabSegOverview.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Overview", "b860357c-81fd-4d43-afd4-03cf3db6dda5", "Overview", "Tabpage Segment Overview");
            this.tabSegConf.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.SegmentConfig", "21bc60a9-ee00-4f08-95cf-3b95becadcc3", "Segment Configuration", "Tabpage Segment Configuration");
            this.tabNodesConfig.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.NodesConfig", "8dc7ec98-cdcc-4bd8-91ec-a88a023af222", "Field Devices", "Tabpage Nodes Configuration");
            this.tabTopologySettings.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.SegmentTopology", "5f3c34d2-08d6-4925-b1c0-552247c2404a", "Topology Settings", "Tabpage Topology Settings");

            // Set section header texts
            this.sectionSegmentOverview.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentOverview", "65d30aa1-5523-4785-811c-cecc109edc77", "Segment Overview", "Section header Segment Overview");
            this.sectionSegmentAlarms.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentAlarms", "723ce304-e5cb-48c0-9cc1-f842264f9d56", "Segment Alarms", "Section header Segment Alarms");
            this.alarmEditorPSA.LabelSettings.FixedText = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_A", "7ca4ae31-6e35-46dd-8459-ee1ba5e922e9", "Powersupply Module A", "Label for Alarm status and checkbox for Powersupply Module A");
            this.alarmEditorPSB.LabelSettings.FixedText = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_B", "9988c1e5-6c19-44cf-a225-138d85b2d29a", "Powersupply Module B", "Label for Alarm status and checkbox for Powersupply Module B");
            this.alarmEditorTrunkWarning.LabelSettings.FixedText = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.TrunkAlarm", "0d3b5471-46aa-44ad-ac45-d1ec9b60e116", "Trunk Alarm", "Label for Alarm status and checkbox for Trunk warning");

            this.sectionFDConfigured.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.ConfiguredNodes", "5b9d6dd4-10ba-400a-9a2a-ac618d3f5b8d", "Configured Field devices", "Section header Configured Nodes ");
            this.sectionFDUnconfigured.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.UnconfiguredNodes", "6a00c2f4-f243-4776-a157-2bce41d59a01", "Unconfigured Field devices", "Section header Unconfigured Nodes");

            // Set grid column titles
            _colAdr.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Address", "5fdfabe3-d56e-4984-8461-24a9dbfd1f48", "Address", "Column Header in Segments configured nodes list");
            _colCouplerStatus.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.CouplerStatus", "8f2c64f7-37b0-4c73-9a28-b88ccecc73e0", "Coupler Status", "Column Header in Segments configured nodes list");
            _colLAS.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.LAS", "170e9093-1cac-4f58-a251-f25195d17c43", "LAS", "Column Header in Segments configured nodes list");
            _colTag.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Tag", "c3580eb6-09e6-4171-a728-fe1d8a4d3f76", "Tag", "Column Header in Segments configured nodes list");
            _colNodeDetails.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Details", "eafcf0f6-26ab-4ef1-9b49-36b3505c657e", "Show Node Details", "Column Header in Segments configured nodes list");
            _colSignalLevel.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.SignalLevel", "061f5e1a-abf6-4392-b305-da5a1533f5a9", "Signal Level", "Column Header in Segments configured nodes list");
            _colNodeStatus.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Status", "16f6796c-b74f-42a0-9b0b-f9919fd47812", "Status", "Column Header in Segments configured nodes list");
            // The unconfigured grid reuses the resource keys of the configured grid's titles, each
            // with a different identifier argument.
            _colUnconfAdr.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Address", "30670aa3-9ab8-426b-bdc1-7f955c0e06a8", "Address", "Column Header in Segments unconfigured nodes list");
            _colUnconfLAS.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.LAS", "4e647a70-b514-47fe-8780-13032dcbf8c5", "LAS", "Column Header in Segments unconfigured nodes list");
            _colUnconfNodeStatus.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Status", "2c8b213e-e63d-4a46-9090-0a8527c3ddca", "Status", "Column Header in Segments unconfigured nodes list");
            _colUnconfSignalLevel.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.SignalLevel", "b6184227-71dc-4bdd-b081-cd7b1e7b797b", "Signal Level", "Column Header in Segments unconfigured nodes list");
            _colUnconfAddToConfigured.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.AddToConfigured", "40d6de2f-2482-40d3-87aa-fb52fe45b2d4", "Add To Configured", "Column Header in Segments unconfigured nodes list");
            
            // Set subsection header texts
            this.sectionNodeCouplerStatus.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.CouplerStatus", "b0a96914-007a-4344-850d-d21a78aa81bd", "Coupler Alarms", "Section header title in Nodes section");
            this.sectionNodeSignalLevel.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.SignalLevel", "4e6025d5-7414-4fad-883e-ddc4574db959", "Device Signal Level", "Section header title in Nodes section");
            this.sectionNodeStatus.HeaderCaption.Text = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.Status", "3048c70a-52de-4006-8f59-05f45a762bea", "Node Status", "Section header title in Nodes section");

            // Setup signal level grid
            _colNodeDetailsDesc.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Description", "ba19ea85-eba1-467d-a5d2-dd5b403d3b47", "Description", "Column Header in Nodes Signal Level Grid");
            _colNodeDetailsSignalLevel.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.SignalLevel", "42c0c698-9e3d-4b8b-b182-6250af1a5cda", "Signal Level", "Column Header in Nodes Signal Level Grid");
            // The alarm state column only shows an icon, so it gets no header text.
            _colNodeDetailsSignalLevelAlarmState.Title = "";
            _colNodeDetailsSignalLevelAlarmEnabled.Title = resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.AlarmEnable", "5d98974b-bb1b-4cac-9829-ceb808f5af38", "Enabled", "Column Header in Nodes Signal Level Grid");

            // Row indices 0 to 4 follow the order in which BuildNodesSignalLevelGrid adds its
            // rows: alarm low, warning low, actual, warning high, alarm high. If rows are added,
            // removed or reordered there, these texts must change with them.
            this.gridFDSignalLevel.InnerGridControl.DataRows[0].Cells[_colNodeDetailsDesc.Index].Value =
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.AlarmLow", "7a095521-2fb3-44f1-85f0-eda76a0ecfd3", "Out of spec. low", "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[1].Cells[_colNodeDetailsDesc.Index].Value =
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.WarningLow", "cc0afa54-7025-4eb6-86a8-e03570ad7da5", "Maintenance low", "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[2].Cells[_colNodeDetailsDesc.Index].Value =
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.Actual", "24eab103-bf32-4976-a134-d7ad6f146712", "Actual", "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[3].Cells[_colNodeDetailsDesc.Index].Value =
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.WarningHigh", "f0a111be-d510-431c-8c3f-aa1475207b91", "Maintenance high", "Row text in Nodes Signal Level Grid");
            this.gridFDSignalLevel.InnerGridControl.DataRows[4].Cells[_colNodeDetailsDesc.Index].Value =
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.AlarmHigh", "c6962348-4b34-4e0f-b3ba-9f60afb4be98", "Out of spec. high", "Row text in Nodes Signal Level Grid");

            // System Messages
            this._msgNoAdmConnected = new MessageTemplate(
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "MessageArea.NoAdmConnected.Label", "53fe643a-66e6-42b4-87d2-f7ee90e81b72", "ADM Missing", "Online GUI Adm system message Area label when no ADM connected"),
                resManager.GetString("Briririx.ZenraFen.Controls.Strings", "MessageArea.NoAdmConnected.Text", "7cd8583b-1e33-42be-abf9-822f765430d5", "No ADM connected", "Online GUI Adm system message Area text when no ADM connected"),
                MessageLayout.Overlapped,
				resManager.GetImage("DataTypes.Namur.Icons", "DeviceStatus.Failure", "10bca12b-4f26-4d3c-ae8c-123722ea7cbc")
				);

            // It starts hidden, and SegmentDiagnosis_ValueChanged decides its visibility from here
            // on.
            this._msgNoAdmConnected.Visible = false;
            this.messageArea.Messages.Add(this._msgNoAdmConnected);
            // The subscription comes after the message is created, because the handler writes to
            // _msgNoAdmConnected.
            this.tbAdmSegmentDetails.SegmentDiagnosis.ValueChanged += new EventHandler(SegmentDiagnosis_ValueChanged);
            // Called once by hand so the message matches the current diagnosis state before the
            // first change event arrives.
            SegmentDiagnosis_ValueChanged(this, EventArgs.Empty);

            // register the commandExecuter
            this.ControlManager.RegisterManageableControl(this.commandExecuter);

			// The delegate is kept in a field so that OnDataPathChanged can pass the same instance
			// each time it re-registers the unconfigured grid.
			_commandDelegate = new CommandStateChangedDelegate(CommandStateChanged);
            // register the command Column Controller
            this.ControlManager.RegisterManageableControl(this._colCouplerStatus.ColumnController);
		}

		#region Build Configured Segment Grid

		/// <summary>
		/// Build the Configured Nodes Grid
		/// </summary>
		private void BuildFDConfiguredGrid()
		{
			// All column and row setup of this grid happens between BeginInit and EndInit.
			gridFDConfigured.BeginInit();

			// Create column for ADR
            _colAdr = new CodiaColumn("Address", TextCellAdapter.ColumnDataType);
			// The configured grid reads DEVICE_SET_ADDRESS, while the unconfigured grid and the
			// detail panel read DEVICE_ADDRESS.
			_colAdr.DataPath = new DataPath("DEVICE_SET_ADDRESS");
			_colAdr.DataPathValid = true;
			_colAdr.Width = 40;
			// With this comparer, addresses 9 and 10 sort as 9 then 10, where plain text order
			// would put "10" first. A value that does not parse as an address goes after all
			// addresses.
			_colAdr.DataComparer = new NodeAddressComparer();

			 // Create column for Device TAG
			_colTag = new CodiaColumn("Tag", TextCellAdapter.ColumnDataType);
			_colTag.DataPath = new DataPath("DEVICE_TAG");
			_colTag.DataPathValid = true;
			// 170 is only a starting width, because the tag column is made the grid's auto-size
			// column further down.
			_colTag.Width = 170;

			// Create column for LAS State
			_colLAS = new CodiaColumn("LAS", ImageCellAdapter.ColumnDataType);
			_colLAS.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			_colLAS.DataPath = new DataPath("DEVICE_STATUS.LAS");
			_colLAS.DataPathValid = true;
			_colLAS.Width = 30;
			// Image and button columns are excluded from sorting; only address, tag and signal
			// level can be sorted.
			_colLAS.CanBeSorted = false;

			_colSignalLevel = new CodiaColumn("SignalLevelActual", TextCellAdapter.ColumnDataType);
			_colSignalLevel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			// Only the actual value is shown here; the limits appear in the detail panel's signal
			// level table.
			_colSignalLevel.DataPath = new DataPath("SIGNAL_LEVEL.Actual");
			_colSignalLevel.DataPathValid = true;
			_colSignalLevel.Width = 70;

			// Create column for Node status
			_colNodeStatus = new CodiaColumn("DeviceStatus", ImageCellAdapter.ColumnDataType);
			_colNodeStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			_colNodeStatus.DataPath = new DataPath("DeviceStatus");
			_colNodeStatus.DataPathValid = true;
			_colNodeStatus.Width = 30;
			_colNodeStatus.CanBeSorted = false;
		
			_colCouplerStatus = new CodiaColumn("CouplerStatus", ImageCellAdapter.ColumnDataType);
			_colCouplerStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			_colCouplerStatus.DataPath = new DataPath("CouplerStatus");
			_colCouplerStatus.DataPathValid = true;
			_colCouplerStatus.Width = 30;
			_colCouplerStatus.CanBeSorted = false;

			// No data path is set for this column, so its cells hold only the ButtonCellData that
			// the adapter and the click handlers maintain.
			_colNodeDetails = new CodiaColumn("NodeDetails", PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter.ColumnDataType);
			_colNodeDetails.CanBeSorted = false;
			_colNodeDetails.Width = 30;


            // Define ColumnController for the CouplerStatus column. 
            // This column has a mutable visibility state
            GridElementVisibilityController colCouplerStatusController = new GridElementVisibilityController(
                _colCouplerStatus,
                true,
                false);
            colCouplerStatusController.RootPathProvider = gridFDConfigured;
            // The coupler status column is shown if either path is true, because the conjunction
            // is disjunctive. "^" refers one level above the grid's root path.
            colCouplerStatusController.DataPath = new DataPath("^.System.IsNotDartOrStandaloneBoard");
            // A second path, relative to the grid, joins the first. With the disjunctive
            // conjunction below, true and false shows the column, and only false and false hides
            // it.
            colCouplerStatusController.AdditionalDataPaths = new DataPath[] { new DataPath(
                "Topology.IsIgnoreTopologyOrFiBaTypeDiagnosticSupport") };
            colCouplerStatusController.ConjunctionType = ConjunctionType.Disjunctive;
            colCouplerStatusController.DataPathValid = true;

            // register the column Controller
            _colCouplerStatus.ColumnController = colCouplerStatusController;

			// The array order is the display order: status, address, tag, signal level, LAS,
			// coupler status, details.
			this.gridFDConfigured.AddColumns(
				new Xceed.Grid.Column[] { _colNodeStatus,
											  _colAdr,
											  _colTag,
											  _colSignalLevel,
							              _colLAS,
											  _colCouplerStatus,
											  _colNodeDetails});

            // The configured grid is sorted by address at startup; NodeAddressComparer defines the
            // order.
            this.gridFDConfigured.InnerGridControl.SortedColumns.Add(_colAdr);


			// Add 18 rows
			for (Int32 i = 0; i < 18; i++)
			{
				// Each of the 18 rows is bound to a fixed index, for example i = 5 gives
				// "FDConfigured[5]", and the column paths are resolved below that row path.
				CodiaRow cdr = this.gridFDConfigured.AddNewRow();
				cdr.AutoHeightMode = Xceed.Grid.AutoHeightMode.CellContent;
				cdr.DataPath = new DataPath(String.Format("FDConfigured[{0}]", i));
				cdr.DataPathValid = true;

				// The address cell is adapted as an integer; NodeAddressComparer turns whatever
				// value it receives back into text before parsing it.
				cdr[_colAdr].CellAdapter = new TextCellAdapter(new IntegerAdapter());
				cdr[_colTag].CellAdapter = new TextCellAdapter(new StringAdapter());
				cdr[_colLAS].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
				cdr[_colSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);

				cdr[_colNodeStatus].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
				cdr[_colCouplerStatus].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
                // The first argument makes the details button a toggle, and DetailViewButton_Click
                // relies on bd.Checked to show or hide the panel.
                cdr[_colNodeDetails].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter(true, new System.EventHandler(DetailViewButton_Click));

                cdr.EndEdit();
			}

            // The tag column takes the remaining width when the grid is resized.
            this.gridFDConfigured.InnerGridControl.AutoSizeColumn = _colTag;
            // Auto-sizing runs once, with all 18 rows already in place.
            this.gridFDConfigured.PerformColumnAutoSize(_colTag);

			this.gridFDConfigured.EndInit();

		}
		#endregion

		#region Build Unconfigured Segment Grid

		/// <summary>
		/// Build the Unonfigured Nodes Grid
		/// </summary>
		private void BuildFDUnconfiguredGrid()
		{
			gridFDUnconfigured.BeginInit();

			// Create column for ADR
			_colUnconfAdr = new CodiaColumn("Address", TextCellAdapter.ColumnDataType);
			// DEVICE_ADDRESS is reused by each row's visibility controller and by
			// AddToConfigured_Click, which sends this cell's value as the command argument.
			_colUnconfAdr.DataPath = new DataPath("DEVICE_ADDRESS");
			_colUnconfAdr.DataPathValid = true;
			_colUnconfAdr.Width = 40;

			// Create column for LAS State
			_colUnconfLAS = new CodiaColumn("LAS", ImageCellAdapter.ColumnDataType);
			_colUnconfLAS.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            _colUnconfLAS.DataPath = new DataPath("DEVICE_STATUS.LAS");
            _colUnconfLAS.DataPathValid = true;
			_colUnconfLAS.CanBeSorted = false;
			_colUnconfLAS.Width = 30;

			_colUnconfSignalLevel = new CodiaColumn("SignalLevelActual", TextCellAdapter.ColumnDataType);
			_colUnconfSignalLevel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			// Here the column binds to SIGNAL_LEVEL itself, while the configured grid binds to
			// SIGNAL_LEVEL.Actual.
			_colUnconfSignalLevel.DataPath = new DataPath("SIGNAL_LEVEL");
			_colUnconfSignalLevel.DataPathValid = true;
			_colUnconfSignalLevel.Width = 272;

			// Create column for Node status
			_colUnconfNodeStatus = new CodiaColumn("DeviceStatus", ImageCellAdapter.ColumnDataType);
			_colUnconfNodeStatus.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			_colUnconfNodeStatus.DataPath = new DataPath("DeviceStatus");
			_colUnconfNodeStatus.DataPathValid = true;
			_colUnconfNodeStatus.CanBeSorted = false;
			_colUnconfNodeStatus.Width = 30;

			_colUnconfAddToConfigured = new CodiaColumn("AddToConfigured", PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter.ColumnDataType);
			_colUnconfAddToConfigured.CanBeSorted = false;
			_colUnconfAddToConfigured.Width = 30;

			this.gridFDUnconfigured.AddColumns(
				new Xceed.Grid.Column[] {_colUnconfNodeStatus,
											  _colUnconfAdr,
											  _colUnconfSignalLevel,
											  _colUnconfLAS,
											  _colUnconfAddToConfigured});

			// With single-click editing, the add button responds to the first click rather than
			// first selecting the cell.
			this.gridFDUnconfigured.InnerGridControl.SingleClickEdit = true;

			// Add 18 rows
			for (Int32 i = 0; i < 18; i++)
			{
				// These are the same fixed 18 rows as in the configured grid, bound here to
				// FDUnconfigured[0] through FDUnconfigured[17].
				CodiaRow cdr = this.gridFDUnconfigured.AddNewRow();
				cdr.AutoHeightMode = Xceed.Grid.AutoHeightMode.CellContent;
				cdr.DataPath = new DataPath(String.Format("FDUnconfigured[{0}]", i));
				cdr.DataPathValid = true;

				cdr[_colUnconfAdr].CellAdapter = new TextCellAdapter(new IntegerAdapter());
				cdr[_colUnconfLAS].CellAdapter = new ImageCellAdapter(new BooleanAdapter());
				cdr[_colUnconfSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter(), true);

				cdr[_colUnconfNodeStatus].CellAdapter = new ImageCellAdapter(new EnumerationAdapter());
				// This button is created without the first argument that makes the details button
				// a toggle, and every click calls AddToConfigured_Click.
				cdr[_colUnconfAddToConfigured].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter(new System.EventHandler(AddToConfigured_Click));

				// Define RowController for having a mutable visibility state
                GridElementVisibilityController cdrController =
                    new GridElementVisibilityController(cdr, true, false);
				cdrController.RootPathProvider = cdr.RootPathProvider;
				// The path is the row path with DEVICE_ADDRESS appended, for example
				// "FDUnconfigured[2].DEVICE_ADDRESS".
				cdrController.DataPath = cdr.DataPath.Append(_colUnconfAdr.DataPath);
				// Validity follows the address column, which is set to true above.
				cdrController.DataPathValid = _colUnconfAdr.DataPathValid;

                cdr.RowController = cdrController;

				cdr.EndEdit();
			}

			this.gridFDUnconfigured.PerformColumnAutoSize(_colUnconfSignalLevel);
			this.gridFDUnconfigured.EndInit();
		}
		#endregion

		#region Build Nodes Signal Level Grid

        /// <summary>
        /// Builds the five-row limit table of the detail panel. The value and checkbox columns read
        /// below SIGNAL_LEVEL. The state column has no column path, so each of its cells reads a
        /// DEVICE_STATUS flag of its own.
        /// </summary>
        private void BuildNodesSignalLevelGrid()
		{
			gridFDSignalLevel.BeginInit();

			// Create column for description
			_colNodeDetailsDesc = new CodiaColumn("Description", TextCellAdapter.ColumnDataType);
			_colNodeDetailsDesc.Width = 100;
			_colNodeDetailsDesc.CanBeSorted = false;

			// Create column for Alarm state
			_colNodeDetailsSignalLevelAlarmState = new CodiaColumn("Signal Level Alarm State",  ImageCellAdapter.ColumnDataType);
			// DataPathValid is set although the column has no DataPath, because its cells receive
			// their paths row by row.
			_colNodeDetailsSignalLevelAlarmState.DataPathValid = true;
			_colNodeDetailsSignalLevelAlarmState.Width = 20;
			_colNodeDetailsSignalLevelAlarmState.CanBeSorted = false;
            _colNodeDetailsSignalLevelAlarmState.CellRightBorder = CellBorderStyle.None;

			// Create column for Signal Level Value
			_colNodeDetailsSignalLevel = new CodiaColumn("Signal Level", TextCellAdapter.ColumnDataType);
            // Each row below appends its own sub-path to SIGNAL_LEVEL, for example
            // SIGNAL_LEVEL.AlarmLowLimit in the first row.
            _colNodeDetailsSignalLevel.DataPath = new DataPath("SIGNAL_LEVEL");
            _colNodeDetailsSignalLevel.DataPathValid = true;
			_colNodeDetailsSignalLevel.Width = 60;
			_colNodeDetailsSignalLevel.CanBeSorted = false;
            _colNodeDetailsSignalLevel.CellRightBorder = CellBorderStyle.None;

			// Create column for Alarm enabled
			_colNodeDetailsSignalLevelAlarmEnabled = new CodiaColumn("Signal Level Alarm Enabled",
				CheckBoxCellAdapter.ColumnDataType);
			// The checkbox column also starts from SIGNAL_LEVEL, so "AlarmLowEnabled" in a row
			// resolves as SIGNAL_LEVEL.AlarmLowEnabled.
			_colNodeDetailsSignalLevelAlarmEnabled.DataPath = new DataPath("SIGNAL_LEVEL");
			_colNodeDetailsSignalLevelAlarmEnabled.DataPathValid = true;
			_colNodeDetailsSignalLevelAlarmEnabled.Width = 20;
			_colNodeDetailsSignalLevelAlarmEnabled.CanBeSorted = false;

            // The column order here is the display order: description, state icon, value, enabled
            // checkbox.
            this.gridFDSignalLevel.AddColumns(
				new Xceed.Grid.Column[] { _colNodeDetailsDesc,
											  _colNodeDetailsSignalLevelAlarmState,
											  _colNodeDetailsSignalLevel,
											  _colNodeDetailsSignalLevelAlarmEnabled});

			// Row 0 holds the alarm low limit, and OnInitialize writes its description at index 0.
			CodiaRow cdr = this.gridFDSignalLevel.AddNewRow();

			// configure a new row
			cdr.DataPathValid = true;
			cdr[_colNodeDetailsSignalLevel].DataPath = new DataPath("AlarmLowLimit");
            cdr[_colNodeDetailsSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter());
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("AlarmLowEnabled");
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
            // The status and checkbox cells take their back color from the value cell, so the
            // whole row is colored by the signal level state.
            cdr[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
            // This path is not below SIGNAL_LEVEL, because the state column has no DataPath of its
            // own to prefix it.
            cdr[_colNodeDetailsSignalLevelAlarmState].DataPath = new DataPath("DEVICE_STATUS.SignalLevelLoLoOOS");
			// Each "^" steps up one level. From DEVICE_STATUS.SignalLevelLoLoOOS, two steps lead
			// back to the device, where SIGNAL_LEVEL.AlarmLowEnabled is read. That is the flag
			// this row's checkbox shows.
			cdr[_colNodeDetailsSignalLevelAlarmState].CellAdapter = 
				new ImageCellAdapter(new AlarmViewerAdapter(false, true, new DataPath("^.^.SIGNAL_LEVEL.AlarmLowEnabled")));
            cdr[_colNodeDetailsSignalLevelAlarmState].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr.EndEdit();

			// Row 1 is warning low; its value and enable flag sit one level deeper, under
			// WarningLow.
			cdr = this.gridFDSignalLevel.AddNewRow();

			// configure a new row
			cdr.DataPathValid = true;
			cdr[_colNodeDetailsSignalLevel].DataPath = new DataPath("WarningLow.Value");
			cdr[_colNodeDetailsSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter());
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("WarningLow.WarningEnabled");
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
            cdr[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
            cdr[_colNodeDetailsSignalLevelAlarmState].DataPath = new DataPath("DEVICE_STATUS.SignalLevelLoMR");
			// The first AlarmViewerAdapter argument is true in the two warning rows and false in
			// the two alarm rows. The enable path follows the nested WarningLow.WarningEnabled.
			cdr[_colNodeDetailsSignalLevelAlarmState].CellAdapter =
				new ImageCellAdapter(new AlarmViewerAdapter(true, true, new DataPath("^.^.SIGNAL_LEVEL.WarningLow.WarningEnabled")));
            cdr[_colNodeDetailsSignalLevelAlarmState].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr.EndEdit();

			// Row 2 is the actual value; no state path is set for it.
			cdr = this.gridFDSignalLevel.AddNewRow();

			cdr.DataPathValid = true;
			cdr[_colNodeDetailsSignalLevel].DataPath = new DataPath("Actual");
			cdr[_colNodeDetailsSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter());
			// The actual-value row has no limit, so both its alarm cells are left empty.
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new EmptyCellAdapter();
            cdr[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr[_colNodeDetailsSignalLevelAlarmState].CellAdapter = new EmptyCellAdapter();
            cdr[_colNodeDetailsSignalLevelAlarmState].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr.EndEdit();


			// Row 3 mirrors row 1, using WarningHigh and SignalLevelHiMR.
			cdr = this.gridFDSignalLevel.AddNewRow();

			cdr.DataPathValid = true;
			cdr[_colNodeDetailsSignalLevel].DataPath = new DataPath("WarningHigh.Value");
			cdr[_colNodeDetailsSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter());
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("WarningHigh.WarningEnabled");
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
            cdr[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
            cdr[_colNodeDetailsSignalLevelAlarmState].DataPath = new DataPath("DEVICE_STATUS.SignalLevelHiMR");
			cdr[_colNodeDetailsSignalLevelAlarmState].CellAdapter =
				new ImageCellAdapter(new AlarmViewerAdapter(true, true, new DataPath("^.^.SIGNAL_LEVEL.WarningHigh.WarningEnabled")));
            cdr[_colNodeDetailsSignalLevelAlarmState].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr.EndEdit();


			// Row 4 mirrors row 0, using AlarmHighLimit and SignalLevelHiHiOOS.
			cdr = this.gridFDSignalLevel.AddNewRow();

			cdr.DataPathValid = true;
			cdr[_colNodeDetailsSignalLevel].DataPath = new DataPath("AlarmHighLimit");
			cdr[_colNodeDetailsSignalLevel].CellAdapter = new TextCellAdapter(new DoubleAdapter());
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("AlarmHighEnabled");
			cdr[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
            cdr[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
            cdr[_colNodeDetailsSignalLevelAlarmState].DataPath = new DataPath("DEVICE_STATUS.SignalLevelHiHiOOS");
			cdr[_colNodeDetailsSignalLevelAlarmState].CellAdapter = 
				new ImageCellAdapter(new AlarmViewerAdapter(false, true, new DataPath("^.^.SIGNAL_LEVEL.AlarmHighEnabled")));
            cdr[_colNodeDetailsSignalLevelAlarmState].BackColorMasterCell = cdr[_colNodeDetailsSignalLevel];
			cdr.EndEdit();

			// The description column is auto-sized while its cells are still empty; OnInitialize
			// fills in the texts later.
			gridFDSignalLevel.PerformColumnAutoSize(_colNodeDetailsDesc);
			gridFDSignalLevel.EndInit();
		}
		#endregion

        /// <summary>
        /// Handles a click on any configured row's details button. It unchecks every other button,
        /// then binds and positions the detail panel if the clicked button is now checked, or hides
        /// the panel if not.
        /// </summary>
        private void DetailViewButton_Click(object sender, System.EventArgs e)
        {
			// QS-7608 - Coupler status not displayed on remote site
			// During refreshing several events are received which lead to recreation of control probably because different objects got refreshed first
			// It means that after first refresh even when the coupler data is not (yet) present in CCT it causes that the control is recreated
			// therefore by ignoring this kind of modification during refreshing, the control is not damaged.
			if (this.gridFDSignalLevel.DataState == DataState.Refreshing)
			{
				// Returning here leaves every button state and the panel exactly as they were.
				return;
			}

            // Stays null unless the clicked cell's button is checked after the click.
            DataPath requestedPath = null;

            foreach (CodiaRow fd in this.gridFDConfigured.InnerGridControl.DataRows)
            {
                Xceed.Grid.Cell c = fd[_colNodeDetails] as Xceed.Grid.Cell;

                // Cells whose value is not ButtonCellData are passed over.
                if (c.Value is ButtonCellData)
                {
                    ButtonCellData bd = (ButtonCellData)c.Value;

                    // Only one details button may stay checked: every other row's button is
                    // unchecked, so the detail panel always belongs to at most one configured
                    // device.
                    if (c != sender)
                    {
                        // some another cell - click button has to be unchecked
                        if (bd.Checked)
                        {
                            bd.Checked = false;
                            // ButtonCellData is written back to the cell after the change; the
                            // grid only picks up a modified value through this assignment.
                            c.Value = bd;
                        }
                    }
                    else  // this cell - click button
                    {
                        // set data path
                        if (bd.Checked)
                        {
                            // The detail panel binds to the whole row path (for example
                            // "FDConfigured[3]"), so its children resolve DEVICE_TAG, SIGNAL_LEVEL
                            // and so on relative to that device.
                            requestedPath = (c.ParentRow as CodiaRow).DataPath;

							// Position Node Detail panel y position at the row that was selected
							Int32 offset = 0;
							Control x = gridFDConfigured;
							// Walks up the parent chain summing each Top, so the offset is the
							// grid's y position inside tabNodesConfig; the detail panel is a
							// direct child of that tab, so this aligns it with the grid's top. If
							// tabNodesConfig is not an ancestor, the loop runs to the form root
							// and the offset covers every container up to it.
							while (x != null && !Object.ReferenceEquals(x, tabNodesConfig))
							{
								// With the designer positions, this sums grid 0, container 10,
								// section 8 and panel 0, so the offset is 18.
								offset += x.Top;
								x = x.Parent;
							}

							// Only Top changes; Left keeps its designer value of 496.
							panelDeviceDetail.Top = offset;
                        }
                    }
                }
            }

            // No checked button was found: the clicked button was toggled off, so the panel is
            // unbound and hidden.
            if (requestedPath == null)
            {
                panelDeviceDetail.DataPathValid = false;
                panelDeviceDetail.Visible = false;
                return;
            }

            // DataPathValid is cleared before the path is swapped and set again afterwards, so the
            // panel rebinds once with the new path and is never valid against a half-set path.
            panelDeviceDetail.DataPathValid = false;
            panelDeviceDetail.DataPath = requestedPath;
            panelDeviceDetail.DataPathValid = true;
            panelDeviceDetail.Visible = true;
        }

		/// <summary>
		/// Handles the add button of an unconfigured row by passing that row's DEVICE_ADDRESS text
		/// to the command that OnDataPathChanged registered for the grid.
		/// </summary>
		private void AddToConfigured_Click(object sender, EventArgs e)
		{
			// The sender is the clicked cell; for any other sender the handler does nothing.
			Xceed.Grid.Cell c = sender as Xceed.Grid.Cell;

			if (c != null)
			{
				CodiaRow cdr = (CodiaRow)c.ParentRow;

				// The command runs only if the executer currently reports it as enabled; the
				// device address from the clicked row is passed as the command argument.
				if (this.commandExecuter[cdr.GridControl].IsEnabled)
				{
					// This assumes the address cell holds a value. A hidden, empty row would throw
					// here, but its button cannot be reached while the row is hidden.
					String address = cdr[_colUnconfAdr].Value.ToString();
					// The executer is keyed by the row's grid control, the same key under which
					// its enabled state was looked up above.
					this.commandExecuter.ExecuteControlCommand(cdr.GridControl, address);
				}
			}
        }

        /// <summary>
        /// Reacts to the segment mode by enabling, disabling or hiding the field device tab, the
        /// topology tab and the alarm section.
        /// </summary>
        private void segmentModeSelector1_SegmentModeValueChanged(object sender, EventArgs e)
        {
            // Mode 1 keeps the field device tab and the alarm section visible but disables them.
            // Mode 0 hides the alarm section and disables both tabs. Any other value enables
            // everything.
            if (this.segmentModeSelector.SegmentModeValue == 1)
            {
                this.tabNodesConfig.TabEnabled = true;
                this.tabNodesConfig.Enabled = false;
                this.tabTopologySettings.TabEnabled = true;
                this.sectionSegmentAlarms.Enabled = false;

                this.sectionSegmentAlarms.AutoHide = true;

                this.sectionSegmentAlarms.Visible = true;
            }
            else if (this.segmentModeSelector.SegmentModeValue == 0)
            {
                // Mode 0 changes only TabEnabled and visibility, so tabNodesConfig.Enabled and
                // sectionSegmentAlarms.Enabled keep whatever an earlier mode set.
                this.tabNodesConfig.TabEnabled = false;
                this.tabTopologySettings.TabEnabled = false;

                // AutoHide is switched off before hiding, presumably so the section's own
                // auto-hide logic does not make it visible again. The other branches set AutoHide
                // back to true.
                this.sectionSegmentAlarms.AutoHide = false;
                this.sectionSegmentAlarms.Visible = false;
            }
            else
            {
                // A value of 2, for example, lands here and re-enables everything, including
                // tabNodesConfig.Enabled, which mode 1 turns off and mode 0 never touches.
                this.tabNodesConfig.TabEnabled = true;
                this.tabNodesConfig.Enabled = true;
                this.tabTopologySettings.TabEnabled = true;
                this.sectionSegmentAlarms.Enabled = true;

                this.sectionSegmentAlarms.AutoHide = true;
                
                this.sectionSegmentAlarms.Visible = true;
            }
        }

        /// <summary>
        /// Runs when the configured grid's full data path changes. It clears every details button
        /// and the detail panel, so no row of the previous path stays selected.
        /// </summary>
        private void gridFDConfigured_FullDataPathChanged(object sender,
            DataPathChangedEventArgs e)
        {
            // If full data path of gridFDConfigured changes,
            // check buttons have to be unchecked
            foreach (CodiaRow fd in this.gridFDConfigured.InnerGridControl.DataRows)
            {
                // Every configured row is assumed to hold ButtonCellData, which the constructor
                // sets up through ButtonCellAdapter; a row without it would make this cast throw.
                ButtonCellData bd = (ButtonCellData)fd[_colNodeDetails].Value;

                // Only checked buttons are changed and written back; the others are left
                // untouched.
                if (bd.Checked)
                {
                    bd.Checked = false;
                    fd[_colNodeDetails].Value = bd;
                }
            }

            // The selected row's old path no longer matches the new segment, so the detail panel
            // is unbound and hidden.
            panelDeviceDetail.DataPathValid = false;
            panelDeviceDetail.Visible = false;
        }

		/// <summary>
		/// The command executer calls this through _commandDelegate and applies enabled to the add
		/// button of every row. For example, enabled false makes all 18 add cells read-only.
		/// </summary>
		private void CommandStateChanged(object commandControl, bool visible, bool enabled)
		{
			// The cast expects the inner grid control that OnDataPathChanged registered.
			ExtendedGridControl gridControl = (ExtendedGridControl)commandControl;

			foreach (CodiaRow cdr in gridControl.DataRows)
			{
				// Because 'enabled' isn't a mutable property but 'ReadOnly'. Readonly is the opposite of enabled
                ((Xceed.Grid.GridElement)cdr[_colUnconfAddToConfigured]).ReadOnly = !enabled;
			}
		}

		#region Overrides

		/// <summary>
		/// Re-registers the unconfigured grid's add command each time this control's data path
		/// changes.
		/// </summary>
		protected override void OnDataPathChanged(DataPath newPath, bool newPathValid)
		{
			base.OnDataPathChanged (newPath, newPathValid);

			// The old registration is always removed first, so a segment change never leaves the
			// grid bound to the previous segment's command. A new one is added only for a valid
			// path.
			this.commandExecuter.RemoveCommandExecutionControl(this.gridFDUnconfigured.InnerGridControl);
			if (newPathValid)
			{
				// The command path is the segment path plus "AddUnconfiguredToConfigured".
				this.commandExecuter.AddCommandExecutionControl(this.gridFDUnconfigured.InnerGridControl,
					newPath.Append(new DataPath("AddUnconfiguredToConfigured")), this._commandDelegate);
			}
		}
		#endregion

        /// <summary>
        /// Keeps the no-ADM message in step with the segment diagnosis. It is visible only when the
        /// overall status equals DevMaintenanceStatus.Inaccessible, the NAMUR not-connected value,
        /// and hidden for any other status.
        /// </summary>
        private void SegmentDiagnosis_ValueChanged(object sender, EventArgs e)
        {
            // show the Adm Exception Message, if no Adm is connected
            this._msgNoAdmConnected.Visible = this.tbAdmSegmentDetails.SegmentDiagnosis.OverallStatus
                == DevMaintenanceStatus.Inaccessible;
        }
	}
}
