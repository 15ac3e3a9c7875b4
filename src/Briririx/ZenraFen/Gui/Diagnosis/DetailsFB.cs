/*
 * Displays a function block's diagnosis data in two header sections docked to the top: block
 * information at the top and block error below it. Each child control reads the parameter named by
 * its data path. That path is resolved against its section, and both sections use this control as
 * their root. All layout and binding are set up once, in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.ZenraFen.Controls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.ZenraFen.Gui.Diagnosis
{
	/// <summary>
	/// Shows block information and block error details of a function block.
	/// </summary>
	public class DetailsFB : ManagedControlContainerBase
	{
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionBlockError;
		/// <summary>
		/// In this section only the read-only channel combobox starts visible. The tag, revision
		/// and both mode labels start hidden.
		/// </summary>
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionBlockInfo;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelModeBlockActual;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelModeBlockTarget;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelBlockTag;
		/// <summary>
		/// Reads BLOCK_ERR and sits above the multi-line BLOCK_ERR_DESC_1 text in the error
		/// section.
		/// </summary>
		private Briririx.ZenraFen.Controls.BlockErrorControl labelBlockError;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel flagsBlockErrDesc;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelStRev;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox enumChannel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DetailsFB()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The components field is only ever set to null here, so this branch is skipped.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.parameterSectionBlockError = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.flagsBlockErrDesc = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelBlockError = new Briririx.ZenraFen.Controls.BlockErrorControl();
			this.parameterSectionBlockInfo = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.labelModeBlockActual = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelModeBlockTarget = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.enumChannel = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.labelBlockTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).BeginInit();
			this.parameterSectionBlockError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).BeginInit();
			this.parameterSectionBlockInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.enumChannel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// parameterSectionBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockError, true);
			this.parameterSectionBlockError.AutoSize = true;
			this.parameterSectionBlockError.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionBlockError.Controls.Add(this.flagsBlockErrDesc);
			this.parameterSectionBlockError.Controls.Add(this.labelBlockError);
			this.parameterSectionBlockError.DataPathValid = true;
			this.parameterSectionBlockError.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockError.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockError.HeaderCaption.Text = "Block Error";
			this.parameterSectionBlockError.Location = new System.Drawing.Point(0, 162);
			this.parameterSectionBlockError.Name = "parameterSectionBlockError";
			this.parameterSectionBlockError.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionBlockError.RootPathProvider = this;
			this.parameterSectionBlockError.Size = new System.Drawing.Size(648, 85);
			this.parameterSectionBlockError.TabIndex = 1;
			// 
			// flagsBlockErrDesc
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.flagsBlockErrDesc, true);
			this.flagsBlockErrDesc.AutoSize = true;
			this.flagsBlockErrDesc.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_ERR_DESC_1");
			this.flagsBlockErrDesc.DataPathValid = true;
			this.flagsBlockErrDesc.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
			this.flagsBlockErrDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.flagsBlockErrDesc.LabelOptions.MultiLine = true;
			this.flagsBlockErrDesc.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.flagsBlockErrDesc.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
			this.flagsBlockErrDesc.Location = new System.Drawing.Point(16, 45);
			this.flagsBlockErrDesc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.flagsBlockErrDesc.Name = "flagsBlockErrDesc";
			this.flagsBlockErrDesc.RootPathProvider = this.parameterSectionBlockError;
			this.flagsBlockErrDesc.Size = new System.Drawing.Size(616, 16);
			this.flagsBlockErrDesc.TabIndex = 19;
			// 
			// labelBlockError
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockError, true);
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
			this.labelBlockError.Size = new System.Drawing.Size(616, 16);
			this.labelBlockError.TabIndex = 18;
			// 
			// parameterSectionBlockInfo
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionBlockInfo, true);
			this.parameterSectionBlockInfo.AutoSize = true;
			this.parameterSectionBlockInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockActual);
			this.parameterSectionBlockInfo.Controls.Add(this.labelModeBlockTarget);
			this.parameterSectionBlockInfo.Controls.Add(this.labelStRev);
			this.parameterSectionBlockInfo.Controls.Add(this.enumChannel);
			this.parameterSectionBlockInfo.Controls.Add(this.labelBlockTag);
			this.parameterSectionBlockInfo.DataPathValid = true;
			this.parameterSectionBlockInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.parameterSectionBlockInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.parameterSectionBlockInfo.HeaderCaption.Text = "Block Information";
			this.parameterSectionBlockInfo.Location = new System.Drawing.Point(0, 0);
			this.parameterSectionBlockInfo.Name = "parameterSectionBlockInfo";
			this.parameterSectionBlockInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.parameterSectionBlockInfo.RootPathProvider = this;
			this.parameterSectionBlockInfo.Size = new System.Drawing.Size(648, 162);
			this.parameterSectionBlockInfo.TabIndex = 2;
			// 
			// labelModeBlockActual
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockActual, true);
			this.labelModeBlockActual.AutoSize = true;
			this.labelModeBlockActual.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.ACTUAL");
			this.labelModeBlockActual.DataPathValid = true;
			this.labelModeBlockActual.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
			this.labelModeBlockActual.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockActual.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelModeBlockActual.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelModeBlockActual.Location = new System.Drawing.Point(16, 122);
			this.labelModeBlockActual.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelModeBlockActual.Name = "labelModeBlockActual";
			this.labelModeBlockActual.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockActual.Size = new System.Drawing.Size(616, 16);
			this.labelModeBlockActual.TabIndex = 9;
			this.labelModeBlockActual.Visible = false;
			// 
			// labelModeBlockTarget
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelModeBlockTarget, true);
			this.labelModeBlockTarget.AutoSize = true;
			this.labelModeBlockTarget.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("MODE_BLK.TARGET");
			this.labelModeBlockTarget.DataPathValid = true;
			this.labelModeBlockTarget.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.String;
			this.labelModeBlockTarget.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelModeBlockTarget.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelModeBlockTarget.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelModeBlockTarget.Location = new System.Drawing.Point(16, 98);
			this.labelModeBlockTarget.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelModeBlockTarget.Name = "labelModeBlockTarget";
			this.labelModeBlockTarget.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelModeBlockTarget.Size = new System.Drawing.Size(616, 16);
			this.labelModeBlockTarget.TabIndex = 10;
			this.labelModeBlockTarget.Visible = false;
			// 
			// labelStRev
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelStRev, true);
			this.labelStRev.AutoSize = true;
			this.labelStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ST_REV");
			this.labelStRev.DataPathValid = true;
			this.labelStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.UInt32;
			this.labelStRev.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelStRev.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelStRev.Location = new System.Drawing.Point(16, 74);
			this.labelStRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelStRev.Name = "labelStRev";
			this.labelStRev.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelStRev.Size = new System.Drawing.Size(616, 16);
			this.labelStRev.TabIndex = 12;
			this.labelStRev.Visible = false;
			// 
			// enumChannel
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumChannel, true);
			this.enumChannel.AutoSize = true;
			this.enumChannel.ComboboxOptions.Size = new System.Drawing.Size(434, 21);
			this.enumChannel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CHANNEL");
			this.enumChannel.DataPathValid = true;
			this.enumChannel.Dock = System.Windows.Forms.DockStyle.Top;
			this.enumChannel.Location = new System.Drawing.Point(16, 45);
			this.enumChannel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.enumChannel.Name = "enumChannel";
			this.enumChannel.ReadOnlyPreset = PrireLin.Components.GUI.NativeControls.BooleanSetting.True;
			this.enumChannel.RootPathProvider = this.parameterSectionBlockInfo;
			this.enumChannel.Size = new System.Drawing.Size(616, 21);
			this.enumChannel.TabIndex = 13;
			// 
			// labelBlockTag
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelBlockTag, true);
			this.labelBlockTag.AutoSize = true;
			this.labelBlockTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("BLOCK_TAG");
			this.labelBlockTag.DataPathValid = true;
			this.labelBlockTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelBlockTag.LabelOptions.Size = new System.Drawing.Size(434, 13);
			this.labelBlockTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
			this.labelBlockTag.Location = new System.Drawing.Point(16, 21);
			this.labelBlockTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.labelBlockTag.Name = "labelBlockTag";
			this.labelBlockTag.RootPathProvider = this.parameterSectionBlockInfo;
			this.labelBlockTag.Size = new System.Drawing.Size(616, 16);
			this.labelBlockTag.TabIndex = 7;
			this.labelBlockTag.Visible = false;
			// 
			// DetailsFB
			// 
			this.Controls.Add(this.parameterSectionBlockError);
			this.Controls.Add(this.parameterSectionBlockInfo);
			this.Name = "DetailsFB";
			this.Size = new System.Drawing.Size(648, 304);
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockError)).EndInit();
			this.parameterSectionBlockError.ResumeLayout(false);
			this.parameterSectionBlockError.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.flagsBlockErrDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockError)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionBlockInfo)).EndInit();
			this.parameterSectionBlockInfo.ResumeLayout(false);
			this.parameterSectionBlockInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockActual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelModeBlockTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelStRev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enumChannel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelBlockTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
