using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls;
using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using Briririx.Fdh1.Shared;

namespace Briririx.Fdh1.Gui.Online
{
	partial class FieldbusStatistics
	{
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
		#region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.parameterSectionFrameStatistics = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.panelResetFrameStatistics = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.commandbuttonResetStatistics = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.panelErrorRate = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.universalLabelErrorRating = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.enumPictureboxErrorRateQuality = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
			this.universalLabelFramingErrors = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelCrcErrors = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelReceivedFrames = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.parameterSectionFFMeasurement = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.universalLabelFFMinInterPduDelay = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelFFMaxResponseDelay = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.universalLabelFFSlotTime = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			((ISupportInitialize)(this.parameterSectionFrameStatistics)).BeginInit();
			this.parameterSectionFrameStatistics.SuspendLayout();
			this.panelResetFrameStatistics.SuspendLayout();
			((ISupportInitialize)(this.commandbuttonResetStatistics)).BeginInit();
			this.panelErrorRate.SuspendLayout();
			((ISupportInitialize)(this.universalLabelErrorRating)).BeginInit();
			((ISupportInitialize)(this.enumPictureboxErrorRateQuality)).BeginInit();
			((ISupportInitialize)(this.universalLabelFramingErrors)).BeginInit();
			((ISupportInitialize)(this.universalLabelCrcErrors)).BeginInit();
			((ISupportInitialize)(this.universalLabelReceivedFrames)).BeginInit();
			((ISupportInitialize)(this.parameterSectionFFMeasurement)).BeginInit();
			this.parameterSectionFFMeasurement.SuspendLayout();
			((ISupportInitialize)(this.universalLabelFFMinInterPduDelay)).BeginInit();
			((ISupportInitialize)(this.universalLabelFFMaxResponseDelay)).BeginInit();
			((ISupportInitialize)(this.universalLabelFFSlotTime)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// parameterSectionFrameStatistics
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionFrameStatistics, true);
			this.parameterSectionFrameStatistics.AutoSize = true;
			this.parameterSectionFrameStatistics.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.parameterSectionFrameStatistics.Controls.Add(this.panelResetFrameStatistics);
			this.parameterSectionFrameStatistics.Controls.Add(this.panelErrorRate);
			this.parameterSectionFrameStatistics.Controls.Add(this.universalLabelFramingErrors);
			this.parameterSectionFrameStatistics.Controls.Add(this.universalLabelCrcErrors);
			this.parameterSectionFrameStatistics.Controls.Add(this.universalLabelReceivedFrames);
			this.parameterSectionFrameStatistics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Statistics");
			this.parameterSectionFrameStatistics.DataPathValid = true;
			this.parameterSectionFrameStatistics.Dock = DockStyle.Top;
			this.parameterSectionFrameStatistics.HeaderCaption.FontStyle = FontStyle.Bold;
			this.parameterSectionFrameStatistics.Location = new System.Drawing.Point( 0, 0 );
			this.parameterSectionFrameStatistics.Name = "parameterSectionFrameStatistics";
			this.parameterSectionFrameStatistics.PaddingInner = new Padding( 16, 8, 16, 24 );
			this.parameterSectionFrameStatistics.RootPathProvider = this;
			this.parameterSectionFrameStatistics.Size = new System.Drawing.Size( 600, 153 );
			this.parameterSectionFrameStatistics.TabIndex = 0;
			// 
			// panelResetFrameStatistics
			// 
			this.panelResetFrameStatistics.AutoSize = true;
			this.panelResetFrameStatistics.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.panelResetFrameStatistics.Controls.Add(this.commandbuttonResetStatistics);
			this.panelResetFrameStatistics.Dock = DockStyle.Top;
			this.panelResetFrameStatistics.Location = new System.Drawing.Point(16, 106);
			this.panelResetFrameStatistics.Name = "panelResetFrameStatistics";
			this.panelResetFrameStatistics.Size = new System.Drawing.Size(568, 23);
			this.panelResetFrameStatistics.TabIndex = 4;
			// 
			// commandbuttonResetStatistics
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandbuttonResetStatistics, true);
			this.commandbuttonResetStatistics.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.commandbuttonResetStatistics.AutoSize = true;
			this.commandbuttonResetStatistics.ButtonOptions.Size = new System.Drawing.Size(136, 23);
			this.commandbuttonResetStatistics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.Reset.ClearDataValues");
			this.commandbuttonResetStatistics.DataPathValid = true;
			this.commandbuttonResetStatistics.LabelSettings.Visible = false;
			this.commandbuttonResetStatistics.Location = new System.Drawing.Point(432, 0);
			this.commandbuttonResetStatistics.Name = "commandbuttonResetStatistics";
			this.commandbuttonResetStatistics.ParameterStateVisibility = ControlVisibility.Enabled;
			this.commandbuttonResetStatistics.Size = new System.Drawing.Size(136, 23);
			this.commandbuttonResetStatistics.TabIndex = 0;
			this.commandbuttonResetStatistics.VirtualDeviceParameter = true;
			// 
			// panelErrorRate
			// 
			this.panelErrorRate.AutoSize = true;
			this.panelErrorRate.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.panelErrorRate.Controls.Add(this.universalLabelErrorRating);
			this.panelErrorRate.Controls.Add(this.enumPictureboxErrorRateQuality);
			this.panelErrorRate.Dock = DockStyle.Top;
			this.panelErrorRate.Location = new System.Drawing.Point(16, 82);
			this.panelErrorRate.Margin = new Padding(0, 0, 136, 8);
			this.panelErrorRate.Name = "panelErrorRate";
			this.panelErrorRate.Size = new System.Drawing.Size(432, 16);
			this.panelErrorRate.TabIndex = 5;
			// 
			// universalLabelErrorRating
			// 
			this.universalLabelErrorRating.AddUnitToValue = true;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelErrorRating, true);
			this.universalLabelErrorRating.AutoSize = true;
			this.universalLabelErrorRating.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_ERROR_RATE");
			this.universalLabelErrorRating.DataPathValid = true;
			this.universalLabelErrorRating.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Variable;
			this.universalLabelErrorRating.Dock = DockStyle.Top;
			this.universalLabelErrorRating.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelErrorRating.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
			this.universalLabelErrorRating.LabelSettings.Width = 250;
			this.universalLabelErrorRating.Location = new System.Drawing.Point(0, 0);
			this.universalLabelErrorRating.Margin = new Padding(0, 0, 24, 0);
			this.universalLabelErrorRating.Name = "universalLabelErrorRating";
			this.universalLabelErrorRating.RootPathProvider = parameterSectionFrameStatistics;
			this.universalLabelErrorRating.Size = new System.Drawing.Size(408, 16);
			this.universalLabelErrorRating.TabIndex = 4;
			// 
			// enumPictureboxErrorRateQuality
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxErrorRateQuality, true);
			this.enumPictureboxErrorRateQuality.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.enumPictureboxErrorRateQuality.AutoSize = true;
			this.enumPictureboxErrorRateQuality.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_ERROR_RATE_QUALITY");
			this.enumPictureboxErrorRateQuality.DataPathValid = true;
			this.enumPictureboxErrorRateQuality.LabelSettings.Visible = false;
			this.enumPictureboxErrorRateQuality.Location = new System.Drawing.Point(416, 0);
			this.enumPictureboxErrorRateQuality.Name = "enumPictureboxErrorRateQuality";
			this.enumPictureboxErrorRateQuality.ParameterStateVisibility = ControlVisibility.Enabled;
			this.enumPictureboxErrorRateQuality.PictureboxOptions.Size = new System.Drawing.Size(16, 0);
			this.enumPictureboxErrorRateQuality.RootPathProvider = parameterSectionFrameStatistics;
			this.enumPictureboxErrorRateQuality.Size = new System.Drawing.Size(16, 0);
			this.enumPictureboxErrorRateQuality.TabIndex = 5;
			// 
			// universalLabelFramingErrors
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelFramingErrors, true);
			this.universalLabelFramingErrors.AutoSize = true;
			this.universalLabelFramingErrors.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_FRAMING_ERRORS");
			this.universalLabelFramingErrors.DataPathValid = true;
			this.universalLabelFramingErrors.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelFramingErrors.Dock = DockStyle.Top;
			this.universalLabelFramingErrors.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelFramingErrors.LabelSettings.Width = 250;
			this.universalLabelFramingErrors.Location = new System.Drawing.Point(16, 58);
			this.universalLabelFramingErrors.Margin = new Padding(0, 0, 160, 8);
			this.universalLabelFramingErrors.Name = "universalLabelFramingErrors";
			this.universalLabelFramingErrors.RootPathProvider = parameterSectionFrameStatistics;
			this.universalLabelFramingErrors.Size = new System.Drawing.Size(408, 16);
			this.universalLabelFramingErrors.TabIndex = 2;
			// 
			// universalLabelCrcErrors
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelCrcErrors, true);
			this.universalLabelCrcErrors.AutoSize = true;
			this.universalLabelCrcErrors.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_CRC_ERRORS");
			this.universalLabelCrcErrors.DataPathValid = true;
			this.universalLabelCrcErrors.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelCrcErrors.Dock = DockStyle.Top;
			this.universalLabelCrcErrors.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelCrcErrors.LabelSettings.Width = 250;
			this.universalLabelCrcErrors.Location = new System.Drawing.Point(16, 34);
			this.universalLabelCrcErrors.Margin = new Padding(0, 0, 160, 8);
			this.universalLabelCrcErrors.Name = "universalLabelCrcErrors";
			this.universalLabelCrcErrors.RootPathProvider = parameterSectionFrameStatistics;
			this.universalLabelCrcErrors.Size = new System.Drawing.Size(408, 16);
			this.universalLabelCrcErrors.TabIndex = 1;
			// 
			// universalLabelReceivedFrames
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelReceivedFrames, true);
			this.universalLabelReceivedFrames.AutoSize = true;
			this.universalLabelReceivedFrames.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_RECEIVED_FRAMES");
			this.universalLabelReceivedFrames.DataPathValid = true;
			this.universalLabelReceivedFrames.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelReceivedFrames.Dock = DockStyle.Top;
			this.universalLabelReceivedFrames.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelReceivedFrames.LabelSettings.Width = 250;
			this.universalLabelReceivedFrames.Location = new System.Drawing.Point(16, 10);
			this.universalLabelReceivedFrames.Margin = new Padding(0, 0, 160, 8);
			this.universalLabelReceivedFrames.Name = "universalLabelReceivedFrames";
			this.universalLabelReceivedFrames.RootPathProvider = parameterSectionFrameStatistics;
			this.universalLabelReceivedFrames.Size = new System.Drawing.Size(408, 16);
			this.universalLabelReceivedFrames.TabIndex = 0;
			// 
			// parameterSectionFFMeasurement
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionFFMeasurement, true);
			this.parameterSectionFFMeasurement.AutoHide = true;
			this.parameterSectionFFMeasurement.AutoSize = true;
			this.parameterSectionFFMeasurement.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
			this.parameterSectionFFMeasurement.Controls.Add(this.universalLabelFFMinInterPduDelay);
			this.parameterSectionFFMeasurement.Controls.Add(this.universalLabelFFMaxResponseDelay);
			this.parameterSectionFFMeasurement.Controls.Add(this.universalLabelFFSlotTime);
			this.parameterSectionFFMeasurement.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Statistics");
			this.parameterSectionFFMeasurement.DataPathValid = true;
			this.parameterSectionFFMeasurement.Dock = DockStyle.Top;
			this.parameterSectionFFMeasurement.HeaderCaption.FontStyle = FontStyle.Bold;
			this.parameterSectionFFMeasurement.Location = new System.Drawing.Point(0, 153);
			this.parameterSectionFFMeasurement.Name = "parameterSectionFFMeasurement";
			this.parameterSectionFFMeasurement.PaddingInner = new Padding( 16, 8, 16, 16 );
			this.parameterSectionFFMeasurement.RootPathProvider = this;
			this.parameterSectionFFMeasurement.Size = new System.Drawing.Size(600, 98);
			this.parameterSectionFFMeasurement.TabIndex = 2;
			// 
			// universalLabelFFMinInterPduDelay
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelFFMinInterPduDelay, true);
			this.universalLabelFFMinInterPduDelay.AutoSize = true;
			this.universalLabelFFMinInterPduDelay.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_FF_PN_V_MID");
			this.universalLabelFFMinInterPduDelay.DataPathValid = true;
			this.universalLabelFFMinInterPduDelay.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelFFMinInterPduDelay.Dock = DockStyle.Top;
			this.universalLabelFFMinInterPduDelay.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelFFMinInterPduDelay.LabelSettings.Width = 250;
			this.universalLabelFFMinInterPduDelay.Location = new System.Drawing.Point(16, 58);
			this.universalLabelFFMinInterPduDelay.Name = "universalLabelFFMinInterPduDelay";
			this.universalLabelFFMinInterPduDelay.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 160, 8);
			this.universalLabelFFMinInterPduDelay.RootPathProvider = parameterSectionFFMeasurement;
			this.universalLabelFFMinInterPduDelay.Size = new System.Drawing.Size(568, 24);
			this.universalLabelFFMinInterPduDelay.TabIndex = 2;
			// 
			// universalLabelFFMaxResponseDelay
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelFFMaxResponseDelay, true);
			this.universalLabelFFMaxResponseDelay.AutoSize = true;
			this.universalLabelFFMaxResponseDelay.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_FF_PN_V_MRD");
			this.universalLabelFFMaxResponseDelay.DataPathValid = true;
			this.universalLabelFFMaxResponseDelay.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelFFMaxResponseDelay.Dock = DockStyle.Top;
			this.universalLabelFFMaxResponseDelay.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelFFMaxResponseDelay.LabelSettings.Width = 250;
			this.universalLabelFFMaxResponseDelay.Location = new System.Drawing.Point(16, 34);
			this.universalLabelFFMaxResponseDelay.Name = "universalLabelFFMaxResponseDelay";
			this.universalLabelFFMaxResponseDelay.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 160, 8);
			this.universalLabelFFMaxResponseDelay.RootPathProvider = parameterSectionFFMeasurement;
			this.universalLabelFFMaxResponseDelay.Size = new System.Drawing.Size(568, 24);
			this.universalLabelFFMaxResponseDelay.TabIndex = 1;
			// 
			// universalLabelFFSlotTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelFFSlotTime, true);
			this.universalLabelFFSlotTime.AutoSize = true;
			this.universalLabelFFSlotTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("D_H1_FF_PN_V_ST");
			this.universalLabelFFSlotTime.DataPathValid = true;
			this.universalLabelFFSlotTime.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Value;
			this.universalLabelFFSlotTime.Dock = DockStyle.Top;
			this.universalLabelFFSlotTime.LabelOptions.Size = new System.Drawing.Size(126, 13);
			this.universalLabelFFSlotTime.LabelSettings.Width = 250;
			this.universalLabelFFSlotTime.Location = new System.Drawing.Point(16, 10);
			this.universalLabelFFSlotTime.Name = "universalLabelFFSlotTime";
			this.universalLabelFFSlotTime.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 160, 8);
			this.universalLabelFFSlotTime.RootPathProvider = parameterSectionFFMeasurement;
			this.universalLabelFFSlotTime.Size = new System.Drawing.Size(568, 24);
			this.universalLabelFFSlotTime.TabIndex = 0;
			// 
			// FieldbusStatistics
			// 
			this.Controls.Add( this.parameterSectionFFMeasurement );
			this.Controls.Add( this.parameterSectionFrameStatistics );
			this.Name = "FieldbusStatistics";
			this.Size = new System.Drawing.Size(600, 448);
			((ISupportInitialize)(this.parameterSectionFrameStatistics)).EndInit();
			this.parameterSectionFrameStatistics.ResumeLayout(false);
			this.parameterSectionFrameStatistics.PerformLayout();
			this.panelResetFrameStatistics.ResumeLayout(false);
			this.panelResetFrameStatistics.PerformLayout();
			((ISupportInitialize)(this.commandbuttonResetStatistics)).EndInit();
			this.panelErrorRate.ResumeLayout(false);
			this.panelErrorRate.PerformLayout();
			((ISupportInitialize)(this.universalLabelErrorRating)).EndInit();
			((ISupportInitialize)(this.enumPictureboxErrorRateQuality)).EndInit();
			((ISupportInitialize)(this.universalLabelFramingErrors)).EndInit();
			((ISupportInitialize)(this.universalLabelCrcErrors)).EndInit();
			((ISupportInitialize)(this.universalLabelReceivedFrames)).EndInit();
			((ISupportInitialize)(this.parameterSectionFFMeasurement)).EndInit();
			this.parameterSectionFFMeasurement.ResumeLayout(false);
			this.parameterSectionFFMeasurement.PerformLayout();
			((ISupportInitialize)(this.universalLabelFFMinInterPduDelay)).EndInit();
			((ISupportInitialize)(this.universalLabelFFMaxResponseDelay)).EndInit();
			((ISupportInitialize)(this.universalLabelFFSlotTime)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
    }
		#endregion

		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFrameStatistics;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFramingErrors;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelCrcErrors;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelReceivedFrames;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFFMeasurement;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFFMinInterPduDelay;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFFMaxResponseDelay;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelFFSlotTime;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelResetFrameStatistics;
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandbuttonResetStatistics;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelErrorRate;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxErrorRateQuality;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelErrorRating;
	}
}
