namespace Briririx.ZenraFen.Controls.Offline
{
  partial class TBAdmSegment
  {
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabSegConf;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabTopologySettings;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentAlarms;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentOverview;
    private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxTag;
    private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabNodesConfig;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionFDConfigured;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDConfigured;
    private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelDeviceDetail;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeSignalLevel;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDSignalLevel;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeCouplerStatus;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxDEVICE_COUPLER_WARNING;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxDEVICE_COUPLER_ALARM;
    private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionNodeStatus;
    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDAddress;
    private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFDTag;
    private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelConfig;
    private Briririx.Adm.Controls.Monitoring.ExpertTopologySection expertTopology;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxPSA;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxPSB;
    private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTrunkAlarm;
    private Briririx.ZenraFen.Controls.Parameterization.SegmentModeSelector segmentModeSelector1;
    private Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOffline segmentConfMeasurements;
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
      this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
      this.tabSegConf = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.panelConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
      this.sectionSegmentAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.segmentConfMeasurements = new Briririx.ZenraFen.Controls.Parameterization.DgwSegmentConfMeasurementsOffline();
      this.checkboxTrunkAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.checkboxPSB = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.checkboxPSA = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.sectionSegmentOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.segmentModeSelector1 = new Briririx.ZenraFen.Controls.Parameterization.SegmentModeSelector();
      this.stringTextboxTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
      this.tabNodesConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.sectionFDConfigured = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.gridFDConfigured = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
      this.panelDeviceDetail = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
      this.sectionNodeSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.gridFDSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
      this.sectionNodeCouplerStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.checkboxDEVICE_COUPLER_WARNING = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.checkboxDEVICE_COUPLER_ALARM = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
      this.sectionNodeStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
      this.labelFDAddress = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.labelFDTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
      this.tabTopologySettings = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
      this.expertTopology = new Briririx.Adm.Controls.Monitoring.ExpertTopologySection();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tabSegConf.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelConfig)).BeginInit();
      this.panelConfig.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentAlarms)).BeginInit();
      this.sectionSegmentAlarms.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.segmentConfMeasurements)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxTrunkAlarm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxPSB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxPSA)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentOverview)).BeginInit();
      this.sectionSegmentOverview.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.segmentModeSelector1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTag)).BeginInit();
      this.tabNodesConfig.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionFDConfigured)).BeginInit();
      this.sectionFDConfigured.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridFDConfigured)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelDeviceDetail)).BeginInit();
      this.panelDeviceDetail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeSignalLevel)).BeginInit();
      this.sectionNodeSignalLevel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridFDSignalLevel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeCouplerStatus)).BeginInit();
      this.sectionNodeCouplerStatus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxDEVICE_COUPLER_WARNING)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxDEVICE_COUPLER_ALARM)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeStatus)).BeginInit();
      this.sectionNodeStatus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelFDAddress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelFDTag)).BeginInit();
      this.tabTopologySettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabSegConf);
      this.tabControl.Controls.Add(this.tabNodesConfig);
      this.tabControl.Controls.Add(this.tabTopologySettings);
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.Size = new System.Drawing.Size(1000, 648);
      this.tabControl.TabIndex = 0;
      // 
      // tabSegConf
      // 
      this.tabSegConf.AutoScroll = true;
      this.tabSegConf.Controls.Add(this.panelConfig);
      this.tabSegConf.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabSegConf.Location = new System.Drawing.Point(0, 22);
      this.tabSegConf.Name = "tabSegConf";
      this.tabSegConf.Size = new System.Drawing.Size(1000, 626);
      this.tabSegConf.TabIndex = 0;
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
      this.panelConfig.Size = new System.Drawing.Size(624, 335);
      this.panelConfig.TabIndex = 0;
      // 
      // sectionSegmentAlarms
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentAlarms, true);
      this.sectionSegmentAlarms.AutoSize = true;
      this.sectionSegmentAlarms.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionSegmentAlarms.Controls.Add(this.segmentConfMeasurements);
      this.sectionSegmentAlarms.Controls.Add(this.checkboxTrunkAlarm);
      this.sectionSegmentAlarms.Controls.Add(this.checkboxPSB);
      this.sectionSegmentAlarms.Controls.Add(this.checkboxPSA);
      this.sectionSegmentAlarms.DataPathValid = true;
      this.sectionSegmentAlarms.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSegmentAlarms.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSegmentAlarms.Location = new System.Drawing.Point(8, 91);
      this.sectionSegmentAlarms.Name = "sectionSegmentAlarms";
      this.sectionSegmentAlarms.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSegmentAlarms.RootPathProvider = this.panelConfig;
      this.sectionSegmentAlarms.Size = new System.Drawing.Size(608, 236);
      this.sectionSegmentAlarms.TabIndex = 1;
      // 
      // segmentConfMeasurements
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentConfMeasurements, true);
      this.segmentConfMeasurements.AutoSize = true;
      this.segmentConfMeasurements.DataPathValid = true;
      this.segmentConfMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
      this.segmentConfMeasurements.Location = new System.Drawing.Point(16, 82);
      this.segmentConfMeasurements.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.segmentConfMeasurements.Name = "segmentConfMeasurements";
      this.segmentConfMeasurements.RootPathProvider = this.sectionSegmentAlarms;
      this.segmentConfMeasurements.Size = new System.Drawing.Size(576, 130);
      this.segmentConfMeasurements.StatusColumnVisible = true;
      this.segmentConfMeasurements.TabIndex = 3;
      // 
      // checkboxTrunkAlarm
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTrunkAlarm, true);
      this.checkboxTrunkAlarm.AutoSize = true;
      this.checkboxTrunkAlarm.CheckboxOptions.Size = new System.Drawing.Size(394, 14);
      this.checkboxTrunkAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TRUNK_ALARM");
      this.checkboxTrunkAlarm.DataPathValid = true;
      this.checkboxTrunkAlarm.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxTrunkAlarm.Location = new System.Drawing.Point(16, 58);
      this.checkboxTrunkAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxTrunkAlarm.Name = "checkboxTrunkAlarm";
      this.checkboxTrunkAlarm.RootPathProvider = this.sectionSegmentAlarms;
      this.checkboxTrunkAlarm.Size = new System.Drawing.Size(576, 16);
      this.checkboxTrunkAlarm.TabIndex = 2;
      // 
      // checkboxPSB
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxPSB, true);
      this.checkboxPSB.AutoSize = true;
      this.checkboxPSB.CheckboxOptions.Size = new System.Drawing.Size(394, 14);
      this.checkboxPSB.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_B");
      this.checkboxPSB.DataPathValid = true;
      this.checkboxPSB.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxPSB.LabelSettings.FixedText = "PS_B";
      this.checkboxPSB.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
      this.checkboxPSB.Location = new System.Drawing.Point(16, 34);
      this.checkboxPSB.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxPSB.Name = "checkboxPSB";
      this.checkboxPSB.RootPathProvider = this.sectionSegmentAlarms;
      this.checkboxPSB.Size = new System.Drawing.Size(576, 16);
      this.checkboxPSB.TabIndex = 1;
      // 
      // checkboxPSA
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxPSA, true);
      this.checkboxPSA.AutoSize = true;
      this.checkboxPSA.CheckboxOptions.Size = new System.Drawing.Size(394, 14);
      this.checkboxPSA.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("PS_MODULE_SUPERVISION.PS_A");
      this.checkboxPSA.DataPathValid = true;
      this.checkboxPSA.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxPSA.LabelSettings.FixedText = "PS_A";
      this.checkboxPSA.LabelSettings.Text = PrireLin.Frameworks.GUIBase.LabelText.FixedText;
      this.checkboxPSA.Location = new System.Drawing.Point(16, 10);
      this.checkboxPSA.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxPSA.Name = "checkboxPSA";
      this.checkboxPSA.RootPathProvider = this.sectionSegmentAlarms;
      this.checkboxPSA.Size = new System.Drawing.Size(576, 16);
      this.checkboxPSA.TabIndex = 0;
      // 
      // sectionSegmentOverview
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentOverview, true);
      this.sectionSegmentOverview.AutoSize = true;
      this.sectionSegmentOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionSegmentOverview.Controls.Add(this.segmentModeSelector1);
      this.sectionSegmentOverview.Controls.Add(this.stringTextboxTag);
      this.sectionSegmentOverview.DataPathValid = true;
      this.sectionSegmentOverview.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionSegmentOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionSegmentOverview.Location = new System.Drawing.Point(8, 8);
      this.sectionSegmentOverview.Name = "sectionSegmentOverview";
      this.sectionSegmentOverview.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
      this.sectionSegmentOverview.RootPathProvider = this.panelConfig;
      this.sectionSegmentOverview.Size = new System.Drawing.Size(608, 83);
      this.sectionSegmentOverview.TabIndex = 0;
      // 
      // segmentModeSelector1
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentModeSelector1, true);
      this.segmentModeSelector1.AutoSize = true;
      this.segmentModeSelector1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_MODE");
      this.segmentModeSelector1.DataPathValid = true;
      this.segmentModeSelector1.Dock = System.Windows.Forms.DockStyle.Top;
      this.segmentModeSelector1.Location = new System.Drawing.Point(16, 38);
      this.segmentModeSelector1.Name = "segmentModeSelector1";
      this.segmentModeSelector1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.segmentModeSelector1.RootPathProvider = this;
      this.segmentModeSelector1.Size = new System.Drawing.Size(576, 29);
      this.segmentModeSelector1.TabIndex = 1;
      this.segmentModeSelector1.SegmentModeValueChanged += new System.EventHandler(this.segmentModeSelector1_SegmentModeValueChanged);
      // 
      // stringTextboxTag
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.stringTextboxTag, true);
      this.stringTextboxTag.AutoSize = true;
      this.stringTextboxTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TAG");
      this.stringTextboxTag.DataPathValid = true;
      this.stringTextboxTag.Dock = System.Windows.Forms.DockStyle.Top;
      this.stringTextboxTag.Location = new System.Drawing.Point(16, 10);
      this.stringTextboxTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.stringTextboxTag.Name = "stringTextboxTag";
      this.stringTextboxTag.RootPathProvider = this.sectionSegmentOverview;
      this.stringTextboxTag.Size = new System.Drawing.Size(576, 20);
      this.stringTextboxTag.TabIndex = 0;
      this.stringTextboxTag.TextboxOptions.Size = new System.Drawing.Size(394, 20);
      // 
      // tabNodesConfig
      // 
      this.tabNodesConfig.AutoScroll = true;
      this.tabNodesConfig.Controls.Add(this.sectionFDConfigured);
      this.tabNodesConfig.Controls.Add(this.panelDeviceDetail);
      this.tabNodesConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabNodesConfig.Location = new System.Drawing.Point(0, 22);
      this.tabNodesConfig.Name = "tabNodesConfig";
      this.tabNodesConfig.Size = new System.Drawing.Size(1000, 626);
      this.tabNodesConfig.TabIndex = 1;
      // 
      // sectionFDConfigured
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFDConfigured, true);
      this.sectionFDConfigured.AutoSize = true;
      this.sectionFDConfigured.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionFDConfigured.Controls.Add(this.gridFDConfigured);
      this.sectionFDConfigured.DataPathValid = true;
      this.sectionFDConfigured.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionFDConfigured.Location = new System.Drawing.Point(8, 8);
      this.sectionFDConfigured.Name = "sectionFDConfigured";
      this.sectionFDConfigured.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionFDConfigured.RootPathProvider = this;
      this.sectionFDConfigured.Size = new System.Drawing.Size(480, 43);
      this.sectionFDConfigured.TabIndex = 0;
      // 
      // gridFDConfigured
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDConfigured, true);
      this.gridFDConfigured.AutoSize = true;
      this.gridFDConfigured.DataPathValid = true;
      this.gridFDConfigured.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridFDConfigured.Location = new System.Drawing.Point(16, 10);
      this.gridFDConfigured.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.gridFDConfigured.Name = "gridFDConfigured";
      this.gridFDConfigured.RootPathProvider = this.sectionFDConfigured;
      this.gridFDConfigured.Size = new System.Drawing.Size(448, 17);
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
      this.panelDeviceDetail.Size = new System.Drawing.Size(328, 193);
      this.panelDeviceDetail.TabIndex = 1;
      this.panelDeviceDetail.Visible = false;
      // 
      // sectionNodeSignalLevel
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionNodeSignalLevel, true);
      this.sectionNodeSignalLevel.AutoSize = true;
      this.sectionNodeSignalLevel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionNodeSignalLevel.Controls.Add(this.gridFDSignalLevel);
      this.sectionNodeSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionNodeSignalLevel.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionNodeSignalLevel.Location = new System.Drawing.Point(8, 140);
      this.sectionNodeSignalLevel.Name = "sectionNodeSignalLevel";
      this.sectionNodeSignalLevel.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionNodeSignalLevel.Size = new System.Drawing.Size(310, 43);
      this.sectionNodeSignalLevel.TabIndex = 2;
      // 
      // gridFDSignalLevel
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridFDSignalLevel, true);
      this.gridFDSignalLevel.AutoSize = true;
      this.gridFDSignalLevel.DataPathValid = true;
      this.gridFDSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridFDSignalLevel.Location = new System.Drawing.Point(16, 10);
      this.gridFDSignalLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.gridFDSignalLevel.Name = "gridFDSignalLevel";
      this.gridFDSignalLevel.RootPathProvider = this.panelDeviceDetail;
      this.gridFDSignalLevel.Size = new System.Drawing.Size(278, 17);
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
      this.sectionNodeCouplerStatus.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionNodeCouplerStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionNodeCouplerStatus.Location = new System.Drawing.Point(8, 74);
      this.sectionNodeCouplerStatus.Name = "sectionNodeCouplerStatus";
      this.sectionNodeCouplerStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionNodeCouplerStatus.Size = new System.Drawing.Size(310, 66);
      this.sectionNodeCouplerStatus.TabIndex = 1;
      // 
      // checkboxDEVICE_COUPLER_WARNING
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxDEVICE_COUPLER_WARNING, true);
      this.checkboxDEVICE_COUPLER_WARNING.AutoSize = true;
      this.checkboxDEVICE_COUPLER_WARNING.CheckboxOptions.Size = new System.Drawing.Size(96, 14);
      this.checkboxDEVICE_COUPLER_WARNING.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_COUPLER_ERROR.MaintenanceRequired");
      this.checkboxDEVICE_COUPLER_WARNING.DataPathValid = true;
      this.checkboxDEVICE_COUPLER_WARNING.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxDEVICE_COUPLER_WARNING.Location = new System.Drawing.Point(16, 34);
      this.checkboxDEVICE_COUPLER_WARNING.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxDEVICE_COUPLER_WARNING.Name = "checkboxDEVICE_COUPLER_WARNING";
      this.checkboxDEVICE_COUPLER_WARNING.RootPathProvider = this.panelDeviceDetail;
      this.checkboxDEVICE_COUPLER_WARNING.Size = new System.Drawing.Size(278, 16);
      this.checkboxDEVICE_COUPLER_WARNING.TabIndex = 1;
      // 
      // checkboxDEVICE_COUPLER_ALARM
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxDEVICE_COUPLER_ALARM, true);
      this.checkboxDEVICE_COUPLER_ALARM.AutoSize = true;
      this.checkboxDEVICE_COUPLER_ALARM.CheckboxOptions.Size = new System.Drawing.Size(96, 14);
      this.checkboxDEVICE_COUPLER_ALARM.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_COUPLER_ERROR.OutOfSpecification");
      this.checkboxDEVICE_COUPLER_ALARM.DataPathValid = true;
      this.checkboxDEVICE_COUPLER_ALARM.Dock = System.Windows.Forms.DockStyle.Top;
      this.checkboxDEVICE_COUPLER_ALARM.Location = new System.Drawing.Point(16, 10);
      this.checkboxDEVICE_COUPLER_ALARM.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.checkboxDEVICE_COUPLER_ALARM.Name = "checkboxDEVICE_COUPLER_ALARM";
      this.checkboxDEVICE_COUPLER_ALARM.RootPathProvider = this.panelDeviceDetail;
      this.checkboxDEVICE_COUPLER_ALARM.Size = new System.Drawing.Size(278, 16);
      this.checkboxDEVICE_COUPLER_ALARM.TabIndex = 0;
      // 
      // sectionNodeStatus
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionNodeStatus, true);
      this.sectionNodeStatus.AutoSize = true;
      this.sectionNodeStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
      this.sectionNodeStatus.Controls.Add(this.labelFDAddress);
      this.sectionNodeStatus.Controls.Add(this.labelFDTag);
      this.sectionNodeStatus.Dock = System.Windows.Forms.DockStyle.Top;
      this.sectionNodeStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
      this.sectionNodeStatus.Location = new System.Drawing.Point(8, 8);
      this.sectionNodeStatus.Name = "sectionNodeStatus";
      this.sectionNodeStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
      this.sectionNodeStatus.Size = new System.Drawing.Size(310, 66);
      this.sectionNodeStatus.TabIndex = 0;
      // 
      // labelFDAddress
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDAddress, true);
      this.labelFDAddress.AutoSize = true;
      this.labelFDAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_SET_ADDRESS");
      this.labelFDAddress.DataPathValid = true;
      this.labelFDAddress.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
      this.labelFDAddress.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelFDAddress.LabelOptions.Size = new System.Drawing.Size(96, 13);
      this.labelFDAddress.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
      this.labelFDAddress.Location = new System.Drawing.Point(16, 34);
      this.labelFDAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.labelFDAddress.Name = "labelFDAddress";
      this.labelFDAddress.RootPathProvider = this.panelDeviceDetail;
      this.labelFDAddress.Size = new System.Drawing.Size(278, 16);
      this.labelFDAddress.TabIndex = 1;
      // 
      // labelFDTag
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFDTag, true);
      this.labelFDTag.AutoSize = true;
      this.labelFDTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DEVICE_TAG");
      this.labelFDTag.DataPathValid = true;
      this.labelFDTag.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelFDTag.LabelOptions.Size = new System.Drawing.Size(96, 13);
      this.labelFDTag.Location = new System.Drawing.Point(16, 10);
      this.labelFDTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.labelFDTag.Name = "labelFDTag";
      this.labelFDTag.RootPathProvider = this.panelDeviceDetail;
      this.labelFDTag.Size = new System.Drawing.Size(278, 16);
      this.labelFDTag.TabIndex = 0;
      // 
      // tabTopologySettings
      // 
      this.tabTopologySettings.AllowDrop = true;
      this.tabTopologySettings.AutoScroll = true;
      this.tabTopologySettings.Controls.Add(this.expertTopology);
      this.tabTopologySettings.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabTopologySettings.Location = new System.Drawing.Point(0, 0);
      this.tabTopologySettings.Name = "tabTopologySettings";
      this.tabTopologySettings.Size = new System.Drawing.Size(0, 0);
      this.tabTopologySettings.TabIndex = 2;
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
      // TBAdmSegment
      // 
      this.Controls.Add(this.tabControl);
      this.Name = "TBAdmSegment";
      this.Size = new System.Drawing.Size(1000, 648);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tabSegConf.ResumeLayout(false);
      this.tabSegConf.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelConfig)).EndInit();
      this.panelConfig.ResumeLayout(false);
      this.panelConfig.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentAlarms)).EndInit();
      this.sectionSegmentAlarms.ResumeLayout(false);
      this.sectionSegmentAlarms.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.segmentConfMeasurements)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxTrunkAlarm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxPSB)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxPSA)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentOverview)).EndInit();
      this.sectionSegmentOverview.ResumeLayout(false);
      this.sectionSegmentOverview.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.segmentModeSelector1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stringTextboxTag)).EndInit();
      this.tabNodesConfig.ResumeLayout(false);
      this.tabNodesConfig.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionFDConfigured)).EndInit();
      this.sectionFDConfigured.ResumeLayout(false);
      this.sectionFDConfigured.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridFDConfigured)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelDeviceDetail)).EndInit();
      this.panelDeviceDetail.ResumeLayout(false);
      this.panelDeviceDetail.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeSignalLevel)).EndInit();
      this.sectionNodeSignalLevel.ResumeLayout(false);
      this.sectionNodeSignalLevel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridFDSignalLevel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeCouplerStatus)).EndInit();
      this.sectionNodeCouplerStatus.ResumeLayout(false);
      this.sectionNodeCouplerStatus.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxDEVICE_COUPLER_WARNING)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkboxDEVICE_COUPLER_ALARM)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sectionNodeStatus)).EndInit();
      this.sectionNodeStatus.ResumeLayout(false);
      this.sectionNodeStatus.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.labelFDAddress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.labelFDTag)).EndInit();
      this.tabTopologySettings.ResumeLayout(false);
      this.tabTopologySettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
