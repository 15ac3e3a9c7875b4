/*
 * Builds a WinForms panel with two parameter sections that stack from the top: an information
 * section for one block and a section of eight output rows. Each section takes this control as its
 * root path provider, and each child control takes its section, so every child's data path
 * resolves under its section's path. The constructor creates the child controls and then changes
 * one label's layout. Text is filled in later: OnInitialize runs the base initialization first and
 * then replaces the designer's captions and output labels with localized text.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
#endregion

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
	/// <summary>
	/// An overview panel for a function block with eight analog outputs. The top section shows
	/// block information, and the section below it shows OUT_1 to OUT_8 as value and status.
	/// </summary>
	public class FBMAIOverview : ManagedControlContainerBase
	{
		// ...component designer variables
		private ParameterSection sectionParameters;
		/// <summary>
		/// Every output control binds "Value" and "Status" under the data path of its own OUT_n
		/// parameter. The root of that path is sectionParameters.
		/// </summary>
		private DSParameterFloatControl ffParameterFloatValueAndStatus8;
		private DSParameterFloatControl ffParameterFloatValueAndStatus7;
		private DSParameterFloatControl ffParameterFloatValueAndStatus6;
		private DSParameterFloatControl ffParameterFloatValueAndStatus5;
		private DSParameterFloatControl ffParameterFloatValueAndStatus4;
		private DSParameterFloatControl ffParameterFloatValueAndStatus3;
		private DSParameterFloatControl ffParameterFloatValueAndStatus2;
		/// <summary>
		/// This control is added to sectionParameters last, and WinForms docks the last-added Top
		/// control first. So this row sits at the top, and the rows read OUT_1 down to OUT_8.
		/// </summary>
		private DSParameterFloatControl ffParameterFloatValueAndStatus1;
		/// <summary>
		/// This section is added to the control after sectionParameters. Under the same docking
		/// rule it sits above the outputs, at y = 0, while sectionParameters starts at y = 160.
		/// </summary>
		private ParameterSection sectionInfo;
		/// <summary>
		/// Binds BLOCK_ERR_DESC_1 as a uint64 and shows the text on more than one line.
		/// KeepSizeWhenNotSubscribed is set, so the label keeps its size when it has no data.
		/// </summary>
		private UniversalLabel flagsBlockErrDesc1;
		/// <summary>
		/// Binds RB_BLOCK_ERR, with its text aligned to the top.
		/// </summary>
		private BlockErrorControl labelBlockError;
		/// <summary>
		/// An editable enum selector bound to CHANNEL.
		/// </summary>
		private EnumCombobox enumCombobox4;
		/// <summary>
		/// Bound to BLOCK_TAG, but the designer sets Visible to false, so it is not shown.
		/// </summary>
		private StringTextbox textboxBlockTag;
		/// <summary>
		/// Binds RB_MODE_BLK.NormalNotActual, and the designer gives it a height of only 5.
		/// </summary>
		private NormalNotActualControl normalNotActualControl;
		/// <summary>
		/// Shows ST_REV right-aligned, with DataType Auto.
		/// </summary>
		private UniversalLabel universalLabel1;
		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null unless designer
		/// components are added.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region --- .ctor and overloads ---
		/// <summary>
		/// Default .Ctor
		/// </summary>
		public FBMAIOverview()
		{
			// Every child field is null until this call returns, so no code here or in
			// OnInitialize may touch a child control before it.
			InitializeComponent();

			// Puts each set bit's description on its own line. This must come after
			// InitializeComponent, because the label does not exist before it is created there.
			flagsBlockErrDesc1.BitEnumerationSeparator = Environment.NewLine;
		} // FBMAIOverview
		#endregion

		#region --- IDisposable region ---
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The component container is released only on an explicit Dispose, not on the
			// finalizer path.
			if (disposing)
			{
				// This null check is needed, because without designer components the field is
				// still null here.
				if (components != null)
				{
					components.Dispose();
				}
			}

			// The base class is disposed last in all cases, so that its own resources are released
			// as well.
			base.Dispose(disposing);
		} // Dispose(bool disposing)
		#endregion

		#region --- Windows Form Designer generated code ---
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionParameters = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.ffParameterFloatValueAndStatus8 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus7 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus6 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus5 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus4 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus3 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus2 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.ffParameterFloatValueAndStatus1 = new Briririx.ZenraFen.Controls.Parameterization.DSParameterFloatControl();
			this.sectionInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.normalNotActualControl = new Briririx.ZenraFen.Controls.NormalNotActualControl();
			this.flagsBlockErrDesc1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
			this.universalLabel1 = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.enumCombobox4 = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.textboxBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
			((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).BeginInit();
			this.sectionParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).BeginInit();
			this.sectionInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumCombobox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionParameters
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionParameters, true);
			this.sectionParameters.AutoSize = true;
			this.sectionParameters.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus8);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus7);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus6);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus5);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus4);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus3);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus2);
			this.sectionParameters.Controls.Add(this.ffParameterFloatValueAndStatus1);
			this.sectionParameters.DataPathValid = true;
			this.sectionParameters.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionParameters.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionParameters.Location = new System.Drawing.Point(0, 160);
			this.sectionParameters.Name = "sectionParameters";
			this.sectionParameters.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
			this.sectionParameters.RootPathProvider = this;
			this.sectionParameters.Size = new System.Drawing.Size(784, 250);
			this.sectionParameters.TabIndex = 1;
			// 
			// ffParameterFloatValueAndStatus8
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus8, true);
			this.ffParameterFloatValueAndStatus8.AutoSize = true;
			this.ffParameterFloatValueAndStatus8.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_8");
			this.ffParameterFloatValueAndStatus8.DataPathValid = true;
			this.ffParameterFloatValueAndStatus8.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus8.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus8.LabelSettings.FixedText = "OUT_8";
			this.ffParameterFloatValueAndStatus8.Location = new System.Drawing.Point(16, 213);
			this.ffParameterFloatValueAndStatus8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus8.Name = "ffParameterFloatValueAndStatus8";
			this.ffParameterFloatValueAndStatus8.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus8.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus8.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus8.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus8.TabIndex = 7;
			this.ffParameterFloatValueAndStatus8.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus8.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus7
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus7, true);
			this.ffParameterFloatValueAndStatus7.AutoSize = true;
			this.ffParameterFloatValueAndStatus7.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_7");
			this.ffParameterFloatValueAndStatus7.DataPathValid = true;
			this.ffParameterFloatValueAndStatus7.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus7.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus7.LabelSettings.FixedText = "OUT_7";
			this.ffParameterFloatValueAndStatus7.Location = new System.Drawing.Point(16, 184);
			this.ffParameterFloatValueAndStatus7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus7.Name = "ffParameterFloatValueAndStatus7";
			this.ffParameterFloatValueAndStatus7.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus7.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus7.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus7.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus7.TabIndex = 6;
			this.ffParameterFloatValueAndStatus7.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus7.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus6
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus6, true);
			this.ffParameterFloatValueAndStatus6.AutoSize = true;
			this.ffParameterFloatValueAndStatus6.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_6");
			this.ffParameterFloatValueAndStatus6.DataPathValid = true;
			this.ffParameterFloatValueAndStatus6.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus6.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus6.LabelSettings.FixedText = "OUT_6";
			this.ffParameterFloatValueAndStatus6.Location = new System.Drawing.Point(16, 155);
			this.ffParameterFloatValueAndStatus6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus6.Name = "ffParameterFloatValueAndStatus6";
			this.ffParameterFloatValueAndStatus6.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus6.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus6.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus6.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus6.TabIndex = 5;
			this.ffParameterFloatValueAndStatus6.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus6.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus5
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus5, true);
			this.ffParameterFloatValueAndStatus5.AutoSize = true;
			this.ffParameterFloatValueAndStatus5.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_5");
			this.ffParameterFloatValueAndStatus5.DataPathValid = true;
			this.ffParameterFloatValueAndStatus5.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus5.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus5.LabelSettings.FixedText = "OUT_5";
			this.ffParameterFloatValueAndStatus5.Location = new System.Drawing.Point(16, 126);
			this.ffParameterFloatValueAndStatus5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus5.Name = "ffParameterFloatValueAndStatus5";
			this.ffParameterFloatValueAndStatus5.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus5.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus5.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus5.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus5.TabIndex = 4;
			this.ffParameterFloatValueAndStatus5.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus5.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus4
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus4, true);
			this.ffParameterFloatValueAndStatus4.AutoSize = true;
			this.ffParameterFloatValueAndStatus4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_4");
			this.ffParameterFloatValueAndStatus4.DataPathValid = true;
			this.ffParameterFloatValueAndStatus4.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus4.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus4.LabelSettings.FixedText = "OUT_4";
			this.ffParameterFloatValueAndStatus4.Location = new System.Drawing.Point(16, 97);
			this.ffParameterFloatValueAndStatus4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus4.Name = "ffParameterFloatValueAndStatus4";
			this.ffParameterFloatValueAndStatus4.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus4.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus4.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus4.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus4.TabIndex = 3;
			this.ffParameterFloatValueAndStatus4.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus4.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus3
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus3, true);
			this.ffParameterFloatValueAndStatus3.AutoSize = true;
			this.ffParameterFloatValueAndStatus3.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_3");
			this.ffParameterFloatValueAndStatus3.DataPathValid = true;
			this.ffParameterFloatValueAndStatus3.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus3.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus3.LabelSettings.FixedText = "OUT_3";
			this.ffParameterFloatValueAndStatus3.Location = new System.Drawing.Point(16, 68);
			this.ffParameterFloatValueAndStatus3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus3.Name = "ffParameterFloatValueAndStatus3";
			this.ffParameterFloatValueAndStatus3.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus3.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus3.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus3.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus3.TabIndex = 2;
			this.ffParameterFloatValueAndStatus3.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus3.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus2
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus2, true);
			this.ffParameterFloatValueAndStatus2.AutoSize = true;
			this.ffParameterFloatValueAndStatus2.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_2");
			this.ffParameterFloatValueAndStatus2.DataPathValid = true;
			this.ffParameterFloatValueAndStatus2.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus2.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus2.LabelSettings.FixedText = "OUT_2";
			this.ffParameterFloatValueAndStatus2.Location = new System.Drawing.Point(16, 39);
			this.ffParameterFloatValueAndStatus2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus2.Name = "ffParameterFloatValueAndStatus2";
			this.ffParameterFloatValueAndStatus2.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus2.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus2.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus2.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus2.TabIndex = 1;
			this.ffParameterFloatValueAndStatus2.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus2.ValueWidth = 120;
			// 
			// ffParameterFloatValueAndStatus1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.ffParameterFloatValueAndStatus1, true);
			this.ffParameterFloatValueAndStatus1.AutoSize = true;
			this.ffParameterFloatValueAndStatus1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("OUT_1");
			this.ffParameterFloatValueAndStatus1.DataPathValid = true;
			this.ffParameterFloatValueAndStatus1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ffParameterFloatValueAndStatus1.IconVisiblePreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
			this.ffParameterFloatValueAndStatus1.LabelSettings.FixedText = "OUT_1";
			this.ffParameterFloatValueAndStatus1.Location = new System.Drawing.Point(16, 10);
			this.ffParameterFloatValueAndStatus1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.ffParameterFloatValueAndStatus1.Name = "ffParameterFloatValueAndStatus1";
			this.ffParameterFloatValueAndStatus1.RootPathProvider = this.sectionParameters;
			this.ffParameterFloatValueAndStatus1.Size = new System.Drawing.Size(752, 21);
			this.ffParameterFloatValueAndStatus1.StatusDataPath = "Status";
			this.ffParameterFloatValueAndStatus1.StatusDataPathValid = true;
			this.ffParameterFloatValueAndStatus1.TabIndex = 0;
			this.ffParameterFloatValueAndStatus1.ValueDataPath = "Value";
			this.ffParameterFloatValueAndStatus1.ValueWidth = 120;
			// 
			// sectionInfo
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionInfo, true);
			this.sectionInfo.AutoSize = true;
			this.sectionInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionInfo.Controls.Add(this.normalNotActualControl);
			this.sectionInfo.Controls.Add(this.flagsBlockErrDesc1);
			this.sectionInfo.Controls.Add(this.labelBlockError);
			this.sectionInfo.Controls.Add(this.universalLabel1);
			this.sectionInfo.Controls.Add(this.enumCombobox4);
			this.sectionInfo.Controls.Add(this.textboxBlockTag);
			this.sectionInfo.DataPathValid = true;
			this.sectionInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionInfo.Location = new System.Drawing.Point(0, 0);
			this.sectionInfo.Name = "sectionInfo";
			this.sectionInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 8);
			this.sectionInfo.RootPathProvider = this;
			this.sectionInfo.Size = new System.Drawing.Size(784, 160);
			this.sectionInfo.TabIndex = 0;
			// 
			// normalNotActualControl
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.normalNotActualControl, true);
			this.normalNotActualControl.AutoSize = true;
			this.normalNotActualControl.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RB_MODE_BLK.NormalNotActual");
			this.normalNotActualControl.DataPathValid = true;
			this.normalNotActualControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.normalNotActualControl.Location = new System.Drawing.Point(16, 139);
			this.normalNotActualControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.normalNotActualControl.Name = "normalNotActualControl";
			this.normalNotActualControl.RootPathProvider = this.sectionInfo;
			this.normalNotActualControl.Size = new System.Drawing.Size(752, 5);
			this.normalNotActualControl.TabIndex = 5;
			// 
			// flagsBlockErrDesc1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBlockErrDesc1, true);
			this.flagsBlockErrDesc1.AutoSize = true;
			this.flagsBlockErrDesc1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR_DESC_1");
			this.flagsBlockErrDesc1.DataPathValid = true;
			this.flagsBlockErrDesc1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.uint64;
			this.flagsBlockErrDesc1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flagsBlockErrDesc1.KeepSizeWhenNotSubscribed = true;
			this.flagsBlockErrDesc1.LabelOptions.MultiLine = true;
			this.flagsBlockErrDesc1.LabelOptions.Size = new System.Drawing.Size(570, 13);
			this.flagsBlockErrDesc1.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.flagsBlockErrDesc1.Location = new System.Drawing.Point(16, 115);
			this.flagsBlockErrDesc1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.flagsBlockErrDesc1.Name = "flagsBlockErrDesc1";
			this.flagsBlockErrDesc1.RootPathProvider = this.sectionInfo;
			this.flagsBlockErrDesc1.Size = new System.Drawing.Size(752, 16);
			this.flagsBlockErrDesc1.TabIndex = 4;
			// 
			// labelBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
			this.labelBlockError.AutoSize = true;
			this.labelBlockError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RB_BLOCK_ERR");
			this.labelBlockError.DataPathValid = true;
			this.labelBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockError.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.labelBlockError.Location = new System.Drawing.Point(16, 91);
			this.labelBlockError.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelBlockError.Name = "labelBlockError";
			this.labelBlockError.RootPathProvider = this.sectionInfo;
			this.labelBlockError.Size = new System.Drawing.Size(752, 16);
			this.labelBlockError.TabIndex = 3;
			// 
			// universalLabel1
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabel1, true);
			this.universalLabel1.AutoSize = true;
			this.universalLabel1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
			this.universalLabel1.DataPathValid = true;
			this.universalLabel1.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Auto;
			this.universalLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.universalLabel1.LabelOptions.Size = new System.Drawing.Size(570, 13);
			this.universalLabel1.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.universalLabel1.Location = new System.Drawing.Point(16, 67);
			this.universalLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.universalLabel1.Name = "universalLabel1";
			this.universalLabel1.RootPathProvider = this.sectionInfo;
			this.universalLabel1.Size = new System.Drawing.Size(752, 16);
			this.universalLabel1.TabIndex = 2;
			// 
			// enumCombobox4
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumCombobox4, true);
			this.enumCombobox4.AutoSize = true;
			this.enumCombobox4.ComboboxOptions.Size = new System.Drawing.Size(570, 21);
			this.enumCombobox4.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CHANNEL");
			this.enumCombobox4.DataPathValid = true;
			this.enumCombobox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumCombobox4.Location = new System.Drawing.Point(16, 38);
			this.enumCombobox4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.enumCombobox4.Name = "enumCombobox4";
			this.enumCombobox4.RootPathProvider = this.sectionInfo;
			this.enumCombobox4.Size = new System.Drawing.Size(752, 21);
			this.enumCombobox4.TabIndex = 1;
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
			this.textboxBlockTag.RootPathProvider = this.sectionInfo;
			this.textboxBlockTag.Size = new System.Drawing.Size(752, 20);
			this.textboxBlockTag.TabIndex = 0;
			this.textboxBlockTag.TextboxOptions.Size = new System.Drawing.Size(570, 20);
			this.textboxBlockTag.Visible = false;
			// 
			// FBMAIOverview
			// 
			this.Controls.Add(this.sectionParameters);
			this.Controls.Add(this.sectionInfo);
			this.Name = "FBMAIOverview";
			this.Size = new System.Drawing.Size(784, 480);
			((System.ComponentModel.ISupportInitialize)(this.sectionParameters)).EndInit();
			this.sectionParameters.ResumeLayout(false);
			this.sectionParameters.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ffParameterFloatValueAndStatus1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionInfo)).EndInit();
			this.sectionInfo.ResumeLayout(false);
			this.sectionInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.normalNotActualControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.universalLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumCombobox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxBlockTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		} // InitializeComponent
		#endregion

		#region --- Events region ---

		#region --- OnInitialize ---
		/// <summary>
		/// Called on control initialization.
		/// </summary> 
		protected override void OnInitialize()
		{
			// The base initialization must run first, since the ResourceManager read on the next
			// line is used only after it.
			base.OnInitialize();

            // The resource manager is read once and used for all ten lookups: two section headers
            // and eight output labels.
            BrinoLin.Infrastructure.Localization.IResourceManager rm = this.ResourceManager;
			// The arguments are resource file, key, identifier, fallback text and translator note.
			// The fallback text is what shows when no translation is found.
			sectionParameters.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.ProcessParameters", "3d578d77-5360-4ba9-a76b-2e6991033aca", "Process Parameters", "Label FBMAI Section Process Parameters");
			sectionInfo.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Information", "eb52ad35-cea2-44fb-96f4-6184ae404a66", "Information", "Label FBMAI Section Information");
			// Replaces the designer's fixed "OUT_n" label with the localized "OUT_{0}" pattern
			// formatted with the channel number, e.g. 3 gives "OUT_3". Each of the eight calls has
			// its own identifier, so a translation can be changed for one output without the
			// others.
			ffParameterFloatValueAndStatus1.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "24ad0ecd-88c8-4476-b4c9-2141a8e82056", "OUT_{0}", "Label FBMAI Parameter OUT_1", 1);
			ffParameterFloatValueAndStatus2.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "aae8b2fb-b8b2-4a05-83d9-8596dddb368c", "OUT_{0}", "Label FBMAI Parameter OUT_2", 2);
			ffParameterFloatValueAndStatus3.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "f4e0e6f2-168c-4ec1-82cc-484c7026c6da", "OUT_{0}", "Label FBMAI Parameter OUT_3", 3);
			ffParameterFloatValueAndStatus4.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "f0ada584-f5cb-4c38-951d-2ea161d67c41", "OUT_{0}", "Label FBMAI Parameter OUT_4", 4);
			ffParameterFloatValueAndStatus5.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "af882eaa-a2d1-4d3e-b950-5965deb2fb04", "OUT_{0}", "Label FBMAI Parameter OUT_5", 5);
			ffParameterFloatValueAndStatus6.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "24881f5e-e9cd-4fa8-97b6-92ef2f97cf99", "OUT_{0}", "Label FBMAI Parameter OUT_6", 6);
			ffParameterFloatValueAndStatus7.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "80c0f45a-dd01-46c5-ac92-9a8c65eecd3f", "OUT_{0}", "Label FBMAI Parameter OUT_7", 7);
			ffParameterFloatValueAndStatus8.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_x", "2eb260c2-1156-457e-a6f3-36a8ef6e657e", "OUT_{0}", "Label FBMAI Parameter OUT_8", 8);
		} // OnInitialize
		#endregion

		#endregion
	} // FBMAIOverview
} // Briririx.ZenraFen.Controls.Parameterization.Online
