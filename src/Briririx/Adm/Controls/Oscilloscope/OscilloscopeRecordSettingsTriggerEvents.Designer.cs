namespace Briririx.Adm.Controls.Oscilloscope
{
    partial class OscilloscopeRecordSettingsTriggerEvents
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this.sectionTriggerEvents = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxFramingError = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxCrcError = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.seperator3 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.textboxTriggerLevel = new PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox();
            this.checkboxTriggerLevel = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.seperator2 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.textboxTriggerAddress = new PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox();
            this.checkboxTriggerAllAdresses = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxMeasurementAlarm = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxMeasurementWarning = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerPAPassTokenToAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerPAMissingResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerPAResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerPARequestFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFTransferLasToAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFClaimLasFromAdress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFMissingProbeResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFProbeResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFPassTokenResponseFromAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFProbeNodeToAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.checkboxTriggerFFPassTokenToAddress = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();

            ((System.ComponentModel.ISupportInitialize)(this.sectionTriggerEvents)).BeginInit();
            this.sectionTriggerEvents.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.checkboxFramingError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxCrcError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxTriggerAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerAllAdresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxMeasurementAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxMeasurementWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAMissingPassTokenResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAPassTokenToAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAMissingResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPARequestFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFTransferLasToAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFClaimLasFromAdress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFMissingProbeResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFProbeResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFMissingPassTokenResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFPassTokenResponseFromAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFProbeNodeToAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFPassTokenToAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionTriggerEvents
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionTriggerEvents, true);
            this.sectionTriggerEvents.AutoSize = true;
            this.sectionTriggerEvents.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalHorizontal;
            this.sectionTriggerEvents.Controls.Add(this.checkboxFramingError);
            this.sectionTriggerEvents.Controls.Add(this.checkboxCrcError);
            this.sectionTriggerEvents.Controls.Add(this.seperator3);
            this.sectionTriggerEvents.Controls.Add(this.textboxTriggerLevel);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerLevel);
            this.sectionTriggerEvents.Controls.Add(this.seperator2);
            this.sectionTriggerEvents.Controls.Add(this.textboxTriggerAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerAllAdresses);
            this.sectionTriggerEvents.Controls.Add(this.checkboxMeasurementAlarm);
            this.sectionTriggerEvents.Controls.Add(this.checkboxMeasurementWarning);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerPAMissingPassTokenResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerPAPassTokenToAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerPAMissingResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerPAResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerPARequestFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFTransferLasToAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFClaimLasFromAdress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFMissingProbeResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFProbeResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFMissingPassTokenResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFPassTokenResponseFromAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFProbeNodeToAddress);
            this.sectionTriggerEvents.Controls.Add(this.checkboxTriggerFFPassTokenToAddress);
            this.sectionTriggerEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionTriggerEvents.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionTriggerEvents.Location = new System.Drawing.Point(0, 0);
            this.sectionTriggerEvents.Name = "sectionTriggerEvents";
            this.sectionTriggerEvents.PaddingInner = new System.Windows.Forms.Padding(0, 8, 8, 0);
            this.sectionTriggerEvents.Size = new System.Drawing.Size(400, 405);
            this.sectionTriggerEvents.TabIndex = 2;
            // 
            // checkboxFramingError
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxFramingError, true);
            this.checkboxFramingError.AutoSize = true;
            this.checkboxFramingError.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxFramingError.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxFramingError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FramingError");
            this.checkboxFramingError.DataPathValid = true;
            this.checkboxFramingError.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxFramingError.LabelSettings.ShowColon = false;
            this.checkboxFramingError.LabelSettings.Visible = false;
            this.checkboxFramingError.Location = new System.Drawing.Point(0, 388);
            this.checkboxFramingError.Name = "checkboxFramingError";
            this.checkboxFramingError.RootPathProvider = this;
            this.checkboxFramingError.Size = new System.Drawing.Size(392, 17);
            this.checkboxFramingError.TabIndex = 23;
            // 
            // checkboxCrcError
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxCrcError, true);
            this.checkboxCrcError.AutoSize = true;
            this.checkboxCrcError.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxCrcError.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxCrcError.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.CrcError");
            this.checkboxCrcError.DataPathValid = true;
            this.checkboxCrcError.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxCrcError.LabelSettings.ShowColon = false;
            this.checkboxCrcError.LabelSettings.Visible = false;
            this.checkboxCrcError.Location = new System.Drawing.Point(0, 371);
            this.checkboxCrcError.Name = "checkboxCrcError";
            this.checkboxCrcError.RootPathProvider = this;
            this.checkboxCrcError.Size = new System.Drawing.Size(392, 17);
            this.checkboxCrcError.TabIndex = 22;
            // 
            // seperator3
            // 
            this.seperator3.Dock = System.Windows.Forms.DockStyle.Top;
            this.seperator3.Location = new System.Drawing.Point(0, 355);
            this.seperator3.Name = "seperator3";
            this.seperator3.SeperatorAlign = System.Windows.Forms.AnchorStyles.None;
            this.seperator3.Size = new System.Drawing.Size(392, 16);
            this.seperator3.TabIndex = 21;
            // 
            // textboxTriggerLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxTriggerLevel, true);
            this.textboxTriggerLevel.AutoSize = true;
            this.textboxTriggerLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.GUI_OSZI_TRIGGER_LEVEL");
            this.textboxTriggerLevel.DataPathValid = true;
            this.textboxTriggerLevel.DisableCompleteControl = true;
            this.textboxTriggerLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxTriggerLevel.LabelSettings.Width = 140;
            this.textboxTriggerLevel.Location = new System.Drawing.Point(0, 335);
            this.textboxTriggerLevel.Name = "textboxTriggerLevel";
            this.textboxTriggerLevel.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(60, 0, 0, 0);
            this.textboxTriggerLevel.RootPathProvider = this;
            this.textboxTriggerLevel.Size = new System.Drawing.Size(392, 20);
            this.textboxTriggerLevel.TabIndex = 20;
            this.textboxTriggerLevel.TextboxOptions.Size = new System.Drawing.Size(117, 20);
            this.textboxTriggerLevel.TreatReadonlyAsDisabled = true;
            this.textboxTriggerLevel.UnitSettings.Visible = true;
            this.textboxTriggerLevel.UnitSettings.Width = 35;
            // 
            // checkboxTriggerLevel
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerLevel, true);
            this.checkboxTriggerLevel.AutoSize = true;
            this.checkboxTriggerLevel.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerLevel.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerLevel.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.InputLevel");
            this.checkboxTriggerLevel.DataPathValid = true;
            this.checkboxTriggerLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerLevel.LabelSettings.ShowColon = false;
            this.checkboxTriggerLevel.LabelSettings.Visible = false;
            this.checkboxTriggerLevel.Location = new System.Drawing.Point(0, 318);
            this.checkboxTriggerLevel.Name = "checkboxTriggerLevel";
            this.checkboxTriggerLevel.RootPathProvider = this;
            this.checkboxTriggerLevel.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerLevel.TabIndex = 19;
            // 
            // seperator2
            // 
            this.seperator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.seperator2.Location = new System.Drawing.Point(0, 302);
            this.seperator2.Name = "seperator2";
            this.seperator2.SeperatorAlign = System.Windows.Forms.AnchorStyles.None;
            this.seperator2.Size = new System.Drawing.Size(392, 16);
            this.seperator2.TabIndex = 18;
            // 
            // textboxTriggerAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.textboxTriggerAddress, true);
            this.textboxTriggerAddress.AutoSize = true;
            this.textboxTriggerAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_ADDRESS.TriggerAddress");
            this.textboxTriggerAddress.DataPathValid = true;
            this.textboxTriggerAddress.DisableCompleteControl = true;
            this.textboxTriggerAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.textboxTriggerAddress.LabelSettings.Width = 140;
            this.textboxTriggerAddress.Location = new System.Drawing.Point(0, 282);
            this.textboxTriggerAddress.Name = "textboxTriggerAddress";
            this.textboxTriggerAddress.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(60, 0, 0, 0);
            this.textboxTriggerAddress.RootPathProvider = this;
            this.textboxTriggerAddress.Size = new System.Drawing.Size(392, 20);
            this.textboxTriggerAddress.TabIndex = 17;
            this.textboxTriggerAddress.TextboxOptions.Size = new System.Drawing.Size(117, 20);
            this.textboxTriggerAddress.TreatReadonlyAsDisabled = true;
            this.textboxTriggerAddress.UnitSettings.Visible = true;
            this.textboxTriggerAddress.UnitSettings.Width = 35;
            // 
            // checkboxTriggerAllAdresses
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerAllAdresses, true);
            this.checkboxTriggerAllAdresses.AutoSize = true;
            this.checkboxTriggerAllAdresses.CheckboxOptions.Size = new System.Drawing.Size(348, 17);
            this.checkboxTriggerAllAdresses.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerAllAdresses.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_ADDRESS.AllAdresses");
            this.checkboxTriggerAllAdresses.DataPathValid = true;
            this.checkboxTriggerAllAdresses.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerAllAdresses.LabelSettings.ShowColon = false;
            this.checkboxTriggerAllAdresses.LabelSettings.Visible = false;
            this.checkboxTriggerAllAdresses.Location = new System.Drawing.Point(0, 265);
            this.checkboxTriggerAllAdresses.Name = "checkboxTriggerAllAdresses";
            this.checkboxTriggerAllAdresses.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(20, 0, 0, 0);
            this.checkboxTriggerAllAdresses.RootPathProvider = this;
            this.checkboxTriggerAllAdresses.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerAllAdresses.TabIndex = 16;
            // 
            // checkboxMeasurementAlarm
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxMeasurementAlarm, true);
            this.checkboxMeasurementAlarm.AutoSize = true;
            this.checkboxMeasurementAlarm.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxMeasurementAlarm.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxMeasurementAlarm.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.MeasurementAlarm");
            this.checkboxMeasurementAlarm.DataPathValid = true;
            this.checkboxMeasurementAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxMeasurementAlarm.LabelSettings.ShowColon = false;
            this.checkboxMeasurementAlarm.LabelSettings.Visible = false;
            this.checkboxMeasurementAlarm.Location = new System.Drawing.Point(0, 248);
            this.checkboxMeasurementAlarm.Name = "checkboxMeasurementAlarm";
            this.checkboxMeasurementAlarm.RootPathProvider = this;
            this.checkboxMeasurementAlarm.Size = new System.Drawing.Size(392, 17);
            this.checkboxMeasurementAlarm.TabIndex = 15;
            // 
            // checkboxMeasurementWarning
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxMeasurementWarning, true);
            this.checkboxMeasurementWarning.AutoSize = true;
            this.checkboxMeasurementWarning.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxMeasurementWarning.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxMeasurementWarning.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.MeasurementWarning");
            this.checkboxMeasurementWarning.DataPathValid = true;
            this.checkboxMeasurementWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxMeasurementWarning.LabelSettings.ShowColon = false;
            this.checkboxMeasurementWarning.LabelSettings.Visible = false;
            this.checkboxMeasurementWarning.Location = new System.Drawing.Point(0, 231);
            this.checkboxMeasurementWarning.Name = "checkboxMeasurementWarning";
            this.checkboxMeasurementWarning.RootPathProvider = this;
            this.checkboxMeasurementWarning.Size = new System.Drawing.Size(392, 17);
            this.checkboxMeasurementWarning.TabIndex = 14;
            // 
            // checkboxTriggerPAMissingPassTokenResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerPAMissingPassTokenResponseFromAddress, true);
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.AutoSize = true;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.PAMissingPassTokenResponseFromAddress");
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.Location = new System.Drawing.Point(0, 214);
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.Name = "checkboxTriggerPAMissingPassTokenResponseFromAddress";
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerPAMissingPassTokenResponseFromAddress.TabIndex = 13;
            // 
            // checkboxTriggerPAPassTokenToAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerPAPassTokenToAddress, true);
            this.checkboxTriggerPAPassTokenToAddress.AutoSize = true;
            this.checkboxTriggerPAPassTokenToAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerPAPassTokenToAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerPAPassTokenToAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.PAPassTokenToAddress");
            this.checkboxTriggerPAPassTokenToAddress.DataPathValid = true;
            this.checkboxTriggerPAPassTokenToAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerPAPassTokenToAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerPAPassTokenToAddress.LabelSettings.Visible = false;
            this.checkboxTriggerPAPassTokenToAddress.Location = new System.Drawing.Point(0, 197);
            this.checkboxTriggerPAPassTokenToAddress.Name = "checkboxTriggerPAPassTokenToAddress";
            this.checkboxTriggerPAPassTokenToAddress.RootPathProvider = this;
            this.checkboxTriggerPAPassTokenToAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerPAPassTokenToAddress.TabIndex = 12;
            // 
            // checkboxTriggerPAMissingResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerPAMissingResponseFromAddress, true);
            this.checkboxTriggerPAMissingResponseFromAddress.AutoSize = true;
            this.checkboxTriggerPAMissingResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerPAMissingResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerPAMissingResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.PAMissingResponseFromAddress");
            this.checkboxTriggerPAMissingResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerPAMissingResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerPAMissingResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerPAMissingResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerPAMissingResponseFromAddress.Location = new System.Drawing.Point(0, 180);
            this.checkboxTriggerPAMissingResponseFromAddress.Name = "checkboxTriggerPAMissingResponseFromAddress";
            this.checkboxTriggerPAMissingResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerPAMissingResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerPAMissingResponseFromAddress.TabIndex = 11;
            // 
            // checkboxTriggerPAResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerPAResponseFromAddress, true);
            this.checkboxTriggerPAResponseFromAddress.AutoSize = true;
            this.checkboxTriggerPAResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerPAResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerPAResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.PAResponseFromAddress");
            this.checkboxTriggerPAResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerPAResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerPAResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerPAResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerPAResponseFromAddress.Location = new System.Drawing.Point(0, 163);
            this.checkboxTriggerPAResponseFromAddress.Name = "checkboxTriggerPAResponseFromAddress";
            this.checkboxTriggerPAResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerPAResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerPAResponseFromAddress.TabIndex = 10;
            // 
            // checkboxTriggerPARequestFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerPARequestFromAddress, true);
            this.checkboxTriggerPARequestFromAddress.AutoSize = true;
            this.checkboxTriggerPARequestFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerPARequestFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerPARequestFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.PARequestFromAddress");
            this.checkboxTriggerPARequestFromAddress.DataPathValid = true;
            this.checkboxTriggerPARequestFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerPARequestFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerPARequestFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerPARequestFromAddress.Location = new System.Drawing.Point(0, 146);
            this.checkboxTriggerPARequestFromAddress.Name = "checkboxTriggerPARequestFromAddress";
            this.checkboxTriggerPARequestFromAddress.RootPathProvider = this;
            this.checkboxTriggerPARequestFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerPARequestFromAddress.TabIndex = 9;
            // 
            // checkboxTriggerFFTransferLasToAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFTransferLasToAddress, true);
            this.checkboxTriggerFFTransferLasToAddress.AutoSize = true;
            this.checkboxTriggerFFTransferLasToAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFTransferLasToAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFTransferLasToAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFTransferLasToAddress");
            this.checkboxTriggerFFTransferLasToAddress.DataPathValid = true;
            this.checkboxTriggerFFTransferLasToAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFTransferLasToAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFTransferLasToAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFTransferLasToAddress.Location = new System.Drawing.Point(0, 129);
            this.checkboxTriggerFFTransferLasToAddress.Name = "checkboxTriggerFFTransferLasToAddress";
            this.checkboxTriggerFFTransferLasToAddress.RootPathProvider = this;
            this.checkboxTriggerFFTransferLasToAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFTransferLasToAddress.TabIndex = 8;
            // 
            // checkboxTriggerFFClaimLasFromAdress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFClaimLasFromAdress, true);
            this.checkboxTriggerFFClaimLasFromAdress.AutoSize = true;
            this.checkboxTriggerFFClaimLasFromAdress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFClaimLasFromAdress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFClaimLasFromAdress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFClaimLasFromAdress");
            this.checkboxTriggerFFClaimLasFromAdress.DataPathValid = true;
            this.checkboxTriggerFFClaimLasFromAdress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFClaimLasFromAdress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFClaimLasFromAdress.LabelSettings.Visible = false;
            this.checkboxTriggerFFClaimLasFromAdress.Location = new System.Drawing.Point(0, 112);
            this.checkboxTriggerFFClaimLasFromAdress.Name = "checkboxTriggerFFClaimLasFromAdress";
            this.checkboxTriggerFFClaimLasFromAdress.RootPathProvider = this;
            this.checkboxTriggerFFClaimLasFromAdress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFClaimLasFromAdress.TabIndex = 7;
            // 
            // checkboxTriggerFFMissingProbeResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFMissingProbeResponseFromAddress, true);
            this.checkboxTriggerFFMissingProbeResponseFromAddress.AutoSize = true;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFMissingProbeResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFMissingProbeResponseFromAddress");
            this.checkboxTriggerFFMissingProbeResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.Location = new System.Drawing.Point(0, 95);
            this.checkboxTriggerFFMissingProbeResponseFromAddress.Name = "checkboxTriggerFFMissingProbeResponseFromAddress";
            this.checkboxTriggerFFMissingProbeResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerFFMissingProbeResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFMissingProbeResponseFromAddress.TabIndex = 6;
            // 
            // checkboxTriggerFFProbeResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFProbeResponseFromAddress, true);
            this.checkboxTriggerFFProbeResponseFromAddress.AutoSize = true;
            this.checkboxTriggerFFProbeResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFProbeResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFProbeResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFProbeResponseFromAddress");
            this.checkboxTriggerFFProbeResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerFFProbeResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFProbeResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFProbeResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFProbeResponseFromAddress.Location = new System.Drawing.Point(0, 78);
            this.checkboxTriggerFFProbeResponseFromAddress.Name = "checkboxTriggerFFProbeResponseFromAddress";
            this.checkboxTriggerFFProbeResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerFFProbeResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFProbeResponseFromAddress.TabIndex = 5;
            // 
            // checkboxTriggerFFMissingPassTokenResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFMissingPassTokenResponseFromAddress, true);
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.AutoSize = true;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFMissingPassTokenResponseFromAddress");
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.Location = new System.Drawing.Point(0, 61);
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.Name = "checkboxTriggerFFMissingPassTokenResponseFromAddress";
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFMissingPassTokenResponseFromAddress.TabIndex = 4;
            // 
            // checkboxTriggerFFPassTokenResponseFromAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFPassTokenResponseFromAddress, true);
            this.checkboxTriggerFFPassTokenResponseFromAddress.AutoSize = true;
            this.checkboxTriggerFFPassTokenResponseFromAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFPassTokenResponseFromAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFPassTokenResponseFromAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFPassTokenResponseFromAddress");
            this.checkboxTriggerFFPassTokenResponseFromAddress.DataPathValid = true;
            this.checkboxTriggerFFPassTokenResponseFromAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFPassTokenResponseFromAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFPassTokenResponseFromAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFPassTokenResponseFromAddress.Location = new System.Drawing.Point(0, 44);
            this.checkboxTriggerFFPassTokenResponseFromAddress.Name = "checkboxTriggerFFPassTokenResponseFromAddress";
            this.checkboxTriggerFFPassTokenResponseFromAddress.RootPathProvider = this;
            this.checkboxTriggerFFPassTokenResponseFromAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFPassTokenResponseFromAddress.TabIndex = 3;
            // 
            // checkboxTriggerFFProbeNodeToAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFProbeNodeToAddress, true);
            this.checkboxTriggerFFProbeNodeToAddress.AutoSize = true;
            this.checkboxTriggerFFProbeNodeToAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFProbeNodeToAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFProbeNodeToAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFProbeNodeToAddress");
            this.checkboxTriggerFFProbeNodeToAddress.DataPathValid = true;
            this.checkboxTriggerFFProbeNodeToAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFProbeNodeToAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFProbeNodeToAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFProbeNodeToAddress.Location = new System.Drawing.Point(0, 27);
            this.checkboxTriggerFFProbeNodeToAddress.Name = "checkboxTriggerFFProbeNodeToAddress";
            this.checkboxTriggerFFProbeNodeToAddress.RootPathProvider = this;
            this.checkboxTriggerFFProbeNodeToAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFProbeNodeToAddress.TabIndex = 2;
            // 
            // checkboxTriggerFFPassTokenToAddress
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.checkboxTriggerFFPassTokenToAddress, true);
            this.checkboxTriggerFFPassTokenToAddress.AutoSize = true;
            this.checkboxTriggerFFPassTokenToAddress.CheckboxOptions.Size = new System.Drawing.Size(368, 17);
            this.checkboxTriggerFFPassTokenToAddress.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.None;
            this.checkboxTriggerFFPassTokenToAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("RecordSettings.C_OSZI_TRIGGER_EVENT.FFPassTokenToAddress");
            this.checkboxTriggerFFPassTokenToAddress.DataPathValid = true;
            this.checkboxTriggerFFPassTokenToAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxTriggerFFPassTokenToAddress.LabelSettings.ShowColon = false;
            this.checkboxTriggerFFPassTokenToAddress.LabelSettings.Visible = false;
            this.checkboxTriggerFFPassTokenToAddress.Location = new System.Drawing.Point(0, 10);
            this.checkboxTriggerFFPassTokenToAddress.Name = "checkboxTriggerFFPassTokenToAddress";
            this.checkboxTriggerFFPassTokenToAddress.RootPathProvider = this;
            this.checkboxTriggerFFPassTokenToAddress.Size = new System.Drawing.Size(392, 17);
            this.checkboxTriggerFFPassTokenToAddress.TabIndex = 1;
            // 
            // OscilloscopeRecordSettingsTriggerEvents
            // 
            this.Controls.Add(this.sectionTriggerEvents);
            this.Name = "OscilloscopeRecordSettingsTriggerEvents";
            this.Size = new System.Drawing.Size(400, 500);

            ((System.ComponentModel.ISupportInitialize)(this.sectionTriggerEvents)).EndInit();
            this.sectionTriggerEvents.ResumeLayout(false);
            this.sectionTriggerEvents.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.checkboxFramingError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxCrcError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textboxTriggerAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerAllAdresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxMeasurementAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxMeasurementWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAMissingPassTokenResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAPassTokenToAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAMissingResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPAResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerPARequestFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFTransferLasToAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFClaimLasFromAdress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFMissingProbeResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFProbeResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFMissingPassTokenResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFPassTokenResponseFromAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFProbeNodeToAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxTriggerFFPassTokenToAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionTriggerEvents;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxFramingError;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxCrcError;
        private PrireLin.Components.GUI.NativeControls.Seperator seperator3;
        private PrireLin.Frameworks.GUIBase.StandardControls.FloatTextbox textboxTriggerLevel;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerLevel;
        private PrireLin.Components.GUI.NativeControls.Seperator seperator2;
        private PrireLin.Frameworks.GUIBase.StandardControls.IntegerTextbox textboxTriggerAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerAllAdresses;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxMeasurementAlarm;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxMeasurementWarning;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerPAMissingPassTokenResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerPAPassTokenToAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerPAMissingResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerPAResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerPARequestFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFTransferLasToAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFClaimLasFromAdress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFMissingProbeResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFProbeResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFMissingPassTokenResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFPassTokenResponseFromAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFProbeNodeToAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxTriggerFFPassTokenToAddress;
    }
}
