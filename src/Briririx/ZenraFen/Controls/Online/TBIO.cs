/*
 * Builds a seven-page tab view over a board's IOParameters data. Each control's DataPath is given
 * relative to a RootPathProvider parent: this control, a per-page panel, or a section inside one.
 * InitializeComponent creates and wires every control. OnInitialize then fills the tab and section
 * captions from the string resources. labelBoardType_ValueChanged reshapes the view; the
 * constructor calls it once after layout, and later calls come from the BOARD_TYPE label's
 * ValueChanged event. The handler keeps page membership and the DataPathValid flags of the
 * affected panels, sections and combos in step with the reported board type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using Briririx.ZenraFen.Controls.Parameterization;
using Briririx.ZenraFen.Controls.Parameterization.TBIO;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// This class is to view and edit Briririx.ZenraFen.TBIO panels
	/// </summary>
	public class TBIO : ManagedControlContainerBase
	{
	    /// <summary>
	    /// Of the seven pages, tabOverview, tabBlockInformation and tabOutputConfig stay in
	    /// tabControl in every state. The other four are removed for the external board type.
	    /// </summary>
	    private AdvancedTabPage tabOverview;
	    private AdvancedTabPage tabBlockInformation;
	    private AdvancedTabPage tabBoardConfig;
	    private AdvancedTabPage tabOnOffController;
	    private AdvancedTabPage tabBlocks;
	    private AdvancedTabPage tabOutputConfig;
	    private AdvancedTabPage tabInputConfig;
        /// <summary>
        /// A public field whose TabPages collection changes at run time, so outside code cannot
        /// rely on a fixed page count or page index.
        /// </summary>
        public AdvancedTabControl tabControl;
	    private Briririx.ZenraFen.Controls.Parameterization.BlockInformation blockInformation1;
        private ParameterSection sectionBoardInfo;
        /// <summary>
        /// Shows BOARD_SW_REVISION, and like labelBoardType its path is given relative to
        /// sectionBoardInfo.
        /// </summary>
        private UniversalLabel universalLabel2;
        /// <summary>
        /// Four DataPathPanels use the IOParameters path. The handler invalidates the input, on/off
        /// and onboard ones, while panelOutputConfig stays valid because its page is kept.
        /// </summary>
        private DataPathPanel panelInputConfig;
        private DataPathPanel panelBlockInfo;
        private DataPathPanel panelOnOff;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings4;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings3;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionOnOffSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputIntSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputIntSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBuzzerSettings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionCommonAlarmOutputSettings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionRelayOutputSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionRelayOutputSettings1;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTempInput2Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTempInput1Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryInput6Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryInput5Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryInput4Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionBinaryInput3Settings;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputSettings2;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionInputSettings1;
	    /// <summary>
	    /// The two frequency/binary inputs and the two temperature inputs all use
	    /// Input1SettingsContainer. They differ in their paths and in their options and unit
	    /// settings: the first pair sets OptionsMask, and the temperature pair disables options and
	    /// enables the unit.
	    /// </summary>
	    private Input1SettingsContainer input1SettingsContainer1;
	    private Input1SettingsContainer input1SettingsContainer2;
	    /// <summary>
	    /// Binary inputs 3 to 6 share the BinaryInput3SettingsContainer type, and each is pointed
	    /// at its own BINARY_INPUT_n and BINARY_INPUT_n_SETTINGS paths.
	    /// </summary>
	    private BinaryInput3SettingsContainer binaryinput3SettingsContainer;
	    private BinaryInput3SettingsContainer binaryInput4SettingsContainer;
	    private BinaryInput3SettingsContainer binaryInput5SettingsContainer;
	    private BinaryInput3SettingsContainer binaryInput6SettingsContainer;
        
        /// <summary>
        /// Each pairs an ON_OFF_CONT_n value path with an ON_OFF_SETTINGS_n settings path under
        /// panelOnOff.
        /// </summary>
        private OnOffSettingsContainer onOffSettingsContainer1;
        private OnOffSettingsContainer onOffSettingsContainer2;
        private OnOffSettingsContainer onOffSettingsContainer3;
        private OnOffSettingsContainer onOffSettingsContainer4;
        /// <summary>
        /// Container 1 sets UnitDataPathValid, while container 2 hides its unit through
        /// UnitVisiblePreset Disabled.
        /// </summary>
        private InputIntSettingsContainer inputIntSettingsContainer1;
        private InputIntSettingsContainer inputIntSettingsContainer2;
        private Input1SettingsContainer tempInput2SettingsContainer;
        private Input1SettingsContainer tempInput1SettingsContainer;
        /// <summary>
        /// Sits in advancedPanelBlocks, a plain AdvancedPanel with no data path, so it binds with
        /// the full path IOParameters.CabinetBlocksPersistence from this control.
        /// </summary>
        private CabinetBlocksContainer cabinetBlocks;
        private AdvancedPanel advancedPanelBlocks;
        /// <summary>
        /// Root for the four source combos, whose paths are given relative to it. It is itself
        /// rooted on panelOutputConfig with the path OUTPUT_SOURCE.
        /// </summary>
        private ParameterSection sectionOutputSource;
        private CommonAlarmOutputSettingsContainer commonAlarmOutputSettingsContainer;
        private RelayOutputSettingsContainer relayOutputSettingsContainer2;
        private RelayOutputSettingsContainer relayOutputSettingsContainer1;
        private BuzzerSettingsContainer buzzerSettingsContainer;
        /// <summary>
        /// The only field whose value changes the layout. Its ValueChanged event is wired to
        /// labelBoardType_ValueChanged inside InitializeComponent.
        /// </summary>
        private UniversalLabel labelBoardType;
        /// <summary>
        /// Of the four source combos, enumCommonAlarm alone stays shown and bound for the external
        /// board. The handler toggles the other three.
        /// </summary>
        private EnumCombobox enumCommonAlarm;
        private EnumCombobox enumBuzzerOutput;
        private EnumCombobox enumRelayOutput2;
        private EnumCombobox enumRelayOutput1;
        private DataPathPanel panelOutputConfig;
        /// <summary>
        /// The sole content of tabOverview. It is rooted directly on this control and is never
        /// touched by the handler.
        /// </summary>
        private Briririx.ZenraFen.Controls.Parameterization.Online.TBIOOverview tbioOverview;
        private DataPathPanel panelOnboardConfig;
        public TBIO()
		{
			// Must come before the handler call below, since the handler dereferences
			// labelBoardType, tabControl and the panels this creates.
			InitializeComponent();
            // Runs the handler once so pages and fields match a board that hasn't reported a type
            // yet. With no value the board counts as non-external, so every page stays and every
            // data path stays valid.
            labelBoardType_ValueChanged(this, EventArgs.Empty);
		}

		#region Code, formatted for easier reading.
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			// Only the designer component container is disposed here. Child controls are released
			// through the base class.
			if (disposing && components != null) components.Dispose();
            // Runs whether or not disposing is true, so the base class can release its own
            // resources on both paths.
            base.Dispose(disposing);
		}

		/// <summary>
		/// Each BeginInit and SuspendLayout at the top is matched by an EndInit and ResumeLayout at
		/// the bottom, so a new control that gets one must get the other. Controls docked to Top
		/// are added in reverse of their on-screen order because WinForms docks the last-added
		/// control first. For example, sectionInputSettings1 is added last to panelInputConfig and
		/// sits at Location (8, 8).
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.tbioOverview = new Briririx.ZenraFen.Controls.Parameterization.Online.TBIOOverview();
            this.tabBlockInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelBlockInfo = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionBoardInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.universalLabel2 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelBoardType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.blockInformation1 = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
            this.tabInputConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelInputConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionTempInput2Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.tempInput2SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionTempInput1Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.tempInput1SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionBinaryInput6Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput6SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryInput5Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput5SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryInput4Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryInput4SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionBinaryInput3Settings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.binaryinput3SettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BinaryInput3SettingsContainer();
            this.sectionInputSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.input1SettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.sectionInputSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.input1SettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.Input1SettingsContainer();
            this.tabOutputConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOutputConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionOutputSource = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.enumCommonAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumBuzzerOutput = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumRelayOutput2 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.enumRelayOutput1 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.sectionBuzzerSettings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.buzzerSettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.BuzzerSettingsContainer();
            this.sectionCommonAlarmOutputSettings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.commonAlarmOutputSettingsContainer = new Briririx.ZenraFen.Controls.Parameterization.TBIO.CommonAlarmOutputSettingsContainer();
            this.sectionRelayOutputSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.relayOutputSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.RelayOutputSettingsContainer();
            this.sectionRelayOutputSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.relayOutputSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.RelayOutputSettingsContainer();
            this.tabBoardConfig = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOnboardConfig = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionInputIntSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.inputIntSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.InputIntSettingsContainer();
            this.sectionInputIntSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.inputIntSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.InputIntSettingsContainer();
            this.tabOnOffController = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOnOff = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionOnOffSettings4 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer4 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings3 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer3 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings2 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer2 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.sectionOnOffSettings1 = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.onOffSettingsContainer1 = new Briririx.ZenraFen.Controls.Parameterization.TBIO.OnOffSettingsContainer();
            this.tabBlocks = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.advancedPanelBlocks = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.cabinetBlocks = new Briririx.ZenraFen.Controls.Parameterization.TBIO.CabinetBlocksContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbioOverview)).BeginInit();
            this.tabBlockInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBlockInfo)).BeginInit();
            this.panelBlockInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBoardInfo)).BeginInit();
            this.sectionBoardInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBoardType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation1)).BeginInit();
            this.tabInputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInputConfig)).BeginInit();
            this.panelInputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput2Settings)).BeginInit();
            this.sectionTempInput2Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput2SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput1Settings)).BeginInit();
            this.sectionTempInput1Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput1SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput6Settings)).BeginInit();
            this.sectionBinaryInput6Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput6SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput5Settings)).BeginInit();
            this.sectionBinaryInput5Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput5SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput4Settings)).BeginInit();
            this.sectionBinaryInput4Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput4SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput3Settings)).BeginInit();
            this.sectionBinaryInput3Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryinput3SettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputSettings2)).BeginInit();
            this.sectionInputSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputSettings1)).BeginInit();
            this.sectionInputSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer1)).BeginInit();
            this.tabOutputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOutputConfig)).BeginInit();
            this.panelOutputConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOutputSource)).BeginInit();
            this.sectionOutputSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumCommonAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRelayOutput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRelayOutput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBuzzerSettings)).BeginInit();
            this.sectionBuzzerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buzzerSettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommonAlarmOutputSettings)).BeginInit();
            this.sectionCommonAlarmOutputSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonAlarmOutputSettingsContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings2)).BeginInit();
            this.sectionRelayOutputSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings1)).BeginInit();
            this.sectionRelayOutputSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer1)).BeginInit();
            this.tabBoardConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnboardConfig)).BeginInit();
            this.panelOnboardConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings2)).BeginInit();
            this.sectionInputIntSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings1)).BeginInit();
            this.sectionInputIntSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer1)).BeginInit();
            this.tabOnOffController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnOff)).BeginInit();
            this.panelOnOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings4)).BeginInit();
            this.sectionOnOffSettings4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings3)).BeginInit();
            this.sectionOnOffSettings3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings2)).BeginInit();
            this.sectionOnOffSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings1)).BeginInit();
            this.sectionOnOffSettings1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer1)).BeginInit();
            this.tabBlocks.SuspendLayout();
            this.advancedPanelBlocks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cabinetBlocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabOverview);
            this.tabControl.Controls.Add(this.tabBlockInformation);
            this.tabControl.Controls.Add(this.tabInputConfig);
            this.tabControl.Controls.Add(this.tabOutputConfig);
            this.tabControl.Controls.Add(this.tabBoardConfig);
            this.tabControl.Controls.Add(this.tabOnOffController);
            this.tabControl.Controls.Add(this.tabBlocks);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.ShowMenuButton = true;
            this.tabControl.Size = new System.Drawing.Size(1228, 2004);
            this.tabControl.TabIndex = 0;
            // 
            // tabOverview
            // 
            this.tabOverview.AutoScroll = true;
            this.tabOverview.Controls.Add(this.tbioOverview);
            this.tabOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOverview.Location = new System.Drawing.Point(0, 22);
            this.tabOverview.Name = "tabOverview";
            this.tabOverview.Size = new System.Drawing.Size(1228, 1982);
            this.tabOverview.TabIndex = 0;
            // 
            // tbioOverview
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tbioOverview, true);
            this.tbioOverview.AutoSize = true;
            this.tbioOverview.DataPathValid = true;
            this.tbioOverview.Location = new System.Drawing.Point(8, 8);
            this.tbioOverview.Name = "tbioOverview";
            this.tbioOverview.RootPathProvider = this;
            this.tbioOverview.Size = new System.Drawing.Size(648, 443);
            this.tbioOverview.TabIndex = 0;
            // 
            // tabBlockInformation
            // 
            this.tabBlockInformation.AutoScroll = true;
            this.tabBlockInformation.Controls.Add(this.panelBlockInfo);
            this.tabBlockInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBlockInformation.Location = new System.Drawing.Point(0, 22);
            this.tabBlockInformation.Name = "tabBlockInformation";
            this.tabBlockInformation.Size = new System.Drawing.Size(1228, 1982);
            this.tabBlockInformation.TabIndex = 1;
            // 
            // panelBlockInfo
            // 
            this.panelBlockInfo.AutoSize = true;
            this.panelBlockInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelBlockInfo.Controls.Add(this.sectionBoardInfo);
            this.panelBlockInfo.Controls.Add(this.blockInformation1);
            this.panelBlockInfo.Location = new System.Drawing.Point(0, 0);
            this.panelBlockInfo.Name = "panelBlockInfo";
            this.panelBlockInfo.Padding = new System.Windows.Forms.Padding(8);
            this.panelBlockInfo.Size = new System.Drawing.Size(648, 227);
            this.panelBlockInfo.TabIndex = 0;
            // 
            // sectionBoardInfo
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBoardInfo, true);
            this.sectionBoardInfo.AutoSize = true;
            this.sectionBoardInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBoardInfo.Controls.Add(this.universalLabel2);
            this.sectionBoardInfo.Controls.Add(this.labelBoardType);
            this.sectionBoardInfo.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters.IO_BOARD_INFO");
            this.sectionBoardInfo.DataPathValid = true;
            this.sectionBoardInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBoardInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBoardInfo.Location = new System.Drawing.Point(8, 145);
            this.sectionBoardInfo.Name = "sectionBoardInfo";
            this.sectionBoardInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBoardInfo.RootPathProvider = this;
            this.sectionBoardInfo.Size = new System.Drawing.Size(632, 74);
            this.sectionBoardInfo.TabIndex = 1;
            // 
            // universalLabel2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel2, true);
            this.universalLabel2.AutoSize = true;
            this.universalLabel2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BOARD_SW_REVISION");
            this.universalLabel2.DataPathValid = true;
            this.universalLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabel2.LabelOptions.Size = new System.Drawing.Size(418, 13);
            this.universalLabel2.Location = new System.Drawing.Point(16, 34);
            this.universalLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabel2.Name = "universalLabel2";
            this.universalLabel2.RootPathProvider = this.sectionBoardInfo;
            this.universalLabel2.Size = new System.Drawing.Size(600, 16);
            this.universalLabel2.TabIndex = 1;
            // 
            // labelBoardType
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBoardType, true);
            this.labelBoardType.AutoSize = true;
            this.labelBoardType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BOARD_TYPE");
            this.labelBoardType.DataPathValid = true;
            this.labelBoardType.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.GenMethodEnum;
            this.labelBoardType.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBoardType.LabelOptions.Size = new System.Drawing.Size(418, 13);
            this.labelBoardType.Location = new System.Drawing.Point(16, 10);
            this.labelBoardType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelBoardType.Name = "labelBoardType";
            this.labelBoardType.RootPathProvider = this.sectionBoardInfo;
            this.labelBoardType.Size = new System.Drawing.Size(600, 16);
            this.labelBoardType.TabIndex = 0;
            this.labelBoardType.ValueChanged += new System.EventHandler(this.labelBoardType_ValueChanged);
            // 
            // blockInformation1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation1, true);
            this.blockInformation1.AutoSize = true;
            this.blockInformation1.DataPathValid = true;
            this.blockInformation1.Dock = System.Windows.Forms.DockStyle.Top;
            this.blockInformation1.Location = new System.Drawing.Point(8, 8);
            this.blockInformation1.Name = "blockInformation1";
            this.blockInformation1.RootPathProvider = this;
            this.blockInformation1.Size = new System.Drawing.Size(632, 137);
            this.blockInformation1.TabIndex = 0;
            // 
            // tabInputConfig
            // 
            this.tabInputConfig.AutoScroll = true;
            this.tabInputConfig.Controls.Add(this.panelInputConfig);
            this.tabInputConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabInputConfig.Location = new System.Drawing.Point(0, 22);
            this.tabInputConfig.Name = "tabInputConfig";
            this.tabInputConfig.Size = new System.Drawing.Size(1228, 1982);
            this.tabInputConfig.TabIndex = 2;
            // 
            // panelInputConfig
            // 
            this.panelInputConfig.AutoSize = true;
            this.panelInputConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelInputConfig.Controls.Add(this.sectionTempInput2Settings);
            this.panelInputConfig.Controls.Add(this.sectionTempInput1Settings);
            this.panelInputConfig.Controls.Add(this.sectionBinaryInput6Settings);
            this.panelInputConfig.Controls.Add(this.sectionBinaryInput5Settings);
            this.panelInputConfig.Controls.Add(this.sectionBinaryInput4Settings);
            this.panelInputConfig.Controls.Add(this.sectionBinaryInput3Settings);
            this.panelInputConfig.Controls.Add(this.sectionInputSettings2);
            this.panelInputConfig.Controls.Add(this.sectionInputSettings1);
            this.panelInputConfig.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelInputConfig.DataPathValid = true;
            this.panelInputConfig.Location = new System.Drawing.Point(0, 0);
            this.panelInputConfig.Name = "panelInputConfig";
            this.panelInputConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelInputConfig.RootPathProvider = this;
            this.panelInputConfig.Size = new System.Drawing.Size(704, 1752);
            this.panelInputConfig.TabIndex = 0;
            // 
            // sectionTempInput2Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTempInput2Settings, true);
            this.sectionTempInput2Settings.AutoSize = true;
            this.sectionTempInput2Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionTempInput2Settings.Controls.Add(this.tempInput2SettingsContainer);
            this.sectionTempInput2Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTempInput2Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionTempInput2Settings.Location = new System.Drawing.Point(8, 1501);
            this.sectionTempInput2Settings.Name = "sectionTempInput2Settings";
            this.sectionTempInput2Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionTempInput2Settings.Size = new System.Drawing.Size(688, 243);
            this.sectionTempInput2Settings.TabIndex = 7;
            // 
            // tempInput2SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tempInput2SettingsContainer, true);
            this.tempInput2SettingsContainer.AnalogValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_2");
            this.tempInput2SettingsContainer.AutoSize = true;
            this.tempInput2SettingsContainer.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_8");
            this.tempInput2SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_8");
            this.tempInput2SettingsContainer.DataPathValid = true;
            this.tempInput2SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tempInput2SettingsContainer.FdMrMapDataPathValid = true;
            this.tempInput2SettingsContainer.FdOosMapDataPathValid = true;
            this.tempInput2SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.tempInput2SettingsContainer.Name = "tempInput2SettingsContainer";
            this.tempInput2SettingsContainer.OptionsDataPathValid = false;
            this.tempInput2SettingsContainer.OptionsVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Disabled;
            this.tempInput2SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.tempInput2SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.tempInput2SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_2_SETTINGS");
            this.tempInput2SettingsContainer.SettingsDataPathValid = true;
            this.tempInput2SettingsContainer.Size = new System.Drawing.Size(656, 217);
            this.tempInput2SettingsContainer.TabIndex = 0;
            this.tempInput2SettingsContainer.UnitDataPathValid = true;
            this.tempInput2SettingsContainer.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Enabled;
            this.tempInput2SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionTempInput1Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTempInput1Settings, true);
            this.sectionTempInput1Settings.AutoSize = true;
            this.sectionTempInput1Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionTempInput1Settings.Controls.Add(this.tempInput1SettingsContainer);
            this.sectionTempInput1Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTempInput1Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionTempInput1Settings.Location = new System.Drawing.Point(8, 1258);
            this.sectionTempInput1Settings.Name = "sectionTempInput1Settings";
            this.sectionTempInput1Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionTempInput1Settings.Size = new System.Drawing.Size(688, 243);
            this.sectionTempInput1Settings.TabIndex = 6;
            // 
            // tempInput1SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.tempInput1SettingsContainer, true);
            this.tempInput1SettingsContainer.AnalogValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_1");
            this.tempInput1SettingsContainer.AutoSize = true;
            this.tempInput1SettingsContainer.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_7");
            this.tempInput1SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_7");
            this.tempInput1SettingsContainer.DataPathValid = true;
            this.tempInput1SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.tempInput1SettingsContainer.FdMrMapDataPathValid = true;
            this.tempInput1SettingsContainer.FdOosMapDataPathValid = true;
            this.tempInput1SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.tempInput1SettingsContainer.Name = "tempInput1SettingsContainer";
            this.tempInput1SettingsContainer.OptionsDataPathValid = false;
            this.tempInput1SettingsContainer.OptionsVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Disabled;
            this.tempInput1SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.tempInput1SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.tempInput1SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_1_SETTINGS");
            this.tempInput1SettingsContainer.SettingsDataPathValid = true;
            this.tempInput1SettingsContainer.Size = new System.Drawing.Size(656, 217);
            this.tempInput1SettingsContainer.TabIndex = 0;
            this.tempInput1SettingsContainer.UnitDataPathValid = true;
            this.tempInput1SettingsContainer.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Enabled;
            this.tempInput1SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionBinaryInput6Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryInput6Settings, true);
            this.sectionBinaryInput6Settings.AutoSize = true;
            this.sectionBinaryInput6Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryInput6Settings.Controls.Add(this.binaryInput6SettingsContainer);
            this.sectionBinaryInput6Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryInput6Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryInput6Settings.Location = new System.Drawing.Point(8, 1079);
            this.sectionBinaryInput6Settings.Name = "sectionBinaryInput6Settings";
            this.sectionBinaryInput6Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryInput6Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryInput6Settings.TabIndex = 5;
            // 
            // binaryInput6SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput6SettingsContainer, true);
            this.binaryInput6SettingsContainer.AutoSize = true;
            this.binaryInput6SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_6");
            this.binaryInput6SettingsContainer.DataPathValid = true;
            this.binaryInput6SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput6SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_6");
            this.binaryInput6SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput6SettingsContainer.Name = "binaryInput6SettingsContainer";
            this.binaryInput6SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput6SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.binaryInput6SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_6_SETTINGS");
            this.binaryInput6SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput6SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput6SettingsContainer.TabIndex = 0;
            this.binaryInput6SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionBinaryInput5Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryInput5Settings, true);
            this.sectionBinaryInput5Settings.AutoSize = true;
            this.sectionBinaryInput5Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryInput5Settings.Controls.Add(this.binaryInput5SettingsContainer);
            this.sectionBinaryInput5Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryInput5Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryInput5Settings.Location = new System.Drawing.Point(8, 900);
            this.sectionBinaryInput5Settings.Name = "sectionBinaryInput5Settings";
            this.sectionBinaryInput5Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryInput5Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryInput5Settings.TabIndex = 4;
            // 
            // binaryInput5SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput5SettingsContainer, true);
            this.binaryInput5SettingsContainer.AutoSize = true;
            this.binaryInput5SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_5");
            this.binaryInput5SettingsContainer.DataPathValid = true;
            this.binaryInput5SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput5SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_5");
            this.binaryInput5SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput5SettingsContainer.Name = "binaryInput5SettingsContainer";
            this.binaryInput5SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput5SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.binaryInput5SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_5_SETTINGS");
            this.binaryInput5SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput5SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput5SettingsContainer.TabIndex = 0;
            this.binaryInput5SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionBinaryInput4Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryInput4Settings, true);
            this.sectionBinaryInput4Settings.AutoSize = true;
            this.sectionBinaryInput4Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryInput4Settings.Controls.Add(this.binaryInput4SettingsContainer);
            this.sectionBinaryInput4Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryInput4Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryInput4Settings.Location = new System.Drawing.Point(8, 721);
            this.sectionBinaryInput4Settings.Name = "sectionBinaryInput4Settings";
            this.sectionBinaryInput4Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryInput4Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryInput4Settings.TabIndex = 3;
            // 
            // binaryInput4SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryInput4SettingsContainer, true);
            this.binaryInput4SettingsContainer.AutoSize = true;
            this.binaryInput4SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_4");
            this.binaryInput4SettingsContainer.DataPathValid = true;
            this.binaryInput4SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryInput4SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_4");
            this.binaryInput4SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryInput4SettingsContainer.Name = "binaryInput4SettingsContainer";
            this.binaryInput4SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryInput4SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.binaryInput4SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_4_SETTINGS");
            this.binaryInput4SettingsContainer.SettingsDataPathValid = true;
            this.binaryInput4SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryInput4SettingsContainer.TabIndex = 0;
            this.binaryInput4SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionBinaryInput3Settings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBinaryInput3Settings, true);
            this.sectionBinaryInput3Settings.AutoSize = true;
            this.sectionBinaryInput3Settings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBinaryInput3Settings.Controls.Add(this.binaryinput3SettingsContainer);
            this.sectionBinaryInput3Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBinaryInput3Settings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBinaryInput3Settings.Location = new System.Drawing.Point(8, 542);
            this.sectionBinaryInput3Settings.Name = "sectionBinaryInput3Settings";
            this.sectionBinaryInput3Settings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBinaryInput3Settings.Size = new System.Drawing.Size(688, 179);
            this.sectionBinaryInput3Settings.TabIndex = 2;
            // 
            // binaryinput3SettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.binaryinput3SettingsContainer, true);
            this.binaryinput3SettingsContainer.AutoSize = true;
            this.binaryinput3SettingsContainer.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_3");
            this.binaryinput3SettingsContainer.DataPathValid = true;
            this.binaryinput3SettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.binaryinput3SettingsContainer.FdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_3");
            this.binaryinput3SettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.binaryinput3SettingsContainer.Name = "binaryinput3SettingsContainer";
            this.binaryinput3SettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.binaryinput3SettingsContainer.RootPathProvider = this.panelInputConfig;
            this.binaryinput3SettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_3_SETTINGS");
            this.binaryinput3SettingsContainer.SettingsDataPathValid = true;
            this.binaryinput3SettingsContainer.Size = new System.Drawing.Size(656, 153);
            this.binaryinput3SettingsContainer.TabIndex = 0;
            this.binaryinput3SettingsContainer.ValueDataPathValid = true;
            // 
            // sectionInputSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputSettings2, true);
            this.sectionInputSettings2.AutoSize = true;
            this.sectionInputSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputSettings2.Controls.Add(this.input1SettingsContainer2);
            this.sectionInputSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputSettings2.Location = new System.Drawing.Point(8, 275);
            this.sectionInputSettings2.Name = "sectionInputSettings2";
            this.sectionInputSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputSettings2.Size = new System.Drawing.Size(688, 267);
            this.sectionInputSettings2.TabIndex = 1;
            // 
            // input1SettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.input1SettingsContainer2, true);
            this.input1SettingsContainer2.AnalogValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("FREQ_INPUT_2");
            this.input1SettingsContainer2.AutoSize = true;
            this.input1SettingsContainer2.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_2");
            this.input1SettingsContainer2.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_2");
            this.input1SettingsContainer2.DataPathValid = true;
            this.input1SettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.input1SettingsContainer2.FdMrMapDataPathValid = true;
            this.input1SettingsContainer2.FdOosMapDataPathValid = true;
            this.input1SettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.input1SettingsContainer2.Name = "input1SettingsContainer2";
            this.input1SettingsContainer2.OptionsMask = 3L;
            this.input1SettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.input1SettingsContainer2.RootPathProvider = this.panelInputConfig;
            this.input1SettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_2_SETTINGS");
            this.input1SettingsContainer2.SettingsDataPathValid = true;
            this.input1SettingsContainer2.Size = new System.Drawing.Size(656, 241);
            this.input1SettingsContainer2.TabIndex = 0;
            this.input1SettingsContainer2.ValueDataPathValid = true;
            // 
            // sectionInputSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputSettings1, true);
            this.sectionInputSettings1.AutoSize = true;
            this.sectionInputSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputSettings1.Controls.Add(this.input1SettingsContainer1);
            this.sectionInputSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionInputSettings1.Name = "sectionInputSettings1";
            this.sectionInputSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputSettings1.Size = new System.Drawing.Size(688, 267);
            this.sectionInputSettings1.TabIndex = 0;
            // 
            // input1SettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.input1SettingsContainer1, true);
            this.input1SettingsContainer1.AnalogValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("FREQ_INPUT_1");
            this.input1SettingsContainer1.AutoSize = true;
            this.input1SettingsContainer1.BinaryFdEnumDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_1");
            this.input1SettingsContainer1.BinaryValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_1");
            this.input1SettingsContainer1.DataPathValid = true;
            this.input1SettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.input1SettingsContainer1.FdMrMapDataPathValid = true;
            this.input1SettingsContainer1.FdOosMapDataPathValid = true;
            this.input1SettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.input1SettingsContainer1.Name = "input1SettingsContainer1";
            this.input1SettingsContainer1.OptionsMask = 3L;
            this.input1SettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.input1SettingsContainer1.RootPathProvider = this.panelInputConfig;
            this.input1SettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BINARY_INPUT_1_SETTINGS");
            this.input1SettingsContainer1.SettingsDataPathValid = true;
            this.input1SettingsContainer1.Size = new System.Drawing.Size(656, 241);
            this.input1SettingsContainer1.TabIndex = 0;
            this.input1SettingsContainer1.ValueDataPathValid = true;
            // 
            // tabOutputConfig
            // 
            this.tabOutputConfig.AutoScroll = true;
            this.tabOutputConfig.Controls.Add(this.panelOutputConfig);
            this.tabOutputConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOutputConfig.Location = new System.Drawing.Point(0, 22);
            this.tabOutputConfig.Name = "tabOutputConfig";
            this.tabOutputConfig.Size = new System.Drawing.Size(1228, 1982);
            this.tabOutputConfig.TabIndex = 3;
            // 
            // panelOutputConfig
            // 
            this.panelOutputConfig.AutoSize = true;
            this.panelOutputConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOutputConfig.Controls.Add(this.sectionOutputSource);
            this.panelOutputConfig.Controls.Add(this.sectionBuzzerSettings);
            this.panelOutputConfig.Controls.Add(this.sectionCommonAlarmOutputSettings);
            this.panelOutputConfig.Controls.Add(this.sectionRelayOutputSettings2);
            this.panelOutputConfig.Controls.Add(this.sectionRelayOutputSettings1);
            this.panelOutputConfig.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOutputConfig.DataPathValid = true;
            this.panelOutputConfig.Location = new System.Drawing.Point(0, 0);
            this.panelOutputConfig.Name = "panelOutputConfig";
            this.panelOutputConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelOutputConfig.RootPathProvider = this;
            this.panelOutputConfig.Size = new System.Drawing.Size(704, 490);
            this.panelOutputConfig.TabIndex = 0;
            // 
            // sectionOutputSource
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOutputSource, true);
            this.sectionOutputSource.AutoSize = true;
            this.sectionOutputSource.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOutputSource.Controls.Add(this.enumCommonAlarm);
            this.sectionOutputSource.Controls.Add(this.enumBuzzerOutput);
            this.sectionOutputSource.Controls.Add(this.enumRelayOutput2);
            this.sectionOutputSource.Controls.Add(this.enumRelayOutput1);
            this.sectionOutputSource.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUTPUT_SOURCE");
            this.sectionOutputSource.DataPathValid = true;
            this.sectionOutputSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOutputSource.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOutputSource.Location = new System.Drawing.Point(8, 340);
            this.sectionOutputSource.Name = "sectionOutputSource";
            this.sectionOutputSource.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOutputSource.RootPathProvider = this.panelOutputConfig;
            this.sectionOutputSource.Size = new System.Drawing.Size(688, 142);
            this.sectionOutputSource.TabIndex = 4;
            // 
            // enumCommonAlarm
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCommonAlarm, true);
            this.enumCommonAlarm.AutoSize = true;
            this.enumCommonAlarm.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumCommonAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("COMMON_ALARM_OUTPUT");
            this.enumCommonAlarm.DataPathValid = true;
            this.enumCommonAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumCommonAlarm.Location = new System.Drawing.Point(16, 97);
            this.enumCommonAlarm.Name = "enumCommonAlarm";
            this.enumCommonAlarm.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.enumCommonAlarm.RootPathProvider = this.sectionOutputSource;
            this.enumCommonAlarm.Size = new System.Drawing.Size(656, 29);
            this.enumCommonAlarm.TabIndex = 3;
            // 
            // enumBuzzerOutput
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumBuzzerOutput, true);
            this.enumBuzzerOutput.AutoSize = true;
            this.enumBuzzerOutput.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumBuzzerOutput.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BUZZER_OUTPUT");
            this.enumBuzzerOutput.DataPathValid = true;
            this.enumBuzzerOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumBuzzerOutput.Location = new System.Drawing.Point(16, 68);
            this.enumBuzzerOutput.Name = "enumBuzzerOutput";
            this.enumBuzzerOutput.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.enumBuzzerOutput.RootPathProvider = this.sectionOutputSource;
            this.enumBuzzerOutput.Size = new System.Drawing.Size(656, 29);
            this.enumBuzzerOutput.TabIndex = 2;
            // 
            // enumRelayOutput2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumRelayOutput2, true);
            this.enumRelayOutput2.AutoSize = true;
            this.enumRelayOutput2.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumRelayOutput2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_2");
            this.enumRelayOutput2.DataPathValid = true;
            this.enumRelayOutput2.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRelayOutput2.Location = new System.Drawing.Point(16, 39);
            this.enumRelayOutput2.Name = "enumRelayOutput2";
            this.enumRelayOutput2.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.enumRelayOutput2.RootPathProvider = this.sectionOutputSource;
            this.enumRelayOutput2.Size = new System.Drawing.Size(656, 29);
            this.enumRelayOutput2.TabIndex = 1;
            // 
            // enumRelayOutput1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumRelayOutput1, true);
            this.enumRelayOutput1.AutoSize = true;
            this.enumRelayOutput1.ComboboxOptions.Size = new System.Drawing.Size(474, 21);
            this.enumRelayOutput1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_1");
            this.enumRelayOutput1.DataPathValid = true;
            this.enumRelayOutput1.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRelayOutput1.Location = new System.Drawing.Point(16, 10);
            this.enumRelayOutput1.Name = "enumRelayOutput1";
            this.enumRelayOutput1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.enumRelayOutput1.RootPathProvider = this.sectionOutputSource;
            this.enumRelayOutput1.Size = new System.Drawing.Size(656, 29);
            this.enumRelayOutput1.TabIndex = 0;
            // 
            // sectionBuzzerSettings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBuzzerSettings, true);
            this.sectionBuzzerSettings.AutoSize = true;
            this.sectionBuzzerSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionBuzzerSettings.Controls.Add(this.buzzerSettingsContainer);
            this.sectionBuzzerSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionBuzzerSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionBuzzerSettings.Location = new System.Drawing.Point(8, 257);
            this.sectionBuzzerSettings.Name = "sectionBuzzerSettings";
            this.sectionBuzzerSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionBuzzerSettings.Size = new System.Drawing.Size(688, 83);
            this.sectionBuzzerSettings.TabIndex = 3;
            // 
            // buzzerSettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buzzerSettingsContainer, true);
            this.buzzerSettingsContainer.AutoSize = true;
            this.buzzerSettingsContainer.DataPathValid = true;
            this.buzzerSettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.buzzerSettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.buzzerSettingsContainer.Name = "buzzerSettingsContainer";
            this.buzzerSettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.buzzerSettingsContainer.RootPathProvider = this.panelOutputConfig;
            this.buzzerSettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BUZZER_SETTINGS");
            this.buzzerSettingsContainer.SettingsDataPathValid = true;
            this.buzzerSettingsContainer.Size = new System.Drawing.Size(656, 57);
            this.buzzerSettingsContainer.TabIndex = 0;
            this.buzzerSettingsContainer.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("BUZZER_OUTPUT");
            this.buzzerSettingsContainer.ValueDataPathValid = true;
            // 
            // sectionCommonAlarmOutputSettings
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionCommonAlarmOutputSettings, true);
            this.sectionCommonAlarmOutputSettings.AutoSize = true;
            this.sectionCommonAlarmOutputSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionCommonAlarmOutputSettings.Controls.Add(this.commonAlarmOutputSettingsContainer);
            this.sectionCommonAlarmOutputSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionCommonAlarmOutputSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionCommonAlarmOutputSettings.Location = new System.Drawing.Point(8, 174);
            this.sectionCommonAlarmOutputSettings.Name = "sectionCommonAlarmOutputSettings";
            this.sectionCommonAlarmOutputSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionCommonAlarmOutputSettings.Size = new System.Drawing.Size(688, 83);
            this.sectionCommonAlarmOutputSettings.TabIndex = 2;
            // 
            // commonAlarmOutputSettingsContainer
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commonAlarmOutputSettingsContainer, true);
            this.commonAlarmOutputSettingsContainer.AutoSize = true;
            this.commonAlarmOutputSettingsContainer.DataPathValid = true;
            this.commonAlarmOutputSettingsContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonAlarmOutputSettingsContainer.Location = new System.Drawing.Point(16, 10);
            this.commonAlarmOutputSettingsContainer.Name = "commonAlarmOutputSettingsContainer";
            this.commonAlarmOutputSettingsContainer.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.commonAlarmOutputSettingsContainer.RootPathProvider = this.panelOutputConfig;
            this.commonAlarmOutputSettingsContainer.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("COMMON_ALARM_OUTPUT_SETTINGS");
            this.commonAlarmOutputSettingsContainer.SettingsDataPathValid = true;
            this.commonAlarmOutputSettingsContainer.Size = new System.Drawing.Size(656, 57);
            this.commonAlarmOutputSettingsContainer.TabIndex = 0;
            this.commonAlarmOutputSettingsContainer.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("COMMON_ALARM_OUTPUT");
            this.commonAlarmOutputSettingsContainer.ValueDataPathValid = true;
            // 
            // sectionRelayOutputSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionRelayOutputSettings2, true);
            this.sectionRelayOutputSettings2.AutoSize = true;
            this.sectionRelayOutputSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionRelayOutputSettings2.Controls.Add(this.relayOutputSettingsContainer2);
            this.sectionRelayOutputSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionRelayOutputSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionRelayOutputSettings2.Location = new System.Drawing.Point(8, 91);
            this.sectionRelayOutputSettings2.Name = "sectionRelayOutputSettings2";
            this.sectionRelayOutputSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionRelayOutputSettings2.Size = new System.Drawing.Size(688, 83);
            this.sectionRelayOutputSettings2.TabIndex = 1;
            // 
            // relayOutputSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.relayOutputSettingsContainer2, true);
            this.relayOutputSettingsContainer2.AutoSize = true;
            this.relayOutputSettingsContainer2.DataPathValid = true;
            this.relayOutputSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.relayOutputSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.relayOutputSettingsContainer2.Name = "relayOutputSettingsContainer2";
            this.relayOutputSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.relayOutputSettingsContainer2.RootPathProvider = this.panelOutputConfig;
            this.relayOutputSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_2_SETTINGS");
            this.relayOutputSettingsContainer2.SettingsDataPathValid = true;
            this.relayOutputSettingsContainer2.Size = new System.Drawing.Size(656, 57);
            this.relayOutputSettingsContainer2.TabIndex = 0;
            this.relayOutputSettingsContainer2.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_2");
            this.relayOutputSettingsContainer2.ValueDataPathValid = true;
            // 
            // sectionRelayOutputSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionRelayOutputSettings1, true);
            this.sectionRelayOutputSettings1.AutoSize = true;
            this.sectionRelayOutputSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionRelayOutputSettings1.Controls.Add(this.relayOutputSettingsContainer1);
            this.sectionRelayOutputSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionRelayOutputSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionRelayOutputSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionRelayOutputSettings1.Name = "sectionRelayOutputSettings1";
            this.sectionRelayOutputSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionRelayOutputSettings1.Size = new System.Drawing.Size(688, 83);
            this.sectionRelayOutputSettings1.TabIndex = 0;
            // 
            // relayOutputSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.relayOutputSettingsContainer1, true);
            this.relayOutputSettingsContainer1.AutoSize = true;
            this.relayOutputSettingsContainer1.DataPathValid = true;
            this.relayOutputSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.relayOutputSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.relayOutputSettingsContainer1.Name = "relayOutputSettingsContainer1";
            this.relayOutputSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.relayOutputSettingsContainer1.RootPathProvider = this.panelOutputConfig;
            this.relayOutputSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_1_SETTINGS");
            this.relayOutputSettingsContainer1.SettingsDataPathValid = true;
            this.relayOutputSettingsContainer1.Size = new System.Drawing.Size(656, 57);
            this.relayOutputSettingsContainer1.TabIndex = 0;
            this.relayOutputSettingsContainer1.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("RELAY_OUTPUT_1");
            this.relayOutputSettingsContainer1.ValueDataPathValid = true;
            // 
            // tabBoardConfig
            // 
            this.tabBoardConfig.AutoScroll = true;
            this.tabBoardConfig.Controls.Add(this.panelOnboardConfig);
            this.tabBoardConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBoardConfig.Location = new System.Drawing.Point(0, 22);
            this.tabBoardConfig.Name = "tabBoardConfig";
            this.tabBoardConfig.Size = new System.Drawing.Size(1228, 1982);
            this.tabBoardConfig.TabIndex = 4;
            // 
            // panelOnboardConfig
            // 
            this.panelOnboardConfig.AutoSize = true;
            this.panelOnboardConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOnboardConfig.Controls.Add(this.sectionInputIntSettings2);
            this.panelOnboardConfig.Controls.Add(this.sectionInputIntSettings1);
            this.panelOnboardConfig.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOnboardConfig.DataPathValid = true;
            this.panelOnboardConfig.Location = new System.Drawing.Point(0, 0);
            this.panelOnboardConfig.Name = "panelOnboardConfig";
            this.panelOnboardConfig.Padding = new System.Windows.Forms.Padding(8);
            this.panelOnboardConfig.RootPathProvider = this;
            this.panelOnboardConfig.Size = new System.Drawing.Size(704, 377);
            this.panelOnboardConfig.TabIndex = 0;
            // 
            // sectionInputIntSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputIntSettings2, true);
            this.sectionInputIntSettings2.AutoSize = true;
            this.sectionInputIntSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputIntSettings2.Controls.Add(this.inputIntSettingsContainer2);
            this.sectionInputIntSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputIntSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputIntSettings2.Location = new System.Drawing.Point(8, 203);
            this.sectionInputIntSettings2.Name = "sectionInputIntSettings2";
            this.sectionInputIntSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputIntSettings2.Size = new System.Drawing.Size(688, 166);
            this.sectionInputIntSettings2.TabIndex = 1;
            // 
            // inputIntSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.inputIntSettingsContainer2, true);
            this.inputIntSettingsContainer2.AutoSize = true;
            this.inputIntSettingsContainer2.DataPathValid = true;
            this.inputIntSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputIntSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.inputIntSettingsContainer2.Name = "inputIntSettingsContainer2";
            this.inputIntSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.inputIntSettingsContainer2.RootPathProvider = this.panelOnboardConfig;
            this.inputIntSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HUMIDITY_INPUT_INT_SETTINGS");
            this.inputIntSettingsContainer2.SettingsDataPathValid = true;
            this.inputIntSettingsContainer2.Size = new System.Drawing.Size(656, 140);
            this.inputIntSettingsContainer2.TabIndex = 0;
            this.inputIntSettingsContainer2.UnitVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.Disabled;
            this.inputIntSettingsContainer2.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("HUMIDITY_INPUT_INT");
            this.inputIntSettingsContainer2.ValueDataPathValid = true;
            // 
            // sectionInputIntSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInputIntSettings1, true);
            this.sectionInputIntSettings1.AutoSize = true;
            this.sectionInputIntSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionInputIntSettings1.Controls.Add(this.inputIntSettingsContainer1);
            this.sectionInputIntSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionInputIntSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionInputIntSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionInputIntSettings1.Name = "sectionInputIntSettings1";
            this.sectionInputIntSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionInputIntSettings1.Size = new System.Drawing.Size(688, 195);
            this.sectionInputIntSettings1.TabIndex = 0;
            // 
            // inputIntSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.inputIntSettingsContainer1, true);
            this.inputIntSettingsContainer1.AutoSize = true;
            this.inputIntSettingsContainer1.DataPathValid = true;
            this.inputIntSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputIntSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.inputIntSettingsContainer1.Name = "inputIntSettingsContainer1";
            this.inputIntSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.inputIntSettingsContainer1.RootPathProvider = this.panelOnboardConfig;
            this.inputIntSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_INT_SETTINGS");
            this.inputIntSettingsContainer1.SettingsDataPathValid = true;
            this.inputIntSettingsContainer1.Size = new System.Drawing.Size(656, 169);
            this.inputIntSettingsContainer1.TabIndex = 0;
            this.inputIntSettingsContainer1.UnitDataPathValid = true;
            this.inputIntSettingsContainer1.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("TEMP_INPUT_INT");
            this.inputIntSettingsContainer1.ValueDataPathValid = true;
            // 
            // tabOnOffController
            // 
            this.tabOnOffController.AutoScroll = true;
            this.tabOnOffController.Controls.Add(this.panelOnOff);
            this.tabOnOffController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOnOffController.Location = new System.Drawing.Point(0, 22);
            this.tabOnOffController.Name = "tabOnOffController";
            this.tabOnOffController.Size = new System.Drawing.Size(1228, 1982);
            this.tabOnOffController.TabIndex = 5;
            // 
            // panelOnOff
            // 
            this.panelOnOff.AutoSize = true;
            this.panelOnOff.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings4);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings3);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings2);
            this.panelOnOff.Controls.Add(this.sectionOnOffSettings1);
            this.panelOnOff.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters");
            this.panelOnOff.DataPathValid = true;
            this.panelOnOff.Location = new System.Drawing.Point(0, 0);
            this.panelOnOff.Name = "panelOnOff";
            this.panelOnOff.Padding = new System.Windows.Forms.Padding(8);
            this.panelOnOff.RootPathProvider = this;
            this.panelOnOff.Size = new System.Drawing.Size(704, 556);
            this.panelOnOff.TabIndex = 0;
            // 
            // sectionOnOffSettings4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings4, true);
            this.sectionOnOffSettings4.AutoSize = true;
            this.sectionOnOffSettings4.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings4.Controls.Add(this.onOffSettingsContainer4);
            this.sectionOnOffSettings4.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings4.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings4.Location = new System.Drawing.Point(8, 413);
            this.sectionOnOffSettings4.Name = "sectionOnOffSettings4";
            this.sectionOnOffSettings4.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings4.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings4.TabIndex = 3;
            // 
            // onOffSettingsContainer4
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer4, true);
            this.onOffSettingsContainer4.AutoSize = true;
            this.onOffSettingsContainer4.DataPathValid = true;
            this.onOffSettingsContainer4.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer4.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer4.Name = "onOffSettingsContainer4";
            this.onOffSettingsContainer4.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer4.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer4.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_4");
            this.onOffSettingsContainer4.SettingsDataPathValid = true;
            this.onOffSettingsContainer4.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer4.TabIndex = 0;
            this.onOffSettingsContainer4.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_CONT_4");
            this.onOffSettingsContainer4.ValueDataPathValid = true;
            // 
            // sectionOnOffSettings3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings3, true);
            this.sectionOnOffSettings3.AutoSize = true;
            this.sectionOnOffSettings3.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings3.Controls.Add(this.onOffSettingsContainer3);
            this.sectionOnOffSettings3.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings3.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings3.Location = new System.Drawing.Point(8, 278);
            this.sectionOnOffSettings3.Name = "sectionOnOffSettings3";
            this.sectionOnOffSettings3.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings3.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings3.TabIndex = 2;
            // 
            // onOffSettingsContainer3
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer3, true);
            this.onOffSettingsContainer3.AutoSize = true;
            this.onOffSettingsContainer3.DataPathValid = true;
            this.onOffSettingsContainer3.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer3.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer3.Name = "onOffSettingsContainer3";
            this.onOffSettingsContainer3.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer3.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer3.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_3");
            this.onOffSettingsContainer3.SettingsDataPathValid = true;
            this.onOffSettingsContainer3.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer3.TabIndex = 0;
            this.onOffSettingsContainer3.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_CONT_3");
            this.onOffSettingsContainer3.ValueDataPathValid = true;
            // 
            // sectionOnOffSettings2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings2, true);
            this.sectionOnOffSettings2.AutoSize = true;
            this.sectionOnOffSettings2.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings2.Controls.Add(this.onOffSettingsContainer2);
            this.sectionOnOffSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings2.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings2.Location = new System.Drawing.Point(8, 143);
            this.sectionOnOffSettings2.Name = "sectionOnOffSettings2";
            this.sectionOnOffSettings2.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings2.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings2.TabIndex = 1;
            // 
            // onOffSettingsContainer2
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer2, true);
            this.onOffSettingsContainer2.AutoSize = true;
            this.onOffSettingsContainer2.DataPathValid = true;
            this.onOffSettingsContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer2.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer2.Name = "onOffSettingsContainer2";
            this.onOffSettingsContainer2.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer2.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer2.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_2");
            this.onOffSettingsContainer2.SettingsDataPathValid = true;
            this.onOffSettingsContainer2.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer2.TabIndex = 0;
            this.onOffSettingsContainer2.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_CONT_2");
            this.onOffSettingsContainer2.ValueDataPathValid = true;
            // 
            // sectionOnOffSettings1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionOnOffSettings1, true);
            this.sectionOnOffSettings1.AutoSize = true;
            this.sectionOnOffSettings1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionOnOffSettings1.Controls.Add(this.onOffSettingsContainer1);
            this.sectionOnOffSettings1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionOnOffSettings1.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionOnOffSettings1.Location = new System.Drawing.Point(8, 8);
            this.sectionOnOffSettings1.Name = "sectionOnOffSettings1";
            this.sectionOnOffSettings1.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionOnOffSettings1.Size = new System.Drawing.Size(688, 135);
            this.sectionOnOffSettings1.TabIndex = 0;
            // 
            // onOffSettingsContainer1
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.onOffSettingsContainer1, true);
            this.onOffSettingsContainer1.AutoSize = true;
            this.onOffSettingsContainer1.DataPathValid = true;
            this.onOffSettingsContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.onOffSettingsContainer1.Location = new System.Drawing.Point(16, 10);
            this.onOffSettingsContainer1.Name = "onOffSettingsContainer1";
            this.onOffSettingsContainer1.Padding = new System.Windows.Forms.Padding(0, 0, 264, 0);
            this.onOffSettingsContainer1.RootPathProvider = this.panelOnOff;
            this.onOffSettingsContainer1.SettingsDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_SETTINGS_1");
            this.onOffSettingsContainer1.SettingsDataPathValid = true;
            this.onOffSettingsContainer1.Size = new System.Drawing.Size(656, 109);
            this.onOffSettingsContainer1.TabIndex = 0;
            this.onOffSettingsContainer1.ValueDataPath = new PrireLin.Frameworks.GUIBase.DataPath("ON_OFF_CONT_1");
            this.onOffSettingsContainer1.ValueDataPathValid = true;
            // 
            // tabBlocks
            // 
            this.tabBlocks.AutoScroll = true;
            this.tabBlocks.Controls.Add(this.advancedPanelBlocks);
            this.tabBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBlocks.Location = new System.Drawing.Point(0, 22);
            this.tabBlocks.Name = "tabBlocks";
            this.tabBlocks.Size = new System.Drawing.Size(1228, 1982);
            this.tabBlocks.TabIndex = 6;
            // 
            // advancedPanelBlocks
            // 
            this.advancedPanelBlocks.AutoSize = true;
            this.advancedPanelBlocks.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedPanelBlocks.Controls.Add(this.cabinetBlocks);
            this.advancedPanelBlocks.Location = new System.Drawing.Point(0, 0);
            this.advancedPanelBlocks.Name = "advancedPanelBlocks";
            this.advancedPanelBlocks.Padding = new System.Windows.Forms.Padding(8);
            this.advancedPanelBlocks.Size = new System.Drawing.Size(700, 467);
            this.advancedPanelBlocks.TabIndex = 0;
            // 
            // cabinetBlocks
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.cabinetBlocks, true);
            this.cabinetBlocks.AutoSize = true;
            this.cabinetBlocks.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("IOParameters.CabinetBlocksPersistence");
            this.cabinetBlocks.DataPathValid = true;
            this.cabinetBlocks.Dock = System.Windows.Forms.DockStyle.Top;
            this.cabinetBlocks.LabelSettings.Visible = false;
            this.cabinetBlocks.Location = new System.Drawing.Point(8, 8);
            this.cabinetBlocks.Name = "cabinetBlocks";
            this.cabinetBlocks.RootPathProvider = this;
            this.cabinetBlocks.Size = new System.Drawing.Size(684, 451);
            this.cabinetBlocks.TabIndex = 0;
            // 
            // TBIO
            // 
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl);
			this.Name = "TBIO";
			this.Size = new System.Drawing.Size(1228, 2004);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            this.tabOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbioOverview)).EndInit();
            this.tabBlockInformation.ResumeLayout(false);
            this.tabBlockInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBlockInfo)).EndInit();
            this.panelBlockInfo.ResumeLayout(false);
            this.panelBlockInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBoardInfo)).EndInit();
            this.sectionBoardInfo.ResumeLayout(false);
            this.sectionBoardInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBoardType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockInformation1)).EndInit();
            this.tabInputConfig.ResumeLayout(false);
            this.tabInputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInputConfig)).EndInit();
            this.panelInputConfig.ResumeLayout(false);
            this.panelInputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput2Settings)).EndInit();
            this.sectionTempInput2Settings.ResumeLayout(false);
            this.sectionTempInput2Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput2SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionTempInput1Settings)).EndInit();
            this.sectionTempInput1Settings.ResumeLayout(false);
            this.sectionTempInput1Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tempInput1SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput6Settings)).EndInit();
            this.sectionBinaryInput6Settings.ResumeLayout(false);
            this.sectionBinaryInput6Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput6SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput5Settings)).EndInit();
            this.sectionBinaryInput5Settings.ResumeLayout(false);
            this.sectionBinaryInput5Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput5SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput4Settings)).EndInit();
            this.sectionBinaryInput4Settings.ResumeLayout(false);
            this.sectionBinaryInput4Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryInput4SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBinaryInput3Settings)).EndInit();
            this.sectionBinaryInput3Settings.ResumeLayout(false);
            this.sectionBinaryInput3Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.binaryinput3SettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputSettings2)).EndInit();
            this.sectionInputSettings2.ResumeLayout(false);
            this.sectionInputSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputSettings1)).EndInit();
            this.sectionInputSettings1.ResumeLayout(false);
            this.sectionInputSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.input1SettingsContainer1)).EndInit();
            this.tabOutputConfig.ResumeLayout(false);
            this.tabOutputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOutputConfig)).EndInit();
            this.panelOutputConfig.ResumeLayout(false);
            this.panelOutputConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOutputSource)).EndInit();
            this.sectionOutputSource.ResumeLayout(false);
            this.sectionOutputSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumCommonAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumBuzzerOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRelayOutput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRelayOutput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionBuzzerSettings)).EndInit();
            this.sectionBuzzerSettings.ResumeLayout(false);
            this.sectionBuzzerSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buzzerSettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommonAlarmOutputSettings)).EndInit();
            this.sectionCommonAlarmOutputSettings.ResumeLayout(false);
            this.sectionCommonAlarmOutputSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonAlarmOutputSettingsContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings2)).EndInit();
            this.sectionRelayOutputSettings2.ResumeLayout(false);
            this.sectionRelayOutputSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionRelayOutputSettings1)).EndInit();
            this.sectionRelayOutputSettings1.ResumeLayout(false);
            this.sectionRelayOutputSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayOutputSettingsContainer1)).EndInit();
            this.tabBoardConfig.ResumeLayout(false);
            this.tabBoardConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnboardConfig)).EndInit();
            this.panelOnboardConfig.ResumeLayout(false);
            this.panelOnboardConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings2)).EndInit();
            this.sectionInputIntSettings2.ResumeLayout(false);
            this.sectionInputIntSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionInputIntSettings1)).EndInit();
            this.sectionInputIntSettings1.ResumeLayout(false);
            this.sectionInputIntSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputIntSettingsContainer1)).EndInit();
            this.tabOnOffController.ResumeLayout(false);
            this.tabOnOffController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOnOff)).EndInit();
            this.panelOnOff.ResumeLayout(false);
            this.panelOnOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings4)).EndInit();
            this.sectionOnOffSettings4.ResumeLayout(false);
            this.sectionOnOffSettings4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings3)).EndInit();
            this.sectionOnOffSettings3.ResumeLayout(false);
            this.sectionOnOffSettings3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings2)).EndInit();
            this.sectionOnOffSettings2.ResumeLayout(false);
            this.sectionOnOffSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnOffSettings1)).EndInit();
            this.sectionOnOffSettings1.ResumeLayout(false);
            this.sectionOnOffSettings1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onOffSettingsContainer1)).EndInit();
            this.tabBlocks.ResumeLayout(false);
            this.tabBlocks.PerformLayout();
            this.advancedPanelBlocks.ResumeLayout(false);
            this.advancedPanelBlocks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cabinetBlocks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion Code, formatted for easier reading.

		#region Methods
		/// <summary>
		/// Captions are assigned here, after base initialization, rather than in
		/// InitializeComponent, so they come from the string resources.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Arguments are the resource set, key, entry id, default text and translator note.
			// Keys and ids must stay unchanged or existing translations stop matching.
			tabBlockInformation.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "152d9cce-ba86-445e-b9e3-a1802c022df7", "Block Information", "TB_IO TabPage Title Block Information");
			// InitializeComponent assigns no Text to any tab page, so the tabs carry no caption
			// until these lines run.
			tabOnOffController.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.OnOffController", "55a5021b-4190-4566-a1fd-56b2a4072fad", "On/Off Controller", "TB_IO TabPage Title On Off Controller");
			tabOverview.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Overview", "e7190393-1839-4843-ba90-64c0847c608c", "Overview", "TB_IO TabPage Title Overview");
            tabBlocks.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Blocks", "3eb54dce-74e8-4dc7-b9fd-e166413c642b", "IO Blocks", "TB_IO TabPage Title Blocks");
			// The key for the Onboard Config page is spelled TabPage.IOCOnfig and must be matched
			// exactly, casing included.
			tabBoardConfig.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.IOCOnfig", "307ef529-3932-4a8e-8fc5-8698f668deec", "Onboard Config", "TB_IO TabPage Title Board Config");
            tabInputConfig.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.InputConfig", "8dcd333e-8b34-4e94-b228-28894f49436e", "Input Config", "TB_IO TabPage Title Input Config");
			tabOutputConfig.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.OutputConfig", "27317d68-bbae-4a87-a98b-f4f4e387a236", "Output Config", "TB_IO TabPage Title Output Config");

			// Sections 1 and 2 name both a binary and a frequency input because their containers
			// bind BINARY_INPUT_n for the binary value and FREQ_INPUT_n for the analog value.
			sectionInputSettings1.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary1", "73ff4669-47d9-40f9-92e4-96b7661a01a6", "Binary Input 1 / Frequency Input 1", "TB_IO Section Binary1");
			sectionInputSettings2.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary2", "b90e8884-650c-4be0-8c00-dfa2945281fd", "Binary Input 2 / Frequency Input 2", "TB_IO Section Binary2");
			sectionBinaryInput3Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary3", "ec82de8f-d470-4db0-ac63-686881b76776", "Binary Input 3", "TB_IO Section Binary3");
			sectionBinaryInput4Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary4", "5bca1339-47af-45be-be3f-260df1250b37", "Binary Input 4", "TB_IO Section Binary4");
			sectionBinaryInput5Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary5", "75369b09-36ad-4da7-8bcb-3e1407918f41", "Binary Input 5", "TB_IO Section Binary5");
			sectionBinaryInput6Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary6", "d650d0a9-7093-415c-bb68-a4aee2bcce45", "Binary Input 6", "TB_IO Section Binary6");
			// The temperature sections reuse the Binary7/Binary8 keys because each one also covers
			// binary inputs 7 and 8, as its container's BinaryValueDataPath shows.
			sectionTempInput1Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary7", "113428b8-ad09-4c7a-8d8f-6e1cc10b296d", "Temperature Input 1 / Binary Input 7", "TB_IO Section Binary7");
			sectionTempInput2Settings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Binary8", "5e8a5be1-c3ae-4e76-a6c4-0bf5728e96d4", "Temperature Input 2 / Binary Input 8", "TB_IO Section Binary8");
			sectionBuzzerSettings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Buzzer", "e1cd20fc-7862-468f-9e1a-74e115e9aff1", "Buzzer Output", "TB_IO Section Buzzer");
			// These two captions head the sections on tabBoardConfig, which read TEMP_INPUT_INT
			// and HUMIDITY_INPUT_INT.
			sectionInputIntSettings1.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.TempInt", "096bc305-d425-470c-8644-6b1576ab1529", "Internal Temperature", "TB_IO Section TempInt");
			sectionInputIntSettings2.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.HumidityInt", "14817053-551b-4db2-be7e-a57cdea86580", "Internal Humidity", "TB_IO Section HumidityInt");
			// All four on/off headers share one key and format string. The trailing number fills
			// {0}, so the same caption text yields "On/Off Settings 1" through "On/Off Settings
			// 4".
			sectionOnOffSettings1.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.OnOffSettings", "f643b0db-980c-4caf-8c1c-cb75a53abd71", "On/Off Settings {0}", "TB_IO Section OnOffSettings1", 1);
			sectionOnOffSettings2.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.OnOffSettings", "196ef5ac-8c5e-4053-a178-588bc83d6058", "On/Off Settings {0}", "TB_IO Section OnOffSettings2", 2);
			sectionOnOffSettings3.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.OnOffSettings", "92c316b9-2eb2-4415-a4d3-c5db38ebe4c6", "On/Off Settings {0}", "TB_IO Section OnOffSettings3", 3);
			sectionOnOffSettings4.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.OnOffSettings", "b617bf48-c71a-4fe6-9ac6-7c1ad8a58acd", "On/Off Settings {0}", "TB_IO Section OnOffSettings4", 4);
			// The two relay sections and the buzzer section get captions here for every board
			// type, even though the handler hides them for the external board.
			sectionRelayOutputSettings1.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.RelayOutputSettings1", "360e3f56-ee5c-48bf-becf-42ce4e32579c", "Relay Output Settings 1", "TB_IO Section Relay Output Settings 1");
			sectionRelayOutputSettings2.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.RelayOutputSettings2", "ce1ecc44-e8dc-4541-9d45-f4fbaf034322", "Relay Output Settings 2", "TB_IO Section Relay Output Settings 2");
			sectionCommonAlarmOutputSettings.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.CommonAlarmOutputSettings", "3449482f-b880-4a81-9f84-4f8fe62e4de2", "Common Alarm Output Settings", "TB_IO Section Common Alarm Output Settings");
			sectionOutputSource.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.OutputSource", "958235ca-beeb-4f1f-9053-36923e84d859", "Output Source", "TB_IO Section Output Source");
			// This section holds labelBoardType and sits on tabBlockInformation, which is never
			// removed, so the board type stays visible in every state.
			sectionBoardInfo.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.IOBoardInfo", "e46b6dcd-5a56-4c5c-9b27-553dc46e4410", "I/O-Board Information", "TB_IO Section Board Information");
		}

        /// <summary>
        /// Handles both the initial call from the constructor and every change of BOARD_TYPE. For
        /// TBIO_CAB_EXTERNAL it removes the input, on/off, onboard and blocks pages and hides the
        /// relay and buzzer settings and sources. For any other type it restores them.
        /// </summary>
        private void labelBoardType_ValueChanged(object sender, EventArgs e)
        {
            // A null value counts as non-external. A non-null value is cast straight to
            // SU20IOBoardType, so the label must deliver that enum.
            bool cardA = labelBoardType.Value != null && (SU20IOBoardType)labelBoardType.Value == SU20IOBoardType.TBIO_CAB_EXTERNAL;
            // Computed once so all VisiblePreset assignments below agree with cardA.
            var visibilitySetting = (cardA ? BooleanSetting.Disabled : BooleanSetting.Enabled);
            
            // Only tab membership depends on this branch. Every assignment after the if/else runs
            // on each call, whichever branch was taken.
            if (cardA)
            {
                // The four pages are always removed and restored together, so the presence of
                // tabInputConfig alone tells which state the tabs are in. This makes repeated
                // ValueChanged events with the same type do nothing.
                if (tabControl.TabPages.Contains(tabInputConfig))
                {
                    // BeginInit/EndInit bracket the removals so the tab control handles them as
                    // one batch.
                    tabControl.BeginInit();
                    // Traced from the designer order of Overview, Block Information, Input Config,
                    // Output Config, Onboard Config, On/Off Controller and IO Blocks, these
                    // removals leave Overview, Block Information and Output Config.
                    tabControl.TabPages.Remove(tabInputConfig);
                    tabControl.TabPages.Remove(tabOnOffController);
                    tabControl.TabPages.Remove(tabBoardConfig);
                    tabControl.TabPages.Remove(tabBlocks);
                    tabControl.EndInit();
                }
            }
            else
            { 
                // Same guard as above. The pages are only re-added when they are missing, which
                // prevents duplicate tab pages.
                if (!tabControl.TabPages.Contains(tabInputConfig))
                {
                    tabControl.BeginInit();
                    // tabOutputConfig is never removed, so IndexOf finds it here. Inserting at its
                    // index puts Input Config back in front of Output Config.
                    int index = tabControl.TabPages.IndexOf(tabOutputConfig);
                    // Continuing that trace, IndexOf returns 2, so Input Config goes back to index
                    // 2 and Output Config moves to 3. The AddRange below then places On/Off
                    // Controller before Onboard Config, which is the reverse of their order in
                    // InitializeComponent.
                    tabControl.TabPages.Insert(index, tabInputConfig);
                    // The remaining pages are appended at the end in this order, after whatever
                    // pages are present.
                    tabControl.TabPages.AddRange(new AdvancedTabPage[] { tabOnOffController, tabBoardConfig, tabBlocks});
                    tabControl.EndInit();
                }
            }
            
            
            // Each hidden section also gets its DataPathValid cleared, so its container doesn't
            // bind to data that the external board doesn't provide. Visibility and validity must
            // stay paired when this is changed.
            sectionRelayOutputSettings1.Visible = !cardA;
            // For a non-external board these lines set everything back to true. Switching from the
            // external type to another type therefore re-binds the containers with no separate
            // restore step.
            relayOutputSettingsContainer1.DataPathValid = !cardA;

            sectionRelayOutputSettings2.Visible = !cardA;
            relayOutputSettingsContainer2.DataPathValid = !cardA;

            sectionBuzzerSettings.Visible = !cardA;
            buzzerSettingsContainer.DataPathValid = !cardA;

#pragma warning disable 618
            // Warning 618 is the obsolete-member warning, suppressed around the VisiblePreset
            // setters. The combos in the Output Source section are hidden per item because the
            // section itself stays visible for the common alarm output.
            enumRelayOutput1.VisiblePreset = visibilitySetting;
            // Each hidden combo also stops binding to RELAY_OUTPUT_1, RELAY_OUTPUT_2 or
            // BUZZER_OUTPUT. enumCommonAlarm is not touched, so it stays shown and bound for every
            // board type.
            enumRelayOutput1.DataPathValid = !cardA;
            enumRelayOutput2.VisiblePreset = visibilitySetting;
            enumRelayOutput2.DataPathValid = !cardA;
            // enumBuzzerOutput binds BUZZER_OUTPUT, the same path buzzerSettingsContainer uses as
            // its ValueDataPath, so the handler switches both off together.
            enumBuzzerOutput.VisiblePreset = visibilitySetting;
            enumBuzzerOutput.DataPathValid = !cardA;
#pragma warning restore 618

            // These panels are the RootPathProvider for the input, on/off and onboard containers.
            // Invalidating the panels covers the pages that are removed from the tab control for
            // the external board.
            panelInputConfig.DataPathValid = !cardA;
            // panelOutputConfig is absent from this list because its page is never removed. Inside
            // it, only the relay and buzzer parts are switched off above.
            panelOnOff.DataPathValid = !cardA;
            panelOnboardConfig.DataPathValid = !cardA;

        }
		#endregion Methods
	}
}
