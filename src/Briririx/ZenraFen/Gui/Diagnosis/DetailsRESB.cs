/*
 * Builds a two-tab diagnostic view from designer-set controls, with no runtime logic of its own.
 * The Overview tab stacks four parameter sections, and the Field Diagnostic tab holds one
 * condition container. Values come only through DataPath bindings resolved via each control's
 * RootPathProvider, with this control at the top of every chain.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Xceed.Grid;
using Xceed.SmartUI;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Briririx.ZenraFen.Controls;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
	/// <summary>
	/// Read-only detail view of the resource block. Each section binds its children by relative
	/// data paths, e.g. "DISABLED" under the section path "FFResourceBlockParameters.ALARM_SUM", so
	/// changing a section's DataPath or a child's RootPathProvider changes what every child shows.
	/// </summary>
	public class DetailsRESB : ManagedControlContainerBase
	{
		private AdvancedTabPage advancedTabPageOverview;
		private AdvancedPanel advancedPanelOverview;
		private BlockErrorControl labelBlockError;
		private AdvancedTabPage advancedTabPageFieldDiag;
		private FlagsCheckboxGroup flagsDisabledAlarms;
		private UniversalLabel labelUnreportedAlarm;
		private UniversalLabel labelUnacknowledgedAlarm;
		private UniversalLabel labelCurrentAlarm;
		private UniversalLabel labelRSState;
		private UniversalLabel labelBlockTag;
		private UniversalLabel labelModeBlockActual;
		private UniversalLabel labelModeBlockTarget;
		private ParameterSection parameterSectionBlockInfo;
		/// <summary>
		/// Unlike the alarm summary, the block error, block info and device info sections get no
		/// DataPath here, only DataPathValid.
		/// </summary>
		private ParameterSection parameterSectionBlockError;
		private ParameterSection parameterSectionAlarmSummary;
		/// <summary>
		/// The Field Diagnostic tab's only child, bound straight to this control and set Readonly.
		/// </summary>
		private Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer fdConditionContainer;
		private AdvancedTabControl advancedTabControl;
		private UniversalLabel labelStRev;
		private ParameterSection parameterSectionDeviceInfo;
		private UniversalLabel labelSWRev;
		private UniversalLabel labelSerialNumber;
		private EnumCombobox enumAdmMode;
		/// <summary>
		/// The only alarm-summary child given no RootPathProvider here. Its path names a root other
		/// than ALARM_SUM.
		/// </summary>
		private EnumPicturebox enumDiagnosticState;
	
		#region Control Designer
		
		/// <summary>
		/// Stays null unless components are added to it, which is why Dispose checks it.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public DetailsRESB()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		/// <summary>
		/// Disposes the designer component container only when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so base cleanup is never skipped.
			base.Dispose(disposing);
		}
		#endregion
		
		#region Component Designer generated code
		
		/// <summary>
		/// Sections are docked Top, so they stack in reverse of the order they are added: device
		/// info ends up first and the alarm summary last. Reordering the Controls.Add calls
		/// reorders the page.
		/// </summary>
		private void InitializeComponent()
		{
			advancedTabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
			advancedTabPageOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			advancedPanelOverview = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			parameterSectionAlarmSummary = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			flagsDisabledAlarms = new PrireLin.Frameworks.GUIBase.StandardControls.FlagsCheckboxGroup();
			labelUnreportedAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelUnacknowledgedAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelCurrentAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			enumDiagnosticState = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
			parameterSectionBlockError = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			labelRSState = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelBlockError = new BlockErrorControl();
			parameterSectionBlockInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			labelModeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelModeBlockTarget = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			parameterSectionDeviceInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			enumAdmMode = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			labelSWRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			labelSerialNumber = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			advancedTabPageFieldDiag = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
			fdConditionContainer = new Briririx.ZenraFen.Controls.Parameterization.FDConditionContainer();
			((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).BeginInit();
			this.advancedTabControl.SuspendLayout();
			this.advancedTabPageOverview.SuspendLayout();
			this.advancedPanelOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionAlarmSummary)).BeginInit();
			this.parameterSectionAlarmSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flagsDisabledAlarms)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelUnreportedAlarm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelUnacknowledgedAlarm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelCurrentAlarm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumDiagnosticState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).BeginInit();
			this.parameterSectionBlockError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelRSState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).BeginInit();
			this.parameterSectionBlockInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionDeviceInfo)).BeginInit();
			this.parameterSectionDeviceInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumAdmMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSWRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSerialNumber)).BeginInit();
			this.advancedTabPageFieldDiag.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// advancedTabControl
			//
			this.advancedTabControl.Controls.Add(this.advancedTabPageOverview);
			this.advancedTabControl.Controls.Add(this.advancedTabPageFieldDiag);
			this.advancedTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedTabControl.Location = new System.Drawing.Point(0, 0);
			this.advancedTabControl.Name = "advancedTabControl";
			this.advancedTabControl.ShowMenuButton = true;
			this.advancedTabControl.ShowTabCloseButtons = false;
			this.advancedTabControl.Size = new System.Drawing.Size(712, 576);
			this.advancedTabControl.TabIndex = 0;
			//
			// advancedTabPageOverview
			//
			this.advancedTabPageOverview.AutoScroll = true;
			this.advancedTabPageOverview.Controls.Add(this.advancedPanelOverview);
			this.advancedTabPageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedTabPageOverview.Location = new System.Drawing.Point(0, 22);
			this.advancedTabPageOverview.Name = "advancedTabPageOverview";
			this.advancedTabPageOverview.Size = new System.Drawing.Size(712, 554);
			this.advancedTabPageOverview.TabIndex = 0;
			this.advancedTabPageOverview.Text = "Overview";
			//
			// advancedPanelOverview
			//
			this.advancedPanelOverview.AutoSize = true;
			this.advancedPanelOverview.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(((PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalUp | PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalDown) 
				| PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalRight)));
			this.advancedPanelOverview.Controls.Add(this.parameterSectionAlarmSummary);
			this.advancedPanelOverview.Controls.Add(this.parameterSectionBlockError);
			this.advancedPanelOverview.Controls.Add(this.parameterSectionBlockInfo);
			this.advancedPanelOverview.Controls.Add(this.parameterSectionDeviceInfo);
			this.advancedPanelOverview.Location = new System.Drawing.Point(0, 0);
			this.advancedPanelOverview.Name = "advancedPanelOverview";
			this.advancedPanelOverview.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
			this.advancedPanelOverview.Size = new System.Drawing.Size(624, 505);
			this.advancedPanelOverview.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionAlarmSummary, true);
			//
			// parameterSectionAlarmSummary
			//
			this.parameterSectionAlarmSummary.AutoSize = true;
			this.parameterSectionAlarmSummary.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(((PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalUp | PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalDown) 
				| PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalRight)));
			this.parameterSectionAlarmSummary.Controls.Add(this.flagsDisabledAlarms);
			this.parameterSectionAlarmSummary.Controls.Add(this.labelUnreportedAlarm);
			this.parameterSectionAlarmSummary.Controls.Add(this.labelUnacknowledgedAlarm);
			this.parameterSectionAlarmSummary.Controls.Add(this.labelCurrentAlarm);
			this.parameterSectionAlarmSummary.Controls.Add(this.enumDiagnosticState);
			this.parameterSectionAlarmSummary.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.ALARM_SUM");
			this.parameterSectionAlarmSummary.DataPathValid = true;
			this.parameterSectionAlarmSummary.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionAlarmSummary.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionAlarmSummary.HeaderCaption.Text = "Alarm Summary";
			this.parameterSectionAlarmSummary.Location = new System.Drawing.Point(8, 340);
			this.parameterSectionAlarmSummary.Name = "parameterSectionAlarmSummary";
			this.parameterSectionAlarmSummary.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
			this.parameterSectionAlarmSummary.RootPathProvider = this;
			this.parameterSectionAlarmSummary.Size = new System.Drawing.Size(608, 157);
			this.parameterSectionAlarmSummary.TabIndex = 3;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsDisabledAlarms, true);
			//
			// flagsDisabledAlarms
			//
			this.flagsDisabledAlarms.AutoSize = true;
			this.flagsDisabledAlarms.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.flagsDisabledAlarms.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DISABLED");
			this.flagsDisabledAlarms.DataPathValid = true;
			this.flagsDisabledAlarms.Dock = System.Windows.Forms.DockStyle.Top;
			this.flagsDisabledAlarms.GroupOptions.Size = new System.Drawing.Size(394, 0);
			this.flagsDisabledAlarms.KeepSizeWhenNotSubscribed = true;
			this.flagsDisabledAlarms.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.flagsDisabledAlarms.Location = new System.Drawing.Point(16, 117);
			this.flagsDisabledAlarms.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.flagsDisabledAlarms.Name = "flagsDisabledAlarms";
			this.flagsDisabledAlarms.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
			this.flagsDisabledAlarms.RootPathProvider = this.parameterSectionAlarmSummary;
			this.flagsDisabledAlarms.Size = new System.Drawing.Size(576, 24);
			this.flagsDisabledAlarms.TabIndex = 4;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUnreportedAlarm, true);
			//
			// labelUnreportedAlarm
			//
			this.labelUnreportedAlarm.AutoSize = true;
			this.labelUnreportedAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("UNREPORTED");
			this.labelUnreportedAlarm.DataPathValid = true;
			this.labelUnreportedAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
			this.labelUnreportedAlarm.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelUnreportedAlarm.KeepSizeWhenNotSubscribed = true;
			this.labelUnreportedAlarm.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelUnreportedAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelUnreportedAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelUnreportedAlarm.Location = new System.Drawing.Point(16, 93);
			this.labelUnreportedAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelUnreportedAlarm.Name = "labelUnreportedAlarm";
			this.labelUnreportedAlarm.RootPathProvider = this.parameterSectionAlarmSummary;
			this.labelUnreportedAlarm.Size = new System.Drawing.Size(576, 16);
			this.labelUnreportedAlarm.TabIndex = 3;
			this.labelUnreportedAlarm.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelUnacknowledgedAlarm, true);
			//
			// labelUnacknowledgedAlarm
			//
			this.labelUnacknowledgedAlarm.AutoSize = true;
			this.labelUnacknowledgedAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("UNACKNOWLEDGED");
			this.labelUnacknowledgedAlarm.DataPathValid = true;
			this.labelUnacknowledgedAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
			this.labelUnacknowledgedAlarm.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelUnacknowledgedAlarm.KeepSizeWhenNotSubscribed = true;
			this.labelUnacknowledgedAlarm.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelUnacknowledgedAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelUnacknowledgedAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelUnacknowledgedAlarm.Location = new System.Drawing.Point(16, 69);
			this.labelUnacknowledgedAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelUnacknowledgedAlarm.Name = "labelUnacknowledgedAlarm";
			this.labelUnacknowledgedAlarm.RootPathProvider = this.parameterSectionAlarmSummary;
			this.labelUnacknowledgedAlarm.Size = new System.Drawing.Size(576, 16);
			this.labelUnacknowledgedAlarm.TabIndex = 2;
			this.labelUnacknowledgedAlarm.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelCurrentAlarm, true);
			//
			// labelCurrentAlarm
			//
			this.labelCurrentAlarm.AutoSize = true;
			this.labelCurrentAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CURRENT");
			this.labelCurrentAlarm.DataPathValid = true;
			this.labelCurrentAlarm.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
			this.labelCurrentAlarm.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelCurrentAlarm.KeepSizeWhenNotSubscribed = true;
			this.labelCurrentAlarm.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelCurrentAlarm.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelCurrentAlarm.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelCurrentAlarm.Location = new System.Drawing.Point(16, 45);
			this.labelCurrentAlarm.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelCurrentAlarm.Name = "labelCurrentAlarm";
			this.labelCurrentAlarm.RootPathProvider = this.parameterSectionAlarmSummary;
			this.labelCurrentAlarm.Size = new System.Drawing.Size(576, 16);
			this.labelCurrentAlarm.TabIndex = 1;
			this.labelCurrentAlarm.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumDiagnosticState, true);
			//
			// enumDiagnosticState
			//
			this.enumDiagnosticState.AutoSize = true;
			this.enumDiagnosticState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ResourceBlock.FDDiagnosticState");
			this.enumDiagnosticState.DataPathValid = true;
			this.enumDiagnosticState.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumDiagnosticState.Location = new System.Drawing.Point(16, 21);
			this.enumDiagnosticState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.enumDiagnosticState.Name = "enumDiagnosticState";
			this.enumDiagnosticState.PictureboxOptions.Size = new System.Drawing.Size(16, 0);
			this.enumDiagnosticState.Size = new System.Drawing.Size(576, 16);
			this.enumDiagnosticState.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockError, true);
			//
			// parameterSectionBlockError
			//
			this.parameterSectionBlockError.AutoSize = true;
			this.parameterSectionBlockError.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(((PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalUp | PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalDown) 
				| PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalRight)));
			this.parameterSectionBlockError.Controls.Add(this.labelRSState);
			this.parameterSectionBlockError.Controls.Add(this.labelBlockError);
			this.parameterSectionBlockError.DataPathValid = true;
			this.parameterSectionBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockError.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockError.HeaderCaption.Text = "Block Error";
			this.parameterSectionBlockError.Location = new System.Drawing.Point(8, 255);
			this.parameterSectionBlockError.Name = "parameterSectionBlockError";
			this.parameterSectionBlockError.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionBlockError.RootPathProvider = this;
			this.parameterSectionBlockError.Size = new System.Drawing.Size(608, 85);
			this.parameterSectionBlockError.TabIndex = 2;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelRSState, true);
			//
			// labelRSState
			//
			this.labelRSState.AutoSize = true;
			this.labelRSState.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.RS_STATE");
			this.labelRSState.DataPathValid = true;
			this.labelRSState.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enum;
			this.labelRSState.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelRSState.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelRSState.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelRSState.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelRSState.Location = new System.Drawing.Point(16, 45);
			this.labelRSState.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelRSState.Name = "labelRSState";
			this.labelRSState.RootPathProvider = this.parameterSectionBlockError;
			this.labelRSState.Size = new System.Drawing.Size(576, 16);
			this.labelRSState.TabIndex = 1;
			this.labelRSState.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
			//
			// labelBlockError
			//
			this.labelBlockError.AutoSize = true;
			this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR");
			this.labelBlockError.DataPathValid = true;
			this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockError.LabelSettings.FixedText = "BLOCK_ERR";
			this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelBlockError.Location = new System.Drawing.Point(16, 21);
			this.labelBlockError.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelBlockError.Name = "labelBlockError";
			this.labelBlockError.RootPathProvider = this.parameterSectionBlockError;
			this.labelBlockError.Size = new System.Drawing.Size(576, 16);
			this.labelBlockError.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockInfo, true);
			//
			// parameterSectionBlockInfo
			//
			this.parameterSectionBlockInfo.AutoSize = true;
			this.parameterSectionBlockInfo.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(((PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalUp | PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalDown) 
				| PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalRight)));
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockActual);
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockTarget);
			this.parameterSectionBlockInfo.Controls.Add(this.labelStRev);
			this.parameterSectionBlockInfo.Controls.Add(this.labelBlockTag);
			this.parameterSectionBlockInfo.DataPathValid = true;
			this.parameterSectionBlockInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockInfo.HeaderCaption.Text = "Block Information";
			this.parameterSectionBlockInfo.Location = new System.Drawing.Point(8, 122);
			this.parameterSectionBlockInfo.Name = "parameterSectionBlockInfo";
			this.parameterSectionBlockInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionBlockInfo.RootPathProvider = this;
			this.parameterSectionBlockInfo.Size = new System.Drawing.Size(608, 133);
			this.parameterSectionBlockInfo.TabIndex = 1;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockActual, true);
			//
			// labelModeBlockActual
			//
			this.labelModeBlockActual.AutoSize = true;
			this.labelModeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
			this.labelModeBlockActual.DataPathValid = true;
			this.labelModeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
			this.labelModeBlockActual.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockActual.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelModeBlockActual.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelModeBlockActual.Location = new System.Drawing.Point(16, 93);
			this.labelModeBlockActual.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelModeBlockActual.Name = "labelModeBlockActual";
			this.labelModeBlockActual.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockActual.Size = new System.Drawing.Size(576, 16);
			this.labelModeBlockActual.TabIndex = 3;
			this.labelModeBlockActual.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockTarget, true);
			//
			// labelModeBlockTarget
			//
			this.labelModeBlockTarget.AutoSize = true;
			this.labelModeBlockTarget.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
			this.labelModeBlockTarget.DataPathValid = true;
			this.labelModeBlockTarget.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Integer;
			this.labelModeBlockTarget.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockTarget.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelModeBlockTarget.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelModeBlockTarget.Location = new System.Drawing.Point(16, 69);
			this.labelModeBlockTarget.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelModeBlockTarget.Name = "labelModeBlockTarget";
			this.labelModeBlockTarget.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockTarget.Size = new System.Drawing.Size(576, 16);
			this.labelModeBlockTarget.TabIndex = 2;
			this.labelModeBlockTarget.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
			//
			// labelStRev
			//
			this.labelStRev.AutoSize = true;
			this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
			this.labelStRev.DataPathValid = true;
			this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Float;
			this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelStRev.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelStRev.Location = new System.Drawing.Point(16, 45);
			this.labelStRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelStRev.Name = "labelStRev";
			this.labelStRev.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelStRev.Size = new System.Drawing.Size(576, 16);
			this.labelStRev.TabIndex = 1;
			this.labelStRev.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockTag, true);
			//
			// labelBlockTag
			//
			this.labelBlockTag.AutoSize = true;
			this.labelBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
			this.labelBlockTag.DataPathValid = true;
			this.labelBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockTag.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelBlockTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelBlockTag.Location = new System.Drawing.Point(16, 21);
			this.labelBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelBlockTag.Name = "labelBlockTag";
			this.labelBlockTag.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelBlockTag.Size = new System.Drawing.Size(576, 16);
			this.labelBlockTag.TabIndex = 0;
			this.labelBlockTag.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionDeviceInfo, true);
			//
			// parameterSectionDeviceInfo
			//
			this.parameterSectionDeviceInfo.AutoSize = true;
			this.parameterSectionDeviceInfo.AutoSizeDirection = ((PrireLin.Components.GUI.NativeControls.AutoSizeDirection)(((PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalUp | PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalDown) 
				| PrireLin.Components.GUI.NativeControls.AutoSizeDirection.HorizontalRight)));
			this.parameterSectionDeviceInfo.Controls.Add(this.enumAdmMode);
			this.parameterSectionDeviceInfo.Controls.Add(this.labelSWRev);
			this.parameterSectionDeviceInfo.Controls.Add(this.labelSerialNumber);
			this.parameterSectionDeviceInfo.DataPathValid = true;
			this.parameterSectionDeviceInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionDeviceInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionDeviceInfo.HeaderCaption.Text = "Device Information";
			this.parameterSectionDeviceInfo.Location = new System.Drawing.Point(8, 8);
			this.parameterSectionDeviceInfo.Name = "parameterSectionDeviceInfo";
			this.parameterSectionDeviceInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionDeviceInfo.RootPathProvider = this;
			this.parameterSectionDeviceInfo.Size = new System.Drawing.Size(608, 114);
			this.parameterSectionDeviceInfo.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumAdmMode, true);
			//
			// enumAdmMode
			//
			this.enumAdmMode.AutoSize = true;
			this.enumAdmMode.ComboboxOptions.Size = new System.Drawing.Size(394, 21);
			this.enumAdmMode.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DgwResourceBlockParameters.ADM_MODE");
			this.enumAdmMode.DataPathValid = true;
			this.enumAdmMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumAdmMode.Location = new System.Drawing.Point(16, 69);
			this.enumAdmMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.enumAdmMode.Name = "enumAdmMode";
			this.enumAdmMode.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
			this.enumAdmMode.RootPathProvider = this.parameterSectionDeviceInfo;
			this.enumAdmMode.Size = new System.Drawing.Size(576, 21);
			this.enumAdmMode.TabIndex = 2;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSWRev, true);
			//
			// labelSWRev
			//
			this.labelSWRev.AutoSize = true;
			this.labelSWRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.SW_REV");
			this.labelSWRev.DataPathValid = true;
			this.labelSWRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSWRev.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelSWRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelSWRev.Location = new System.Drawing.Point(16, 45);
			this.labelSWRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelSWRev.Name = "labelSWRev";
			this.labelSWRev.RootPathProvider = this.parameterSectionDeviceInfo;
			this.labelSWRev.Size = new System.Drawing.Size(576, 16);
			this.labelSWRev.TabIndex = 1;
			this.labelSWRev.Visible = false;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelSerialNumber, true);
			//
			// labelSerialNumber
			//
			this.labelSerialNumber.AutoSize = true;
			this.labelSerialNumber.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FFResourceBlockParameters.SERIAL_NUMBER");
			this.labelSerialNumber.DataPathValid = true;
			this.labelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSerialNumber.LabelOptions.Size = new System.Drawing.Size(394, 13);
			this.labelSerialNumber.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Left;
			this.labelSerialNumber.Location = new System.Drawing.Point(16, 21);
			this.labelSerialNumber.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelSerialNumber.Name = "labelSerialNumber";
			this.labelSerialNumber.RootPathProvider = this.parameterSectionDeviceInfo;
			this.labelSerialNumber.Size = new System.Drawing.Size(576, 16);
			this.labelSerialNumber.TabIndex = 0;
			this.labelSerialNumber.Visible = false;
			//
			// advancedTabPageFieldDiag
			//
			this.advancedTabPageFieldDiag.AutoScroll = true;
			this.advancedTabPageFieldDiag.Controls.Add(this.fdConditionContainer);
			this.advancedTabPageFieldDiag.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedTabPageFieldDiag.Location = new System.Drawing.Point(0, 22);
			this.advancedTabPageFieldDiag.Name = "advancedTabPageFieldDiag";
			this.advancedTabPageFieldDiag.Size = new System.Drawing.Size(712, 554);
			this.advancedTabPageFieldDiag.TabIndex = 1;
			this.advancedTabPageFieldDiag.Text = "Field Diagnostic";
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.fdConditionContainer, true);
			//
			// fdConditionContainer
			//
			this.fdConditionContainer.AutoSize = true;
			this.fdConditionContainer.DataPathValid = true;
			this.fdConditionContainer.Location = new System.Drawing.Point(8, 8);
			this.fdConditionContainer.Name = "fdConditionContainer";
			this.fdConditionContainer.Readonly = true;
			this.fdConditionContainer.RootPathProvider = this;
			this.fdConditionContainer.Size = new System.Drawing.Size(684, 211);
			this.fdConditionContainer.TabIndex = 0;
			//
			// DetailsRESB
			//
			this.Controls.Add(this.advancedTabControl);
			this.Name = "DetailsRESB";
			this.Size = new System.Drawing.Size(712, 576);
			((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).EndInit();
			this.advancedTabControl.ResumeLayout(false);
			this.advancedTabPageOverview.ResumeLayout(false);
			this.advancedTabPageOverview.PerformLayout();
			this.advancedPanelOverview.ResumeLayout(false);
			this.advancedPanelOverview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionAlarmSummary)).EndInit();
			this.parameterSectionAlarmSummary.ResumeLayout(false);
			this.parameterSectionAlarmSummary.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.flagsDisabledAlarms)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelUnreportedAlarm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelUnacknowledgedAlarm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelCurrentAlarm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumDiagnosticState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).EndInit();
			this.parameterSectionBlockError.ResumeLayout(false);
			this.parameterSectionBlockError.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelRSState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).EndInit();
			this.parameterSectionBlockInfo.ResumeLayout(false);
			this.parameterSectionBlockInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionDeviceInfo)).EndInit();
			this.parameterSectionDeviceInfo.ResumeLayout(false);
			this.parameterSectionDeviceInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.enumAdmMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSWRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelSerialNumber)).EndInit();
			this.advancedTabPageFieldDiag.ResumeLayout(false);
			this.advancedTabPageFieldDiag.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fdConditionContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
