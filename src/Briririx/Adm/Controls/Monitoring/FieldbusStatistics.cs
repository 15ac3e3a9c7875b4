/*
 * Builds a monitoring panel of three sections stacked top to bottom. The first shows the current
 * frame counters and error rating, with a reset command. The second shows the same figures for the
 * last history period, plus a spinner bound to a recording flag. The third shows FF timing values.
 * Each label's data path is resolved against its enclosing section, and each section's path is
 * resolved against this control. Captions are first set in designer code, then replaced with
 * localized text in OnInitialize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Adm.Controls.Monitoring;

public class FieldbusStatistics : ManagedControlContainerBase
{
	private ParameterSection parameterSectionFrameStatistics;
	private UniversalLabel universalLabelFramingErrors;
	private UniversalLabel universalLabelCrcErrors;
	private UniversalLabel universalLabelReceivedFrames;
	private ParameterSection parameterSectionFFMeasurement;
	private UniversalLabel universalLabelFFMinInterPduDelay;
	private UniversalLabel universalLabelFFMaxResponseDelay;
	private UniversalLabel universalLabelFFSlotTime;
	private AdvancedPanel panelResetFrameStatistics;
	private CommandButton commandbuttonResetStatistics;
	private ParameterSection parameterSectionFrameStatisticsHistoryPeriod;
	private UniversalLabel universalLabelFramingErrorsHistory;
	private UniversalLabel universalLabelCrcErrorsHistory;
	private ProgressSpinner progressReadingHistoryPeriod;
	private UniversalLabel universalLabelLastHistoryTimestamp;
	private UniversalLabel universalLabelErrorRatingHistory;
	private UniversalLabel universalLabelErrorRating;
	private IContainer components;

	public FieldbusStatistics()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Begin/EndInit and Suspend/ResumeLayout wrap all property setup, so layout is computed once
	/// at the end. Sections dock to the top and are added in reverse order. The last one added
	/// (current frame statistics) therefore sits at the top, followed by the history period and
	/// then FF measurement.
	/// </summary>
	private void InitializeComponent()
	{
		parameterSectionFrameStatistics = new ParameterSection();
		panelResetFrameStatistics = new AdvancedPanel();
		commandbuttonResetStatistics = new CommandButton();
		universalLabelErrorRating = new UniversalLabel();
		universalLabelFramingErrors = new UniversalLabel();
		universalLabelCrcErrors = new UniversalLabel();
		universalLabelReceivedFrames = new UniversalLabel();
		parameterSectionFFMeasurement = new ParameterSection();
		universalLabelFFMinInterPduDelay = new UniversalLabel();
		universalLabelFFMaxResponseDelay = new UniversalLabel();
		universalLabelFFSlotTime = new UniversalLabel();
		parameterSectionFrameStatisticsHistoryPeriod = new ParameterSection();
		universalLabelErrorRatingHistory = new UniversalLabel();
		universalLabelFramingErrorsHistory = new UniversalLabel();
		universalLabelCrcErrorsHistory = new UniversalLabel();
		universalLabelLastHistoryTimestamp = new UniversalLabel();
		progressReadingHistoryPeriod = new ProgressSpinner();
		((ISupportInitialize)parameterSectionFrameStatistics).BeginInit();
		parameterSectionFrameStatistics.SuspendLayout();
		panelResetFrameStatistics.SuspendLayout();
		((ISupportInitialize)commandbuttonResetStatistics).BeginInit();
		((ISupportInitialize)universalLabelErrorRating).BeginInit();
		((ISupportInitialize)universalLabelFramingErrors).BeginInit();
		((ISupportInitialize)universalLabelCrcErrors).BeginInit();
		((ISupportInitialize)universalLabelReceivedFrames).BeginInit();
		((ISupportInitialize)parameterSectionFFMeasurement).BeginInit();
		parameterSectionFFMeasurement.SuspendLayout();
		((ISupportInitialize)universalLabelFFMinInterPduDelay).BeginInit();
		((ISupportInitialize)universalLabelFFMaxResponseDelay).BeginInit();
		((ISupportInitialize)universalLabelFFSlotTime).BeginInit();
		((ISupportInitialize)parameterSectionFrameStatisticsHistoryPeriod).BeginInit();
		parameterSectionFrameStatisticsHistoryPeriod.SuspendLayout();
		((ISupportInitialize)universalLabelErrorRatingHistory).BeginInit();
		((ISupportInitialize)universalLabelFramingErrorsHistory).BeginInit();
		((ISupportInitialize)universalLabelCrcErrorsHistory).BeginInit();
		((ISupportInitialize)universalLabelLastHistoryTimestamp).BeginInit();
		((ISupportInitialize)progressReadingHistoryPeriod).BeginInit();
		((ISupportInitialize)this).BeginInit();
		SuspendLayout();
		// 
		// parameterSectionFrameStatistics
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(parameterSectionFrameStatistics, true);
		parameterSectionFrameStatistics.AutoSize = true;
		parameterSectionFrameStatistics.AutoSizeDirection = AutoSizeDirection.Vertical;
		parameterSectionFrameStatistics.Controls.Add(panelResetFrameStatistics);
		parameterSectionFrameStatistics.Controls.Add(universalLabelErrorRating);
		parameterSectionFrameStatistics.Controls.Add(universalLabelFramingErrors);
		parameterSectionFrameStatistics.Controls.Add(universalLabelCrcErrors);
		parameterSectionFrameStatistics.Controls.Add(universalLabelReceivedFrames);
		parameterSectionFrameStatistics.DataPath = new DataPath("Statistics");
		parameterSectionFrameStatistics.DataPathValid = true;
		parameterSectionFrameStatistics.Dock = DockStyle.Top;
		parameterSectionFrameStatistics.HeaderCaption.FontStyle = FontStyle.Bold;
		parameterSectionFrameStatistics.HeaderCaption.Text = "Frame Statistics";
		parameterSectionFrameStatistics.Location = new Point(0, 0);
		parameterSectionFrameStatistics.Name = "parameterSectionFrameStatistics";
		parameterSectionFrameStatistics.PaddingInner = new Padding(16, 8, 16, 24);
		parameterSectionFrameStatistics.RootPathProvider = this;
		parameterSectionFrameStatistics.Size = new Size(600, 164);
		parameterSectionFrameStatistics.TabIndex = 0;
		// 
		// panelResetFrameStatistics
		// 
		panelResetFrameStatistics.AutoSize = true;
		panelResetFrameStatistics.AutoSizeDirection = AutoSizeDirection.Vertical;
		panelResetFrameStatistics.Controls.Add(commandbuttonResetStatistics);
		panelResetFrameStatistics.Dock = DockStyle.Top;
		panelResetFrameStatistics.Location = new Point(16, 117);
		panelResetFrameStatistics.Name = "panelResetFrameStatistics";
		panelResetFrameStatistics.Size = new Size(568, 23);
		panelResetFrameStatistics.TabIndex = 4;
		// 
		// commandbuttonResetStatistics
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(commandbuttonResetStatistics, true);
		commandbuttonResetStatistics.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		commandbuttonResetStatistics.AutoSize = true;
		commandbuttonResetStatistics.ButtonOptions.Size = new Size(136, 23);
		commandbuttonResetStatistics.DataPath = new DataPath("Reset.ClearDataValues");
		commandbuttonResetStatistics.DataPathValid = true;
		commandbuttonResetStatistics.LabelSettings.Visible = false;
		commandbuttonResetStatistics.Location = new Point(432, 0);
		commandbuttonResetStatistics.Name = "commandbuttonResetStatistics";
		commandbuttonResetStatistics.ParameterStateVisibility = ControlVisibility.Hidden;
		commandbuttonResetStatistics.RootPathProvider = this;
		commandbuttonResetStatistics.Size = new Size(136, 23);
		commandbuttonResetStatistics.TabIndex = 0;
		commandbuttonResetStatistics.VirtualDeviceParameter = true;
		// 
		// universalLabelErrorRating
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelErrorRating, true);
		universalLabelErrorRating.AutoSize = true;
		universalLabelErrorRating.DataPath = new DataPath("CurrentErrorRating");
		universalLabelErrorRating.DataPathValid = true;
		universalLabelErrorRating.Dock = DockStyle.Top;
		universalLabelErrorRating.LabelOptions.Size = new Size(126, 13);
		universalLabelErrorRating.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Right;
		universalLabelErrorRating.LabelSettings.Width = 250;
		universalLabelErrorRating.Location = new Point(16, 93);
		universalLabelErrorRating.Name = "universalLabelErrorRating";
		universalLabelErrorRating.Padding = new Boundary(0, 0, 160, 8);
		universalLabelErrorRating.RootPathProvider = parameterSectionFrameStatistics;
		universalLabelErrorRating.Size = new Size(568, 24);
		universalLabelErrorRating.TabIndex = 3;
		// 
		// universalLabelFramingErrors
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelFramingErrors, true);
		universalLabelFramingErrors.AutoSize = true;
		universalLabelFramingErrors.DataPath = new DataPath("D_H1_FRAMING_ERRORS");
		universalLabelFramingErrors.DataPathValid = true;
		universalLabelFramingErrors.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelFramingErrors.Dock = DockStyle.Top;
		universalLabelFramingErrors.LabelOptions.Size = new Size(126, 13);
		universalLabelFramingErrors.LabelSettings.Width = 250;
		universalLabelFramingErrors.Location = new Point(16, 69);
		universalLabelFramingErrors.Name = "universalLabelFramingErrors";
		universalLabelFramingErrors.Padding = new Boundary(0, 0, 160, 8);
		universalLabelFramingErrors.RootPathProvider = parameterSectionFrameStatistics;
		universalLabelFramingErrors.Size = new Size(568, 24);
		universalLabelFramingErrors.TabIndex = 2;
		// 
		// universalLabelCrcErrors
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelCrcErrors, true);
		universalLabelCrcErrors.AutoSize = true;
		universalLabelCrcErrors.DataPath = new DataPath("D_H1_CRC_ERRORS");
		universalLabelCrcErrors.DataPathValid = true;
		universalLabelCrcErrors.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelCrcErrors.Dock = DockStyle.Top;
		universalLabelCrcErrors.LabelOptions.Size = new Size(126, 13);
		universalLabelCrcErrors.LabelSettings.Width = 250;
		universalLabelCrcErrors.Location = new Point(16, 45);
		universalLabelCrcErrors.Name = "universalLabelCrcErrors";
		universalLabelCrcErrors.Padding = new Boundary(0, 0, 160, 8);
		universalLabelCrcErrors.RootPathProvider = parameterSectionFrameStatistics;
		universalLabelCrcErrors.Size = new Size(568, 24);
		universalLabelCrcErrors.TabIndex = 1;
		// 
		// universalLabelReceivedFrames
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelReceivedFrames, true);
		universalLabelReceivedFrames.AutoSize = true;
		universalLabelReceivedFrames.DataPath = new DataPath("D_H1_RECEIVED_FRAMES");
		universalLabelReceivedFrames.DataPathValid = true;
		universalLabelReceivedFrames.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelReceivedFrames.Dock = DockStyle.Top;
		universalLabelReceivedFrames.LabelOptions.Size = new Size(126, 13);
		universalLabelReceivedFrames.LabelSettings.Width = 250;
		universalLabelReceivedFrames.Location = new Point(16, 21);
		universalLabelReceivedFrames.Name = "universalLabelReceivedFrames";
		universalLabelReceivedFrames.Padding = new Boundary(0, 0, 160, 8);
		universalLabelReceivedFrames.RootPathProvider = parameterSectionFrameStatistics;
		universalLabelReceivedFrames.Size = new Size(568, 24);
		universalLabelReceivedFrames.TabIndex = 0;
		// 
		// parameterSectionFFMeasurement
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(parameterSectionFFMeasurement, true);
		parameterSectionFFMeasurement.AutoHide = true;
		parameterSectionFFMeasurement.AutoSize = true;
		parameterSectionFFMeasurement.AutoSizeDirection = AutoSizeDirection.Vertical;
		parameterSectionFFMeasurement.Controls.Add(universalLabelFFMinInterPduDelay);
		parameterSectionFFMeasurement.Controls.Add(universalLabelFFMaxResponseDelay);
		parameterSectionFFMeasurement.Controls.Add(universalLabelFFSlotTime);
		parameterSectionFFMeasurement.DataPath = new DataPath("FFStatistics");
		parameterSectionFFMeasurement.DataPathValid = true;
		parameterSectionFFMeasurement.Dock = DockStyle.Top;
		parameterSectionFFMeasurement.HeaderCaption.FontStyle = FontStyle.Bold;
		parameterSectionFFMeasurement.HeaderCaption.Text = "FF Measurement";
		parameterSectionFFMeasurement.Location = new Point(0, 321);
		parameterSectionFFMeasurement.Name = "parameterSectionFFMeasurement";
		parameterSectionFFMeasurement.PaddingInner = new Padding(16, 8, 16, 16);
		parameterSectionFFMeasurement.RootPathProvider = this;
		parameterSectionFFMeasurement.Size = new Size(600, 109);
		parameterSectionFFMeasurement.TabIndex = 2;
		// 
		// universalLabelFFMinInterPduDelay
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelFFMinInterPduDelay, true);
		universalLabelFFMinInterPduDelay.AutoSize = true;
		universalLabelFFMinInterPduDelay.DataPath = new DataPath("D_H1_FF_PN_V_MID");
		universalLabelFFMinInterPduDelay.DataPathValid = true;
		universalLabelFFMinInterPduDelay.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelFFMinInterPduDelay.Dock = DockStyle.Top;
		universalLabelFFMinInterPduDelay.LabelOptions.Size = new Size(126, 13);
		universalLabelFFMinInterPduDelay.LabelSettings.Width = 250;
		universalLabelFFMinInterPduDelay.Location = new Point(16, 69);
		universalLabelFFMinInterPduDelay.Name = "universalLabelFFMinInterPduDelay";
		universalLabelFFMinInterPduDelay.Padding = new Boundary(0, 0, 160, 8);
		universalLabelFFMinInterPduDelay.RootPathProvider = parameterSectionFFMeasurement;
		universalLabelFFMinInterPduDelay.Size = new Size(568, 24);
		universalLabelFFMinInterPduDelay.TabIndex = 2;
		// 
		// universalLabelFFMaxResponseDelay
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelFFMaxResponseDelay, true);
		universalLabelFFMaxResponseDelay.AutoSize = true;
		universalLabelFFMaxResponseDelay.DataPath = new DataPath("D_H1_FF_PN_V_MRD");
		universalLabelFFMaxResponseDelay.DataPathValid = true;
		universalLabelFFMaxResponseDelay.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelFFMaxResponseDelay.Dock = DockStyle.Top;
		universalLabelFFMaxResponseDelay.LabelOptions.Size = new Size(126, 13);
		universalLabelFFMaxResponseDelay.LabelSettings.Width = 250;
		universalLabelFFMaxResponseDelay.Location = new Point(16, 45);
		universalLabelFFMaxResponseDelay.Name = "universalLabelFFMaxResponseDelay";
		universalLabelFFMaxResponseDelay.Padding = new Boundary(0, 0, 160, 8);
		universalLabelFFMaxResponseDelay.RootPathProvider = parameterSectionFFMeasurement;
		universalLabelFFMaxResponseDelay.Size = new Size(568, 24);
		universalLabelFFMaxResponseDelay.TabIndex = 1;
		// 
		// universalLabelFFSlotTime
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelFFSlotTime, true);
		universalLabelFFSlotTime.AutoSize = true;
		universalLabelFFSlotTime.DataPath = new DataPath("D_H1_FF_PN_V_ST");
		universalLabelFFSlotTime.DataPathValid = true;
		universalLabelFFSlotTime.DataType = UniversalLabel.DataObjectType.Integer;
		universalLabelFFSlotTime.Dock = DockStyle.Top;
		universalLabelFFSlotTime.LabelOptions.Size = new Size(126, 13);
		universalLabelFFSlotTime.LabelSettings.Width = 250;
		universalLabelFFSlotTime.Location = new Point(16, 21);
		universalLabelFFSlotTime.Name = "universalLabelFFSlotTime";
		universalLabelFFSlotTime.Padding = new Boundary(0, 0, 160, 8);
		universalLabelFFSlotTime.RootPathProvider = parameterSectionFFMeasurement;
		universalLabelFFSlotTime.Size = new Size(568, 24);
		universalLabelFFSlotTime.TabIndex = 0;
		// 
		// parameterSectionFrameStatisticsHistoryPeriod
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(parameterSectionFrameStatisticsHistoryPeriod, true);
		parameterSectionFrameStatisticsHistoryPeriod.AutoHide = true;
		parameterSectionFrameStatisticsHistoryPeriod.AutoSize = true;
		parameterSectionFrameStatisticsHistoryPeriod.AutoSizeDirection = AutoSizeDirection.Vertical;
		parameterSectionFrameStatisticsHistoryPeriod.Controls.Add(universalLabelErrorRatingHistory);
		parameterSectionFrameStatisticsHistoryPeriod.Controls.Add(universalLabelFramingErrorsHistory);
		parameterSectionFrameStatisticsHistoryPeriod.Controls.Add(universalLabelCrcErrorsHistory);
		parameterSectionFrameStatisticsHistoryPeriod.Controls.Add(universalLabelLastHistoryTimestamp);
		parameterSectionFrameStatisticsHistoryPeriod.Controls.Add(progressReadingHistoryPeriod);
		parameterSectionFrameStatisticsHistoryPeriod.DataPath = new DataPath("Statistics");
		parameterSectionFrameStatisticsHistoryPeriod.DataPathValid = true;
		parameterSectionFrameStatisticsHistoryPeriod.Dock = DockStyle.Top;
		parameterSectionFrameStatisticsHistoryPeriod.HeaderCaption.FontStyle = FontStyle.Bold;
		parameterSectionFrameStatisticsHistoryPeriod.HeaderCaption.Text = "Frame Statistics of last History Period";
		parameterSectionFrameStatisticsHistoryPeriod.Location = new Point(0, 164);
		parameterSectionFrameStatisticsHistoryPeriod.Name = "parameterSectionFrameStatisticsHistoryPeriod";
		parameterSectionFrameStatisticsHistoryPeriod.PaddingInner = new Padding(16, 8, 16, 16);
		parameterSectionFrameStatisticsHistoryPeriod.RootPathProvider = this;
		parameterSectionFrameStatisticsHistoryPeriod.Size = new Size(600, 157);
		parameterSectionFrameStatisticsHistoryPeriod.TabIndex = 1;
		// 
		// universalLabelErrorRatingHistory
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelErrorRatingHistory, true);
		universalLabelErrorRatingHistory.AutoSize = true;
		universalLabelErrorRatingHistory.DataPath = new DataPath("HistoryErrorRating");
		universalLabelErrorRatingHistory.DataPathValid = true;
		universalLabelErrorRatingHistory.Dock = DockStyle.Top;
		universalLabelErrorRatingHistory.LabelOptions.Size = new Size(126, 13);
		universalLabelErrorRatingHistory.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Right;
		universalLabelErrorRatingHistory.LabelSettings.Width = 250;
		universalLabelErrorRatingHistory.Location = new Point(16, 117);
		universalLabelErrorRatingHistory.Name = "universalLabelErrorRatingHistory";
		universalLabelErrorRatingHistory.Padding = new Boundary(0, 0, 160, 8);
		universalLabelErrorRatingHistory.RootPathProvider = parameterSectionFrameStatisticsHistoryPeriod;
		universalLabelErrorRatingHistory.Size = new Size(568, 24);
		universalLabelErrorRatingHistory.TabIndex = 4;
		// 
		// universalLabelFramingErrorsHistory
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelFramingErrorsHistory, true);
		universalLabelFramingErrorsHistory.AutoSize = true;
		universalLabelFramingErrorsHistory.DataPath = new DataPath("HistoryFramingErrors");
		universalLabelFramingErrorsHistory.DataPathValid = true;
		universalLabelFramingErrorsHistory.Dock = DockStyle.Top;
		universalLabelFramingErrorsHistory.LabelOptions.Size = new Size(126, 13);
		universalLabelFramingErrorsHistory.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Right;
		universalLabelFramingErrorsHistory.LabelSettings.Width = 250;
		universalLabelFramingErrorsHistory.Location = new Point(16, 93);
		universalLabelFramingErrorsHistory.Name = "universalLabelFramingErrorsHistory";
		universalLabelFramingErrorsHistory.Padding = new Boundary(0, 0, 160, 8);
		universalLabelFramingErrorsHistory.RootPathProvider = parameterSectionFrameStatisticsHistoryPeriod;
		universalLabelFramingErrorsHistory.Size = new Size(568, 24);
		universalLabelFramingErrorsHistory.TabIndex = 3;
		// 
		// universalLabelCrcErrorsHistory
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelCrcErrorsHistory, true);
		universalLabelCrcErrorsHistory.AutoSize = true;
		universalLabelCrcErrorsHistory.DataPath = new DataPath("HistoryCrcErrors");
		universalLabelCrcErrorsHistory.DataPathValid = true;
		universalLabelCrcErrorsHistory.Dock = DockStyle.Top;
		universalLabelCrcErrorsHistory.LabelOptions.Size = new Size(126, 13);
		universalLabelCrcErrorsHistory.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Right;
		universalLabelCrcErrorsHistory.LabelSettings.Width = 250;
		universalLabelCrcErrorsHistory.Location = new Point(16, 69);
		universalLabelCrcErrorsHistory.Name = "universalLabelCrcErrorsHistory";
		universalLabelCrcErrorsHistory.Padding = new Boundary(0, 0, 160, 8);
		universalLabelCrcErrorsHistory.RootPathProvider = parameterSectionFrameStatisticsHistoryPeriod;
		universalLabelCrcErrorsHistory.Size = new Size(568, 24);
		universalLabelCrcErrorsHistory.TabIndex = 2;
		// 
		// universalLabelLastHistoryTimestamp
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(universalLabelLastHistoryTimestamp, true);
		universalLabelLastHistoryTimestamp.AutoSize = true;
		universalLabelLastHistoryTimestamp.DataPath = new DataPath("LastHistoryIntervalCompleted");
		universalLabelLastHistoryTimestamp.DataPathValid = true;
		universalLabelLastHistoryTimestamp.DataType = UniversalLabel.DataObjectType.DateTime;
		universalLabelLastHistoryTimestamp.Dock = DockStyle.Top;
		universalLabelLastHistoryTimestamp.LabelOptions.Size = new Size(126, 13);
		universalLabelLastHistoryTimestamp.LabelOptions.TextAlign = ExtendedHorizontalAlignment.Right;
		universalLabelLastHistoryTimestamp.LabelSettings.Width = 250;
		universalLabelLastHistoryTimestamp.Location = new Point(16, 45);
		universalLabelLastHistoryTimestamp.Name = "universalLabelLastHistoryTimestamp";
		universalLabelLastHistoryTimestamp.Padding = new Boundary(0, 0, 160, 8);
		universalLabelLastHistoryTimestamp.RootPathProvider = parameterSectionFrameStatisticsHistoryPeriod;
		universalLabelLastHistoryTimestamp.Size = new Size(568, 24);
		universalLabelLastHistoryTimestamp.TabIndex = 1;
		// 
		// progressReadingHistoryPeriod
		// 
		tooltipProxy.SetAdvancedTooltipProxyDetected(progressReadingHistoryPeriod, true);
		progressReadingHistoryPeriod.AutoSize = true;
		progressReadingHistoryPeriod.DataPath = new DataPath("RecordingInProgress");
		progressReadingHistoryPeriod.DataPathValid = true;
		progressReadingHistoryPeriod.Dock = DockStyle.Top;
		progressReadingHistoryPeriod.Location = new Point(16, 21);
		progressReadingHistoryPeriod.Name = "progressReadingHistoryPeriod";
		progressReadingHistoryPeriod.Padding = new Boundary(0, 0, 0, 8);
		progressReadingHistoryPeriod.RootPathProvider = parameterSectionFrameStatisticsHistoryPeriod;
		progressReadingHistoryPeriod.Size = new Size(568, 24);
		progressReadingHistoryPeriod.SpinnerSpeed = 0.5f;
		progressReadingHistoryPeriod.TabIndex = 0;
		progressReadingHistoryPeriod.Visible = false;
		// 
		// FieldbusStatistics
		// 
		Controls.Add(parameterSectionFFMeasurement);
		Controls.Add(parameterSectionFrameStatisticsHistoryPeriod);
		Controls.Add(parameterSectionFrameStatistics);
		Name = "FieldbusStatistics";
		Size = new Size(600, 448);
		((ISupportInitialize)parameterSectionFrameStatistics).EndInit();
		parameterSectionFrameStatistics.ResumeLayout(false);
		parameterSectionFrameStatistics.PerformLayout();
		panelResetFrameStatistics.ResumeLayout(false);
		panelResetFrameStatistics.PerformLayout();
		((ISupportInitialize)commandbuttonResetStatistics).EndInit();
		((ISupportInitialize)universalLabelErrorRating).EndInit();
		((ISupportInitialize)universalLabelFramingErrors).EndInit();
		((ISupportInitialize)universalLabelCrcErrors).EndInit();
		((ISupportInitialize)universalLabelReceivedFrames).EndInit();
		((ISupportInitialize)parameterSectionFFMeasurement).EndInit();
		parameterSectionFFMeasurement.ResumeLayout(false);
		parameterSectionFFMeasurement.PerformLayout();
		((ISupportInitialize)universalLabelFFMinInterPduDelay).EndInit();
		((ISupportInitialize)universalLabelFFMaxResponseDelay).EndInit();
		((ISupportInitialize)universalLabelFFSlotTime).EndInit();
		((ISupportInitialize)parameterSectionFrameStatisticsHistoryPeriod).EndInit();
		parameterSectionFrameStatisticsHistoryPeriod.ResumeLayout(false);
		parameterSectionFrameStatisticsHistoryPeriod.PerformLayout();
		((ISupportInitialize)universalLabelErrorRatingHistory).EndInit();
		((ISupportInitialize)universalLabelFramingErrorsHistory).EndInit();
		((ISupportInitialize)universalLabelCrcErrorsHistory).EndInit();
		((ISupportInitialize)universalLabelLastHistoryTimestamp).EndInit();
		((ISupportInitialize)progressReadingHistoryPeriod).EndInit();
		((ISupportInitialize)this).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	protected override void OnInitialize()
	{
		// The base initialization runs first. Each caption is then looked up by table and key, and
		// the call also passes the same caption text as the designer code, with an empty
		// format-argument array.
		base.OnInitialize();
		IResourceManager resourceManager = base.ResourceManager;
		parameterSectionFFMeasurement.HeaderCaption.Text = resourceManager.GetString("Monitoring.Strings", "Section.FFMeasurement.Caption", "60f4715e-c944-487f-9b7f-c19eb5134cd6", "FF Measurement", "Parameter Section Title", new object[0]);
		parameterSectionFrameStatistics.HeaderCaption.Text = resourceManager.GetString("Monitoring.Strings", "Section.FrameStatistics.Caption", "a926b824-8f76-4011-b16f-3879111b7651", "Frame Statistics", "Parameter Section Title", new object[0]);
		parameterSectionFrameStatisticsHistoryPeriod.HeaderCaption.Text = resourceManager.GetString("Monitoring.Strings", "Section.FrameStatisticsHistoryPeriod.Caption", "fbe028d9-c4ca-4673-9b51-bdfcff320017", "Frame Statistics of last History Period", "Parameter Section Title", new object[0]);
	}
}
