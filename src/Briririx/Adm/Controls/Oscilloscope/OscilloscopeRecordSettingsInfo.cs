/*
 * Shows the oscilloscope's record settings and trigger events as read-only labels, each bound by a
 * DataPath resolved against this control as RootPathProvider. OnInitialize sets both section
 * captions from localized strings after the base initialization.
 */
using System.ComponentModel;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;

namespace Briririx.Adm.Controls.Oscilloscope
{
	[ToolboxItem(true)]
	public class OscilloscopeRecordSettingsInfo : ManagedControlContainerBase
	{
		private System.ComponentModel.IContainer components;

		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionRecordSettings;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionTriggerEvents;
		/// <summary>
		/// Top-docked controls stack in reverse of the order they were added. This label is added
		/// last to its section, so it sits at the top (y 10), and the pretrigger label, added
		/// first, sits at the bottom (y 118). The same rule puts the record settings section above
		/// trigger events.
		/// </summary>
		private UniversalLabel labelExternalRecording;
		private UniversalLabel labelRecordLength;
		private UniversalLabel labelAmplitude;
		private UniversalLabel labelRecordCount;
		private UniversalLabel labelTriggerTimeout;
		private UniversalLabel labelPretriggerTime;
		/// <summary>
		/// Its caption is hidden and it wraps over several lines across the full width, and its
		/// section grows in height to fit.
		/// </summary>
		private UniversalLabel labelTriggerEvents;

		public OscilloscopeRecordSettingsInfo()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}
		
