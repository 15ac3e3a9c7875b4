/*
 * Shows a resource block's parameters in a five-tab container: Main, Block Information,
 * Configuration, Field Diagnostic and Fault State. InitializeComponent builds the control tree,
 * and each child binds through a DataPath that resolves against its RootPathProvider, which is
 * either a section or this control. OnInitialize then loads the localized captions and runs the
 * two fault-state caption handlers once. It also subscribes to user capability changes, so the
 * restart section appears only for the Service capability. Those caption handlers run again on
 * each later value change of their checkbox.
 */
using System;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Briririx.ZenraFen.Controls.Parameterization;

namespace Briririx.ZenraFen.Controls.Online
{
	/// <summary>
	/// Represents the ResourceBlock user control
	/// </summary>
	public class ResourceBlock : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceBlock" /> class.
		/// </summary>
		/// <remarks>This parameterless constructor is required by the designer.</remarks>
		public ResourceBlock()
		{
			// Builds the tab pages and their data-bound sections; captions are filled later in
			// OnInitialize, so the control shows no localized text until then.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Disposes resources used by this control
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the designer components released; the base class still
			// runs in both cases.
			if( disposing )
			{
				// The container may be null, so it is disposed only when one exists.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Initialize used controls
		/// <summary>
		/// Child controls bind through data paths relative to their RootPathProvider section, so
		/// moving a label to another section changes which parameter its relative path resolves
		/// against.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDeviceOverview;
		/// <summary>
		/// Labels in the device overview section, all hidden at design time; those with full paths
		/// read FFResourceBlockParameters, while DeviceType and ManufacturerId use short paths
		/// resolved against the section.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelDDRev;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSWRev;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSerialNumber;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelItkVer;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelDevRev;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelManufacId;
		/// <summary>
		/// Block status section holding the block tag, ST_REV, BLOCK_ERR and RS_STATE rows.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionBlockStatus;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelRSState;
		/// <summary>
		/// A BlockErrorControl rather than a plain label, bound to BLOCK_ERR with a fixed caption
		/// text.
		/// </summary>
		private Briririx.ZenraFen.Controls.BlockErrorControl labelBlockError;
		/// <summary>
		/// Section bound to FFResourceBlockParameters.ALARM_SUM, so its child's path CURRENT
		/// resolves inside that parameter.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionAlarmSum;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelAlarmSumCurrent;
		/// <summary>
		/// Status section whose rows read DgwResourceBlockParameters values plus WRITE_LOCK_DM.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterStatus;
		/// <summary>
		/// Bound to WRITE_LOCK_DM as a discrete variable.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel2;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelIPAddress;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelAdmMode;
		/// <summary>
		/// Holds the five tab pages in the order they are added: Main, Information, Configuration,
		/// Field Diagnostic, Fault State.
		/// </summary>
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabControl;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabMain;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabInformation;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabConfiguration;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabFaultState;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabFieldDiagnostic;
		/// <summary>
		/// Auto-sizes vertically; its sections dock to the top, so their stacking follows the order
		/// they were added.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelMain;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelFaultState;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionFaultState;
		/// <summary>
		/// Checkbox drawn as a button and bound to ClrFState; its fixed caption is set by its
		/// ValueChanged handler.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox buttonClrFState;
		/// <summary>
		/// Checkbox drawn as a button and bound to SetFState; its fixed caption is set by its
		/// ValueChanged handler.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox buttonSetFState;
		/// <summary>
		/// Hidden at design time; InformationManager_UserCapabilitiesChanged sets its visibility
		/// from the user capabilities.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parametersectionSpecialDeviceActions;
		/// <summary>
		/// Integer entry bound to DgwResourceBlockParameters.RESTART, reachable only while its
		/// section is visible.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxRestart;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel6;
		/// <summary>
		/// The three composite tab contents use this control as their root path provider and
		/// resolve their own paths from there.
		/// </summary>
		private Briririx.ZenraFen.Controls.Parameterization.BlockInformation blockInformation;
		private Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer fdConditionContainer;
		private Briririx.ZenraFen.Controls.Parameterization.ResourceBlockConfigurationContainer resourceBlockConfigurationContainer;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabel1;
		private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox textboxBlockTag;
		/// <summary>
		/// Released in Dispose only when non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			this.tabMain = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.panelMain = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
			this.parametersectionSpecialDeviceActions = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.textboxRestart = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.parameterStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelIPAddress = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabel2 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelAdmMode = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.sectionAlarmSum = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelAlarmSumCurrent = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.sectionDeviceOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelSWRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelSerialNumber = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelItkVer = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelDDRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelDevRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabel6 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelManufacId = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.sectionBlockStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelRSState = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
			this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.textboxBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			this.tabInformation = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.blockInformation = new Briririx.ZenraFen.Controls.Parameterization.BlockInformation();
			this.tabConfiguration = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.resourceBlockConfigurationContainer = new Briririx.ZenraFen.Controls.Parameterization.ResourceBlockConfigurationContainer();
			this.tabFieldDiagnostic = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.fdConditionContainer = new Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer();
			this.tabFaultState = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			this.sectionFaultState = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.buttonClrFState = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.buttonSetFState = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.labelFaultState = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parametersectionSpecialDeviceActions)).BeginInit();
			this.parametersectionSpecialDeviceActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textboxRestart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStatus)).BeginInit();
			this.parameterStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelIPAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelAdmMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionAlarmSum)).BeginInit();
			this.sectionAlarmSum.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelAlarmSumCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionDeviceOverview)).BeginInit();
			this.sectionDeviceOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelSWRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSerialNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelItkVer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDDRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDevRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelManufacId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionBlockStatus)).BeginInit();
			this.sectionBlockStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelRSState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).BeginInit();
			this.tabInformation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).BeginInit();
			this.tabConfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBlockConfigurationContainer)).BeginInit();
			this.tabFieldDiagnostic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).BeginInit();
			this.tabFaultState.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionFaultState)).BeginInit();
			this.sectionFaultState.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonClrFState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSetFState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFaultState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabMain);
			this.tabControl.Controls.Add(this.tabInformation);
			this.tabControl.Controls.Add(this.tabConfiguration);
			this.tabControl.Controls.Add(this.tabFieldDiagnostic);
			this.tabControl.Controls.Add(this.tabFaultState);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.ShowMenuButton = true;
			this.tabControl.Size = new System.Drawing.Size(792, 840);
			this.tabControl.TabIndex = 0;
			// 
			// tabMain
			// 
			this.tabMain.AutoScroll = true;
			this.tabMain.Controls.Add(this.panelMain);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 22);
			this.tabMain.Name = "tabMain";
			this.tabMain.Size = new System.Drawing.Size(792, 818);
			this.tabMain.TabIndex = 0;
			// 
			// panelMain
			// 
			this.panelMain.AutoSize = true;
			this.panelMain.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelMain.Controls.Add(this.parametersectionSpecialDeviceActions);
			this.panelMain.Controls.Add(this.parameterStatus);
			this.panelMain.Controls.Add(this.sectionAlarmSum);
			this.panelMain.Controls.Add(this.sectionDeviceOverview);
			this.panelMain.Controls.Add(this.sectionBlockStatus);
			this.panelMain.Location = new System.Drawing.Point(8, 8);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(600, 526);
			this.panelMain.TabIndex = 0;
			// 
			// parametersectionSpecialDeviceActions
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parametersectionSpecialDeviceActions, true);
			this.parametersectionSpecialDeviceActions.AutoSize = true;
			this.parametersectionSpecialDeviceActions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parametersectionSpecialDeviceActions.Controls.Add(this.textboxRestart);
			this.parametersectionSpecialDeviceActions.DataPathValid = true;
			this.parametersectionSpecialDeviceActions.Dock = System.Windows.Forms.DockStyle.Top;
			this.parametersectionSpecialDeviceActions.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parametersectionSpecialDeviceActions.Location = new System.Drawing.Point(0, 468);
			this.parametersectionSpecialDeviceActions.Name = "parametersectionSpecialDeviceActions";
			this.parametersectionSpecialDeviceActions.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parametersectionSpecialDeviceActions.RootPathProvider = this;
			this.parametersectionSpecialDeviceActions.Size = new System.Drawing.Size(600, 58);
			this.parametersectionSpecialDeviceActions.TabIndex = 0;
			this.parametersectionSpecialDeviceActions.Visible = false;
			// 
			// textboxRestart
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxRestart, true);
			this.textboxRestart.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters.RESTART");
			this.textboxRestart.DataPathValid = true;
			this.textboxRestart.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxRestart.Location = new System.Drawing.Point(16, 10);
			this.textboxRestart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.textboxRestart.Name = "textboxRestart";
			this.textboxRestart.RootPathProvider = this.parametersectionSpecialDeviceActions;
			this.textboxRestart.Size = new System.Drawing.Size(568, 24);
			this.textboxRestart.TabIndex = 0;
			this.textboxRestart.TextboxOptions.Size = new System.Drawing.Size(386, 20);
			// 
			// parameterStatus
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterStatus, true);
			this.parameterStatus.AutoSize = true;
			this.parameterStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterStatus.Controls.Add(this.labelIPAddress);
			this.parameterStatus.Controls.Add(this.universalLabel2);
			this.parameterStatus.Controls.Add(this.labelAdmMode);
			this.parameterStatus.DataPathValid = true;
			this.parameterStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterStatus.Location = new System.Drawing.Point(0, 370);
			this.parameterStatus.Name = "parameterStatus";
			this.parameterStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterStatus.RootPathProvider = this;
			this.parameterStatus.Size = new System.Drawing.Size(600, 98);
			this.parameterStatus.TabIndex = 4;
			// 
			// labelIPAddress
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelIPAddress, true);
			this.labelIPAddress.AutoSize = true;
			this.labelIPAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters.IP_ADDRESS");
			this.labelIPAddress.DataPathValid = true;
			this.labelIPAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelIPAddress.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelIPAddress.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelIPAddress.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.labelIPAddress.Location = new System.Drawing.Point(16, 58);
			this.labelIPAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelIPAddress.Name = "labelIPAddress";
			this.labelIPAddress.RootPathProvider = this.parameterStatus;
			this.labelIPAddress.Size = new System.Drawing.Size(568, 16);
			this.labelIPAddress.TabIndex = 2;
			this.labelIPAddress.Visible = false;
			// 
			// universalLabel2
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel2, true);
			this.universalLabel2.AutoSize = true;
			this.universalLabel2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("WRITE_LOCK_DM");
			this.universalLabel2.DataPathValid = true;
			this.universalLabel2.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DiscreteVariable;
			this.universalLabel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabel2.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.universalLabel2.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.universalLabel2.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.universalLabel2.Location = new System.Drawing.Point(16, 34);
			this.universalLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.universalLabel2.Name = "universalLabel2";
			this.universalLabel2.RootPathProvider = this.parameterStatus;
			this.universalLabel2.Size = new System.Drawing.Size(568, 16);
			this.universalLabel2.TabIndex = 1;
			this.universalLabel2.Visible = false;
			// 
			// labelAdmMode
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelAdmMode, true);
			this.labelAdmMode.AutoSize = true;
			this.labelAdmMode.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters.ADM_MODE");
			this.labelAdmMode.DataPathValid = true;
			this.labelAdmMode.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DiscreteVariable;
			this.labelAdmMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAdmMode.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelAdmMode.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelAdmMode.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.labelAdmMode.Location = new System.Drawing.Point(16, 10);
			this.labelAdmMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelAdmMode.Name = "labelAdmMode";
			this.labelAdmMode.RootPathProvider = this.parameterStatus;
			this.labelAdmMode.Size = new System.Drawing.Size(568, 16);
			this.labelAdmMode.TabIndex = 0;
			this.labelAdmMode.Visible = false;
			// 
			// sectionAlarmSum
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionAlarmSum, true);
			this.sectionAlarmSum.AutoSize = true;
			this.sectionAlarmSum.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionAlarmSum.Controls.Add(this.labelAlarmSumCurrent);
			this.sectionAlarmSum.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.ALARM_SUM");
			this.sectionAlarmSum.DataPathValid = true;
			this.sectionAlarmSum.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionAlarmSum.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionAlarmSum.Location = new System.Drawing.Point(0, 320);
			this.sectionAlarmSum.Name = "sectionAlarmSum";
			this.sectionAlarmSum.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.sectionAlarmSum.RootPathProvider = this;
			this.sectionAlarmSum.Size = new System.Drawing.Size(600, 50);
			this.sectionAlarmSum.TabIndex = 2;
			// 
			// labelAlarmSumCurrent
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelAlarmSumCurrent, true);
			this.labelAlarmSumCurrent.AutoSize = true;
			this.labelAlarmSumCurrent.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CURRENT");
			this.labelAlarmSumCurrent.DataPathValid = true;
			this.labelAlarmSumCurrent.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.FloatVariable;
			this.labelAlarmSumCurrent.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAlarmSumCurrent.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelAlarmSumCurrent.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelAlarmSumCurrent.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.labelAlarmSumCurrent.Location = new System.Drawing.Point(16, 10);
			this.labelAlarmSumCurrent.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelAlarmSumCurrent.Name = "labelAlarmSumCurrent";
			this.labelAlarmSumCurrent.RootPathProvider = this.sectionAlarmSum;
			this.labelAlarmSumCurrent.Size = new System.Drawing.Size(568, 16);
			this.labelAlarmSumCurrent.TabIndex = 0;
			this.labelAlarmSumCurrent.Visible = false;
			// 
			// sectionDeviceOverview
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDeviceOverview, true);
			this.sectionDeviceOverview.AutoSize = true;
			this.sectionDeviceOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionDeviceOverview.Controls.Add(this.labelSWRev);
			this.sectionDeviceOverview.Controls.Add(this.labelSerialNumber);
			this.sectionDeviceOverview.Controls.Add(this.labelItkVer);
			this.sectionDeviceOverview.Controls.Add(this.labelDDRev);
			this.sectionDeviceOverview.Controls.Add(this.labelDevRev);
			this.sectionDeviceOverview.Controls.Add(this.universalLabel6);
			this.sectionDeviceOverview.Controls.Add(this.labelManufacId);
			this.sectionDeviceOverview.DataPathValid = true;
			this.sectionDeviceOverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionDeviceOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionDeviceOverview.Location = new System.Drawing.Point(0, 126);
			this.sectionDeviceOverview.Name = "sectionDeviceOverview";
			this.sectionDeviceOverview.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.sectionDeviceOverview.RootPathProvider = this;
			this.sectionDeviceOverview.Size = new System.Drawing.Size(600, 194);
			this.sectionDeviceOverview.TabIndex = 1;
			// 
			// labelSWRev
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSWRev, true);
			this.labelSWRev.AutoSize = true;
			this.labelSWRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.SW_REV");
			this.labelSWRev.DataPathValid = true;
			this.labelSWRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSWRev.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelSWRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelSWRev.Location = new System.Drawing.Point(16, 154);
			this.labelSWRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelSWRev.Name = "labelSWRev";
			this.labelSWRev.RootPathProvider = this.sectionDeviceOverview;
			this.labelSWRev.Size = new System.Drawing.Size(568, 16);
			this.labelSWRev.TabIndex = 6;
			this.labelSWRev.Visible = false;
			// 
			// labelSerialNumber
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSerialNumber, true);
			this.labelSerialNumber.AutoSize = true;
			this.labelSerialNumber.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.SERIAL_NUMBER");
			this.labelSerialNumber.DataPathValid = true;
			this.labelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSerialNumber.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelSerialNumber.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelSerialNumber.Location = new System.Drawing.Point(16, 130);
			this.labelSerialNumber.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelSerialNumber.Name = "labelSerialNumber";
			this.labelSerialNumber.RootPathProvider = this.sectionDeviceOverview;
			this.labelSerialNumber.Size = new System.Drawing.Size(568, 16);
			this.labelSerialNumber.TabIndex = 5;
			this.labelSerialNumber.Visible = false;
			// 
			// labelItkVer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelItkVer, true);
			this.labelItkVer.AutoSize = true;
			this.labelItkVer.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.ITK_VER");
			this.labelItkVer.DataPathValid = true;
			this.labelItkVer.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.ObjectInformation;
			this.labelItkVer.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelItkVer.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelItkVer.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelItkVer.Location = new System.Drawing.Point(16, 106);
			this.labelItkVer.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelItkVer.Name = "labelItkVer";
			this.labelItkVer.RootPathProvider = this.sectionDeviceOverview;
			this.labelItkVer.Size = new System.Drawing.Size(568, 16);
			this.labelItkVer.TabIndex = 4;
			this.labelItkVer.Visible = false;
			// 
			// labelDDRev
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDDRev, true);
			this.labelDDRev.AutoSize = true;
			this.labelDDRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.DD_REV");
			this.labelDDRev.DataPathValid = true;
			this.labelDDRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.ObjectInformation;
			this.labelDDRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDDRev.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelDDRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelDDRev.Location = new System.Drawing.Point(16, 82);
			this.labelDDRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelDDRev.Name = "labelDDRev";
			this.labelDDRev.RootPathProvider = this.sectionDeviceOverview;
			this.labelDDRev.Size = new System.Drawing.Size(568, 16);
			this.labelDDRev.TabIndex = 3;
			this.labelDDRev.Visible = false;
			// 
			// labelDevRev
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelDevRev, true);
			this.labelDevRev.AutoSize = true;
			this.labelDevRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.DEV_REV");
			this.labelDevRev.DataPathValid = true;
			this.labelDevRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.ObjectInformation;
			this.labelDevRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDevRev.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelDevRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelDevRev.Location = new System.Drawing.Point(16, 58);
			this.labelDevRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelDevRev.Name = "labelDevRev";
			this.labelDevRev.RootPathProvider = this.sectionDeviceOverview;
			this.labelDevRev.Size = new System.Drawing.Size(568, 16);
			this.labelDevRev.TabIndex = 2;
			this.labelDevRev.Visible = false;
			// 
			// universalLabel6
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel6, true);
			this.universalLabel6.AutoSize = true;
			this.universalLabel6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceType");
			this.universalLabel6.DataPathValid = true;
			this.universalLabel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabel6.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.universalLabel6.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.universalLabel6.Location = new System.Drawing.Point(16, 34);
			this.universalLabel6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.universalLabel6.Name = "universalLabel6";
			this.universalLabel6.RootPathProvider = this.sectionDeviceOverview;
			this.universalLabel6.Size = new System.Drawing.Size(568, 16);
			this.universalLabel6.TabIndex = 1;
			this.universalLabel6.Visible = false;
			// 
			// labelManufacId
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelManufacId, true);
			this.labelManufacId.AutoSize = true;
			this.labelManufacId.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ManufacturerId");
			this.labelManufacId.DataPathValid = true;
			this.labelManufacId.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelManufacId.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelManufacId.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelManufacId.Location = new System.Drawing.Point(16, 10);
			this.labelManufacId.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelManufacId.Name = "labelManufacId";
			this.labelManufacId.RootPathProvider = this.sectionDeviceOverview;
			this.labelManufacId.Size = new System.Drawing.Size(568, 16);
			this.labelManufacId.TabIndex = 0;
			this.labelManufacId.Visible = false;
			// 
			// sectionBlockStatus
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionBlockStatus, true);
			this.sectionBlockStatus.AutoSize = true;
			this.sectionBlockStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionBlockStatus.Controls.Add(this.labelRSState);
			this.sectionBlockStatus.Controls.Add(this.labelBlockError);
			this.sectionBlockStatus.Controls.Add(this.universalLabel1);
			this.sectionBlockStatus.Controls.Add(this.textboxBlockTag);
			this.sectionBlockStatus.DataPathValid = true;
			this.sectionBlockStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionBlockStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionBlockStatus.Location = new System.Drawing.Point(0, 0);
			this.sectionBlockStatus.Name = "sectionBlockStatus";
			this.sectionBlockStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.sectionBlockStatus.RootPathProvider = this;
			this.sectionBlockStatus.Size = new System.Drawing.Size(600, 126);
			this.sectionBlockStatus.TabIndex = 0;
			// 
			// labelRSState
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelRSState, true);
			this.labelRSState.AutoSize = true;
			this.labelRSState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.RS_STATE");
			this.labelRSState.DataPathValid = true;
			this.labelRSState.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DiscreteVariable;
			this.labelRSState.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelRSState.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelRSState.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelRSState.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.labelRSState.Location = new System.Drawing.Point(16, 86);
			this.labelRSState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelRSState.Name = "labelRSState";
			this.labelRSState.RootPathProvider = this.sectionBlockStatus;
			this.labelRSState.Size = new System.Drawing.Size(568, 16);
			this.labelRSState.TabIndex = 3;
			this.labelRSState.Visible = false;
			// 
			// labelBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
			this.labelBlockError.AutoSize = true;
			this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR");
			this.labelBlockError.DataPathValid = true;
			this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockError.LabelSettings.FixedText = "BLOCK_ERR";
			this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Middle;
			this.labelBlockError.Location = new System.Drawing.Point(16, 62);
			this.labelBlockError.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelBlockError.Name = "labelBlockError";
			this.labelBlockError.RootPathProvider = this.sectionBlockStatus;
			this.labelBlockError.Size = new System.Drawing.Size(568, 16);
			this.labelBlockError.TabIndex = 2;
			// 
			// universalLabel1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
			this.universalLabel1.AutoSize = true;
			this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
			this.universalLabel1.DataPathValid = true;
			this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.ObjectInformation;
			this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.universalLabel1.Location = new System.Drawing.Point(16, 38);
			this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.universalLabel1.Name = "universalLabel1";
			this.universalLabel1.RootPathProvider = this.sectionBlockStatus;
			this.universalLabel1.Size = new System.Drawing.Size(568, 16);
			this.universalLabel1.TabIndex = 1;
			// 
			// textboxBlockTag
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxBlockTag, true);
			this.textboxBlockTag.AutoSize = true;
			this.textboxBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
			this.textboxBlockTag.DataPathValid = true;
			this.textboxBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxBlockTag.Location = new System.Drawing.Point(16, 10);
			this.textboxBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.textboxBlockTag.Name = "textboxBlockTag";
			this.textboxBlockTag.RootPathProvider = this.sectionDeviceOverview;
			this.textboxBlockTag.Size = new System.Drawing.Size(568, 20);
			this.textboxBlockTag.TabIndex = 0;
			this.textboxBlockTag.TextboxOptions.Size = new System.Drawing.Size(386, 20);
			this.textboxBlockTag.Visible = false;
			// 
			// tabInformation
			// 
			this.tabInformation.AutoScroll = true;
			this.tabInformation.Controls.Add(this.blockInformation);
			this.tabInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabInformation.Location = new System.Drawing.Point(0, 0);
			this.tabInformation.Name = "tabInformation";
			this.tabInformation.Size = new System.Drawing.Size(0, 0);
			this.tabInformation.TabIndex = 1;
			// 
			// blockInformation
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.blockInformation, true);
			this.blockInformation.AutoSize = true;
			this.blockInformation.DataPathValid = true;
			this.blockInformation.Location = new System.Drawing.Point(8, 8);
			this.blockInformation.Name = "blockInformation";
			this.blockInformation.RootPathProvider = this;
			this.blockInformation.Size = new System.Drawing.Size(600, 137);
			this.blockInformation.TabIndex = 0;
			// 
			// tabConfiguration
			// 
			this.tabConfiguration.AutoScroll = true;
			this.tabConfiguration.Controls.Add(this.resourceBlockConfigurationContainer);
			this.tabConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabConfiguration.Location = new System.Drawing.Point(0, 0);
			this.tabConfiguration.Name = "tabConfiguration";
			this.tabConfiguration.Size = new System.Drawing.Size(0, 0);
			this.tabConfiguration.TabIndex = 2;
			// 
			// resourceBlockConfigurationContainer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.resourceBlockConfigurationContainer, true);
			this.resourceBlockConfigurationContainer.AutoSize = true;
			this.resourceBlockConfigurationContainer.DataPathValid = true;
			this.resourceBlockConfigurationContainer.Location = new System.Drawing.Point(8, 8);
			this.resourceBlockConfigurationContainer.Name = "resourceBlockConfigurationContainer";
			this.resourceBlockConfigurationContainer.RootPathProvider = this;
			this.resourceBlockConfigurationContainer.Size = new System.Drawing.Size(600, 398);
			this.resourceBlockConfigurationContainer.TabIndex = 0;
			// 
			// tabFieldDiagnostic
			// 
			this.tabFieldDiagnostic.AutoScroll = true;
			this.tabFieldDiagnostic.Controls.Add(this.fdConditionContainer);
			this.tabFieldDiagnostic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFieldDiagnostic.Location = new System.Drawing.Point(0, 0);
			this.tabFieldDiagnostic.Name = "tabFieldDiagnostic";
			this.tabFieldDiagnostic.Size = new System.Drawing.Size(0, 0);
			this.tabFieldDiagnostic.TabIndex = 3;
			// 
			// fdConditionContainer
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fdConditionContainer, true);
			this.fdConditionContainer.AutoSize = true;
			this.fdConditionContainer.DataPathValid = true;
			this.fdConditionContainer.Location = new System.Drawing.Point(8, 8);
			this.fdConditionContainer.Name = "fdConditionContainer";
			this.fdConditionContainer.Readonly = false;
			this.fdConditionContainer.RootPathProvider = this;
			this.fdConditionContainer.Size = new System.Drawing.Size(704, 209);
			this.fdConditionContainer.TabIndex = 0;
			// 
			// tabFaultState
			// 
			this.tabFaultState.AutoScroll = true;
			this.tabFaultState.Controls.Add(this.sectionFaultState);
			this.tabFaultState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabFaultState.Location = new System.Drawing.Point(0, 0);
			this.tabFaultState.Name = "tabFaultState";
			this.tabFaultState.Size = new System.Drawing.Size(0, 0);
			this.tabFaultState.TabIndex = 4;
			// 
			// sectionFaultState
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionFaultState, true);
			this.sectionFaultState.AutoSize = true;
			this.sectionFaultState.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionFaultState.Controls.Add(this.buttonClrFState);
			this.sectionFaultState.Controls.Add(this.buttonSetFState);
			this.sectionFaultState.Controls.Add(this.labelFaultState);
			this.sectionFaultState.DataPathValid = true;
			this.sectionFaultState.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionFaultState.Location = new System.Drawing.Point(8, 8);
			this.sectionFaultState.Name = "sectionFaultState";
			this.sectionFaultState.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.sectionFaultState.RootPathProvider = this;
			this.sectionFaultState.Size = new System.Drawing.Size(600, 98);
			this.sectionFaultState.TabIndex = 0;
			// 
			// buttonClrFState
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonClrFState, true);
			this.buttonClrFState.AutoSize = true;
			this.buttonClrFState.CheckboxOptions.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonClrFState.CheckboxOptions.Size = new System.Drawing.Size(386, 6);
			this.buttonClrFState.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.UseFixedText;
			this.buttonClrFState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ClrFState");
			this.buttonClrFState.DataPathValid = true;
			this.buttonClrFState.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonClrFState.Location = new System.Drawing.Point(16, 58);
			this.buttonClrFState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.buttonClrFState.Name = "buttonClrFState";
			this.buttonClrFState.RootPathProvider = this.sectionFaultState;
			this.buttonClrFState.Size = new System.Drawing.Size(568, 16);
			this.buttonClrFState.TabIndex = 2;
			this.buttonClrFState.ValueChanged += new System.EventHandler(this.buttonClrFState_ValueChanged);
			// 
			// buttonSetFState
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.buttonSetFState, true);
			this.buttonSetFState.AutoSize = true;
			this.buttonSetFState.CheckboxOptions.Appearance = System.Windows.Forms.Appearance.Button;
			this.buttonSetFState.CheckboxOptions.Size = new System.Drawing.Size(386, 6);
			this.buttonSetFState.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.UseFixedText;
			this.buttonSetFState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SetFState");
			this.buttonSetFState.DataPathValid = true;
			this.buttonSetFState.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonSetFState.Location = new System.Drawing.Point(16, 34);
			this.buttonSetFState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.buttonSetFState.Name = "buttonSetFState";
			this.buttonSetFState.RootPathProvider = this.sectionFaultState;
			this.buttonSetFState.Size = new System.Drawing.Size(568, 16);
			this.buttonSetFState.TabIndex = 1;
			this.buttonSetFState.ValueChanged += new System.EventHandler(this.buttonSetFState_ValueChanged);
			// 
			// labelFaultState
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelFaultState, true);
			this.labelFaultState.AutoSize = true;
			this.labelFaultState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.FAULT_STATE");
			this.labelFaultState.DataPathValid = true;
			this.labelFaultState.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.DiscreteVariable;
			this.labelFaultState.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFaultState.LabelOptions.Size = new System.Drawing.Size(386, 13);
			this.labelFaultState.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelFaultState.Location = new System.Drawing.Point(16, 10);
			this.labelFaultState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelFaultState.Name = "labelFaultState";
			this.labelFaultState.RootPathProvider = this.sectionFaultState;
			this.labelFaultState.Size = new System.Drawing.Size(568, 16);
			this.labelFaultState.TabIndex = 0;
			this.labelFaultState.Visible = false;
			// 
			// ResourceBlock
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "ResourceBlock";
			this.Size = new System.Drawing.Size(792, 840);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parametersectionSpecialDeviceActions)).EndInit();
			this.parametersectionSpecialDeviceActions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textboxRestart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterStatus)).EndInit();
			this.parameterStatus.ResumeLayout(false);
			this.parameterStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelIPAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelAdmMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionAlarmSum)).EndInit();
			this.sectionAlarmSum.ResumeLayout(false);
			this.sectionAlarmSum.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelAlarmSumCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionDeviceOverview)).EndInit();
			this.sectionDeviceOverview.ResumeLayout(false);
			this.sectionDeviceOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelSWRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelItkVer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDDRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelDevRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelManufacId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionBlockStatus)).EndInit();
			this.sectionBlockStatus.ResumeLayout(false);
			this.sectionBlockStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelRSState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).EndInit();
			this.tabInformation.ResumeLayout(false);
			this.tabInformation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blockInformation)).EndInit();
			this.tabConfiguration.ResumeLayout(false);
			this.tabConfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBlockConfigurationContainer)).EndInit();
			this.tabFieldDiagnostic.ResumeLayout(false);
			this.tabFieldDiagnostic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).EndInit();
			this.tabFaultState.ResumeLayout(false);
			this.tabFaultState.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionFaultState)).EndInit();
			this.sectionFaultState.ResumeLayout(false);
			this.sectionFaultState.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonClrFState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSetFState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelFaultState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		/// <summary>
		/// Initializes static texts from the calling thread language
		/// </summary>
		protected override void OnInitialize()
		{
			// The base initialization runs first, before any caption lookup goes through
			// base.ResourceManager.
			base.OnInitialize();
			// Each caption comes from the shared string table by key, with the English text as the
			// fallback; the same key in different places keeps the same wording.
			this.sectionDeviceOverview.HeaderCaption.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Overview", "093265e3-36b3-4501-bf3b-9479bc027c29", "Device Overview", "Section header Device Overview");
			// Section headers use Section.* keys from the same string table as the tab captions
			// below.
			this.sectionBlockStatus.HeaderCaption.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.BlockStatus", "201da76d-eed1-4a6d-8fb5-07a89788cd28", "Block Status", "Section header Block Status");
			this.sectionAlarmSum.HeaderCaption.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.AlarmSummary", "f7fdc351-ba5e-469d-ad06-b314e54d292f", "Alarm Summary", "Section header Alarm Summary");
			this.sectionFaultState.HeaderCaption.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.FaultState", "ed262721-575c-4601-84a4-0cfd0fa195fb", "Fault State", "Section header Fault State");
			this.parameterStatus.HeaderCaption.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Status", "2b32b706-2087-4459-b526-9098b6b4cf4b", "Status", "Section header Status");
			// Tab captions use TabPage.* keys; the Fault State tab and the Fault State section
			// show the same English fallback but are looked up under different keys.
			this.tabConfiguration.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Configuration", "3efe4a58-6752-49f1-849b-9c55ced98f00", "Configuration", "ResourceBlock Tabpage header");
			this.tabFaultState.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.FaultState", "14a05421-d1ff-4410-9849-bdf3315bd45e", "Fault State", "ResourceBlock Tabpage header");
			this.tabFieldDiagnostic.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.FieldDiagnostic", "d908995e-bbaf-4537-8451-55288df9d174", "Field Diagnostic", "ResourceBlock Tabpage header");
			this.tabInformation.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.BlockInformation", "d4810081-75b7-4a22-93a7-c3a29612a412", "Block Information", "ResourceBlock Tabpage header");
			this.tabMain.Text = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.Main", "f7d9f7ab-9101-407a-99f3-b968be0d655e", "Main", "ResourceBlock Tabpage header");

			// Runs both caption handlers once at start-up so the buttons show their Enabled or
			// Disabled text before any value change arrives; the designer only sets the caption
			// style to fixed text, not the text itself.
			this.buttonSetFState_ValueChanged(this.buttonSetFState, EventArgs.Empty);
			// The two handlers touch separate buttons, so their order here does not matter.
			this.buttonClrFState_ValueChanged(this.buttonClrFState, EventArgs.Empty);

			// The handler stays attached for the life of the control, so later capability changes
			// keep toggling the special device actions section.
			base.InformationManager.UserCapabilitiesChanged += new UserCapabilitiesChangedEventHandler(this.InformationManager_UserCapabilitiesChanged);
			// Applies the current capabilities right after subscribing, passing them as both old
			// and new, so the restart section starts with the right visibility instead of waiting
			// for the first change event.
			this.InformationManager_UserCapabilitiesChanged(this, new UserCapabilitiesChangedEventArgs(base.InformationManager.UserCapabilities, base.InformationManager.UserCapabilities));
		}

		/// <summary>
		/// Also called directly from OnInitialize with this as sender; the sender is never read,
		/// only e.UserCapabilities. For example, a change to Service shows the restart section, and
		/// a later change to any other value hides it again.
		/// </summary>
		private void InformationManager_UserCapabilitiesChanged(object sender, UserCapabilitiesChangedEventArgs e)
		{
			// Only the exact Service capability shows the restart parameter; any other value,
			// including a combination with other flags, hides it again, so the section tracks
			// every change in both directions.
			if(e.UserCapabilities == PrireLin.DataTypes.EUserCapabilities.Service)
				this.parametersectionSpecialDeviceActions.Visible = true;
			else
				this.parametersectionSpecialDeviceActions.Visible = false;
		}

		/// <summary>
		/// Only updates the button caption and writes no parameter. Called from OnInitialize and on
		/// each ValueChanged: Value true gives the Button.Enabled text, false gives
		/// Button.Disabled, and null leaves the caption as it was.
		/// </summary>
		private void buttonSetFState_ValueChanged(object sender, System.EventArgs e)
		{
			// The handler can fire from value updates at any time, so captions are only set once a
			// resource manager exists; with none, the button keeps whatever text it had.
			if (this.ResourceManager != null)
			{
				// A null value leaves the caption unchanged rather than falling back to Disabled,
				// so an unread value keeps the last shown text.
				if(this.buttonSetFState.Value != null)
				{
					// The cast assumes a non-null value is a boolean; any other type throws here.
					if((bool)this.buttonSetFState.Value)
					{
						// Pressed state: caption comes from the Button.Enabled key, with "Enabled"
						// as the fallback.
						this.buttonSetFState.CheckboxOptions.FixedText = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Button.Enabled", "66cfecb9-4e5b-4c84-b0d0-9b59d7ccccd0", "Enabled", "Button text when SetFState is pressed");
					}
					else
					{
						// Released state: caption comes from the Button.Disabled key, with
						// "Disabled" as the fallback.
						this.buttonSetFState.CheckboxOptions.FixedText = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Button.Disabled", "13729968-31d4-49a8-a5b5-0888b1cc3a0c", "Disabled", "Button text when SetFState is unpressed");
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the set handler for the clear button: Value true gives Enabled, false gives
		/// Disabled, and null keeps the current caption.
		/// </summary>
		private void buttonClrFState_ValueChanged(object sender, System.EventArgs e)
		{
			// Same rules as the set handler: no caption change without a resource manager or while
			// the value is null, and a non-null value must be a boolean.
			if (this.ResourceManager != null)
			{
				if(this.buttonClrFState.Value != null)
				{
					if((bool)this.buttonClrFState.Value)
					{
						// Uses the same Button.Enabled key as the set button, so both buttons show
						// the same wording when pressed.
						this.buttonClrFState.CheckboxOptions.FixedText = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Button.Enabled", "a9666a8f-81ca-43d8-8c89-a659b4ff05f1", "Enabled", "Button text when ClrFState is pressed");
					}
					else
					{
						// Uses the same Button.Disabled key as the set button, so both buttons
						// show the same wording when released.
						this.buttonClrFState.CheckboxOptions.FixedText = base.ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "Button.Disabled", "e0e67771-20ee-463d-ab45-6a3afaac7a11", "Disabled", "Button text when ClrFState is unpressed");
					}
				}
			}
		}
	}
}
