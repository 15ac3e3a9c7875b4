namespace Briririx.Adm.Controls.Oscilloscope
{
	partial class OscilloscopeRecordSettingsGeneral
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionGeneralSettings;
		private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxOpenRecordsInTabs;
		private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxRecordCount;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxRecordAmplitude;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxRecordLength;
		private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxRecordDataSize;
		private System.Drawing.FontStyle defaultHeaderCaptionStyle;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelˆscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode fŸr die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geƤndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.sectionGeneralSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.checkboxOpenRecordsInTabs = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
			this.textboxRecordCount = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
			this.comboboxRecordAmplitude = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.comboboxRecordLength = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			this.comboboxRecordDataSize = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
			((System.ComponentModel.ISupportInitialize)(this.sectionGeneralSettings)).BeginInit();
			this.sectionGeneralSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkboxOpenRecordsInTabs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxRecordCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordAmplitude)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordDataSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sectionGeneralSettings
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionGeneralSettings, true);
			this.sectionGeneralSettings.AutoSize = true;
			this.sectionGeneralSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionGeneralSettings.Controls.Add(this.checkboxOpenRecordsInTabs);
			this.sectionGeneralSettings.Controls.Add(this.textboxRecordCount);
			this.sectionGeneralSettings.Controls.Add(this.comboboxRecordAmplitude);
			this.sectionGeneralSettings.Controls.Add(this.comboboxRecordLength);
			this.sectionGeneralSettings.Controls.Add(this.comboboxRecordDataSize);
			this.sectionGeneralSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionGeneralSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionGeneralSettings.Location = new System.Drawing.Point(0, 0);
			this.sectionGeneralSettings.Name = "sectionGeneralSettings";
			this.sectionGeneralSettings.PaddingInner = new System.Windows.Forms.Padding(0, 8, 8, 0);
			this.sectionGeneralSettings.Size = new System.Drawing.Size(400, 138);
			this.sectionGeneralSettings.TabIndex = 1;
			// 
			// checkboxOpenRecordsInTabs
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxOpenRecordsInTabs, true);
			this.checkboxOpenRecordsInTabs.AutoSize = true;
			this.checkboxOpenRecordsInTabs.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
			this.checkboxOpenRecordsInTabs.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Blank;
			this.checkboxOpenRecordsInTabs.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.ShowNewRecordings");
			this.checkboxOpenRecordsInTabs.DataPathValid = true;
			this.checkboxOpenRecordsInTabs.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkboxOpenRecordsInTabs.LabelSettings.ShowColon = false;
			this.checkboxOpenRecordsInTabs.LabelSettings.Visible = false;
			this.checkboxOpenRecordsInTabs.Location = new System.Drawing.Point(0, 113);
			this.checkboxOpenRecordsInTabs.Name = "checkboxOpenRecordsInTabs";
			this.checkboxOpenRecordsInTabs.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.checkboxOpenRecordsInTabs.RootPathProvider = this;
			this.checkboxOpenRecordsInTabs.Size = new System.Drawing.Size(392, 25);
			this.checkboxOpenRecordsInTabs.TabIndex = 4;
			// 
			// textboxRecordCount
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxRecordCount, true);
			this.textboxRecordCount.AutoSize = true;
			this.textboxRecordCount.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.RecordCount");
			this.textboxRecordCount.DataPathValid = true;
			this.textboxRecordCount.DisableCompleteControl = true;
			this.textboxRecordCount.Dock = System.Windows.Forms.DockStyle.Top;
			this.textboxRecordCount.Location = new System.Drawing.Point(0, 85);
			this.textboxRecordCount.Name = "textboxRecordCount";
			this.textboxRecordCount.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(20, 0, 0, 8);
			this.textboxRecordCount.RootPathProvider = this;
			this.textboxRecordCount.Size = new System.Drawing.Size(392, 28);
			this.textboxRecordCount.TabIndex = 3;
			this.textboxRecordCount.TextboxOptions.Size = new System.Drawing.Size(147, 20);
			this.textboxRecordCount.TextboxOptions.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textboxRecordCount.TreatReadonlyAsDisabled = true;
			this.textboxRecordCount.UnitSettings.Visible = true;
			this.textboxRecordCount.UnitSettings.Width = 35;
			// 
			// comboboxRecordAmplitude
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxRecordAmplitude, true);
			this.comboboxRecordAmplitude.AutoSize = true;
			this.comboboxRecordAmplitude.ComboboxOptions.Size = new System.Drawing.Size(147, 21);
			this.comboboxRecordAmplitude.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_MEASUREMENT.Amplitude");
			this.comboboxRecordAmplitude.DataPathValid = true;
			this.comboboxRecordAmplitude.DisableCompleteControl = true;
			this.comboboxRecordAmplitude.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboboxRecordAmplitude.Location = new System.Drawing.Point(0, 60);
			this.comboboxRecordAmplitude.Name = "comboboxRecordAmplitude";
			this.comboboxRecordAmplitude.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(20, 0, 0, 4);
			this.comboboxRecordAmplitude.RootPathProvider = this;
			this.comboboxRecordAmplitude.Size = new System.Drawing.Size(392, 25);
			this.comboboxRecordAmplitude.TabIndex = 2;
			this.comboboxRecordAmplitude.TreatReadonlyAsDisabled = true;
			this.comboboxRecordAmplitude.UnitSettings.Visible = true;
			this.comboboxRecordAmplitude.UnitSettings.Width = 35;
			// 
			// comboboxRecordLength
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxRecordLength, true);
			this.comboboxRecordLength.AutoSize = true;
			this.comboboxRecordLength.ComboboxOptions.Size = new System.Drawing.Size(147, 21);
			this.comboboxRecordLength.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_MEASUREMENT.RecordLength");
			this.comboboxRecordLength.DataPathValid = true;
			this.comboboxRecordLength.DisableCompleteControl = true;
			this.comboboxRecordLength.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboboxRecordLength.Location = new System.Drawing.Point(0, 35);
			this.comboboxRecordLength.Name = "comboboxRecordLength";
			this.comboboxRecordLength.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(20, 0, 0, 4);
			this.comboboxRecordLength.RootPathProvider = this;
			this.comboboxRecordLength.Size = new System.Drawing.Size(392, 25);
			this.comboboxRecordLength.TabIndex = 1;
			this.comboboxRecordLength.TreatReadonlyAsDisabled = true;
			this.comboboxRecordLength.UnitSettings.Visible = true;
			this.comboboxRecordLength.UnitSettings.Width = 35;
			// 
			// comboboxRecordDataSize
			// 
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.comboboxRecordDataSize, true);
			this.comboboxRecordDataSize.AutoSize = true;
			this.comboboxRecordDataSize.ComboboxOptions.Size = new System.Drawing.Size(147, 21);
			this.comboboxRecordDataSize.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.Osci_RecordDataSize");
			this.comboboxRecordDataSize.DataPathValid = true;
			this.comboboxRecordDataSize.DisableCompleteControl = true;
			this.comboboxRecordDataSize.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboboxRecordDataSize.Location = new System.Drawing.Point(0, 10);
			this.comboboxRecordDataSize.Name = "comboboxRecordDataSize";
			this.comboboxRecordDataSize.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(20, 0, 0, 4);
			this.comboboxRecordDataSize.RootPathProvider = this;
			this.comboboxRecordDataSize.Size = new System.Drawing.Size(392, 25);
			this.comboboxRecordDataSize.TabIndex = 5;
			this.comboboxRecordDataSize.TreatReadonlyAsDisabled = true;
			this.comboboxRecordDataSize.UnitSettings.Visible = true;
			this.comboboxRecordDataSize.UnitSettings.Width = 35;
			// 
			// OscilloscopeRecordSettingsGeneral
			// 
			this.Controls.Add(this.sectionGeneralSettings);
			this.Name = "OscilloscopeRecordSettingsGeneral";
			this.Size = new System.Drawing.Size(400, 216);
			((System.ComponentModel.ISupportInitialize)(this.sectionGeneralSettings)).EndInit();
			this.sectionGeneralSettings.ResumeLayout(false);
			this.sectionGeneralSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkboxOpenRecordsInTabs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textboxRecordCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordAmplitude)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboboxRecordDataSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