		protected override void OnInitialize()
		{
			base.OnInitialize();

			this.sectionRecordSettings.HeaderCaption.Text = this.ResourceManager.GetString(
				"OscilloscopeGui.Strings",
				"RecordingInfo.SectionRecordSettings.Caption",
				"e7990b03-95d9-4308-b855-30815688cdf9",
				"Record Settings",
				"Caption used for area with the record settings within recording information control");

			this.sectionTriggerEvents.HeaderCaption.Text = this.ResourceManager.GetString(
				"OscilloscopeGui.Strings",
				"RecordingInfo.SectionTriggerEvents.Caption",
				"bc7e0364-04a0-441c-b932-c37b20d7c6a9",
				"Trigger Events",
				"Caption used for area with the trigger events within recording information control");
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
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
			this.sectionRecordSettings = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.labelPretriggerTime = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelTriggerTimeout = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelRecordCount = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelAmplitude = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelRecordLength = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.labelExternalRecording = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			this.sectionTriggerEvents = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.labelTriggerEvents = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
			((System.ComponentModel.ISupportInitialize)(this.sectionRecordSettings)).BeginInit();
			this.sectionRecordSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelPretriggerTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRecordCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelAmplitude)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRecordLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelExternalRecording)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionTriggerEvents)).BeginInit();
			this.sectionTriggerEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionRecordSettings
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionRecordSettings, true);
			this.sectionRecordSettings.AutoSize = true;
			this.sectionRecordSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.sectionRecordSettings.Controls.Add(this.labelPretriggerTime);
			this.sectionRecordSettings.Controls.Add(this.labelTriggerTimeout);
			this.sectionRecordSettings.Controls.Add(this.labelRecordCount);
			this.sectionRecordSettings.Controls.Add(this.labelAmplitude);
			this.sectionRecordSettings.Controls.Add(this.labelRecordLength);
			this.sectionRecordSettings.Controls.Add(this.labelExternalRecording);
			this.sectionRecordSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionRecordSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionRecordSettings.Location = new System.Drawing.Point(0, 0);
			this.sectionRecordSettings.Name = "sectionRecordSettings";
			this.sectionRecordSettings.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionRecordSettings.Size = new System.Drawing.Size(420, 154);
			this.sectionRecordSettings.TabIndex = 0;
			// 
			// labelPretriggerTime
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelPretriggerTime, true);
			this.labelPretriggerTime.AutoSize = true;
			this.labelPretriggerTime.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_PRETRIGGER_Info");
			this.labelPretriggerTime.DataPathValid = true;
			this.labelPretriggerTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelPretriggerTime.LabelOptions.Size = new System.Drawing.Size(198, 13);
			this.labelPretriggerTime.Location = new System.Drawing.Point(24, 118);
			this.labelPretriggerTime.Margin = new System.Windows.Forms.Padding(24, 0, 0, 4);
			this.labelPretriggerTime.Name = "labelPretriggerTime";
			this.labelPretriggerTime.RootPathProvider = this;
			this.labelPretriggerTime.Size = new System.Drawing.Size(380, 16);
			this.labelPretriggerTime.TabIndex = 5;
			// 
			// labelTriggerTimeout
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelTriggerTimeout, true);
			this.labelTriggerTimeout.AutoSize = true;
			this.labelTriggerTimeout.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TIMEOUT_Info");
			this.labelTriggerTimeout.DataPathValid = true;
			this.labelTriggerTimeout.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTriggerTimeout.LabelOptions.Size = new System.Drawing.Size(198, 13);
			this.labelTriggerTimeout.Location = new System.Drawing.Point(24, 98);
			this.labelTriggerTimeout.Margin = new System.Windows.Forms.Padding(24, 0, 0, 4);
			this.labelTriggerTimeout.Name = "labelTriggerTimeout";
			this.labelTriggerTimeout.RootPathProvider = this;
			this.labelTriggerTimeout.Size = new System.Drawing.Size(380, 16);
			this.labelTriggerTimeout.TabIndex = 4;
			// 
			// labelRecordCount
			// 
			this.labelRecordCount.AddUnitToValue = true;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelRecordCount, true);
			this.labelRecordCount.AutoSize = true;
			this.labelRecordCount.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.RecordCount_Info");
			this.labelRecordCount.DataPathValid = true;
			this.labelRecordCount.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelRecordCount.LabelOptions.Size = new System.Drawing.Size(198, 13);
			this.labelRecordCount.Location = new System.Drawing.Point(24, 78);
			this.labelRecordCount.Margin = new System.Windows.Forms.Padding(24, 0, 0, 4);
			this.labelRecordCount.Name = "labelRecordCount";
			this.labelRecordCount.RootPathProvider = this;
			this.labelRecordCount.Size = new System.Drawing.Size(380, 16);
			this.labelRecordCount.TabIndex = 3;
			// 
			// labelAmplitude
			// 
			this.labelAmplitude.AddUnitToValue = true;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelAmplitude, true);
			this.labelAmplitude.AutoSize = true;
			this.labelAmplitude.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_MEASUREMENT_Amplitude_Info");
			this.labelAmplitude.DataPathValid = true;
			this.labelAmplitude.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Float;
			this.labelAmplitude.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAmplitude.LabelOptions.Size = new System.Drawing.Size(198, 13);
			this.labelAmplitude.Location = new System.Drawing.Point(24, 58);
			this.labelAmplitude.Margin = new System.Windows.Forms.Padding(24, 0, 0, 4);
			this.labelAmplitude.Name = "labelAmplitude";
			this.labelAmplitude.RootPathProvider = this;
			this.labelAmplitude.Size = new System.Drawing.Size(380, 16);
			this.labelAmplitude.TabIndex = 2;
			// 
			// labelRecordLength
			// 
			this.labelRecordLength.AddUnitToValue = true;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelRecordLength, true);
			this.labelRecordLength.AutoSize = true;
			this.labelRecordLength.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_MEASUREMENT_RecordLength_Info");
			this.labelRecordLength.DataPathValid = true;
			this.labelRecordLength.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Float;
			this.labelRecordLength.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelRecordLength.LabelOptions.Size = new System.Drawing.Size(198, 13);
			this.labelRecordLength.Location = new System.Drawing.Point(24, 38);
			this.labelRecordLength.Margin = new System.Windows.Forms.Padding(24, 0, 0, 4);
			this.labelRecordLength.Name = "labelRecordLength";
			this.labelRecordLength.RootPathProvider = this;
			this.labelRecordLength.Size = new System.Drawing.Size(380, 16);
			this.labelRecordLength.TabIndex = 1;
			// 
			// labelExternalRecording
			// 
			this.labelExternalRecording.AddUnitToValue = true;
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelExternalRecording, true);
			this.labelExternalRecording.AutoSize = true;
			this.labelExternalRecording.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording");
			this.labelExternalRecording.DataPathValid = true;
			this.labelExternalRecording.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Bool;
			this.labelExternalRecording.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelExternalRecording.LabelOptions.Size = new System.Drawing.Size(380, 13);
			this.labelExternalRecording.LabelSettings.Visible = false;
			this.labelExternalRecording.Location = new System.Drawing.Point(0, 10);
			this.labelExternalRecording.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.labelExternalRecording.Name = "labelExternalRecording";
			this.labelExternalRecording.RootPathProvider = this;
			this.labelExternalRecording.Size = new System.Drawing.Size(404, 16);
			this.labelExternalRecording.TabIndex = 0;
			// 
			// sectionTriggerEvents
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTriggerEvents, true);
			this.sectionTriggerEvents.AutoSize = true;
			this.sectionTriggerEvents.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Height;
			this.sectionTriggerEvents.Controls.Add(this.labelTriggerEvents);
			this.sectionTriggerEvents.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionTriggerEvents.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionTriggerEvents.Location = new System.Drawing.Point(0, 154);
			this.sectionTriggerEvents.Name = "sectionTriggerEvents";
			this.sectionTriggerEvents.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
			this.sectionTriggerEvents.Size = new System.Drawing.Size(420, 46);
			this.sectionTriggerEvents.TabIndex = 1;
			// 
			// labelTriggerEvents
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelTriggerEvents, true);
			this.labelTriggerEvents.AutoSize = true;
			this.labelTriggerEvents.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT_Info");
			this.labelTriggerEvents.DataPathValid = true;
			this.labelTriggerEvents.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTriggerEvents.LabelOptions.MultiLine = true;
			this.labelTriggerEvents.LabelOptions.Size = new System.Drawing.Size(380, 13);
			this.labelTriggerEvents.LabelSettings.Visible = false;
			this.labelTriggerEvents.Location = new System.Drawing.Point(0, 10);
			this.labelTriggerEvents.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.labelTriggerEvents.Name = "labelTriggerEvents";
			this.labelTriggerEvents.RootPathProvider = this;
			this.labelTriggerEvents.Size = new System.Drawing.Size(404, 16);
			this.labelTriggerEvents.TabIndex = 0;
			// 
			// OscilloscopeRecordSettingsInfo
			// 
			this.Controls.Add(this.sectionTriggerEvents);
			this.Controls.Add(this.sectionRecordSettings);
			this.Name = "OscilloscopeRecordSettingsInfo";
			this.Size = new System.Drawing.Size(420, 200);
			((System.ComponentModel.ISupportInitialize)(this.sectionRecordSettings)).EndInit();
			this.sectionRecordSettings.ResumeLayout(false);
			this.sectionRecordSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelPretriggerTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRecordCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelAmplitude)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelRecordLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelExternalRecording)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionTriggerEvents)).EndInit();
			this.sectionTriggerEvents.ResumeLayout(false);
			this.sectionTriggerEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelTriggerEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
