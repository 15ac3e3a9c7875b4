namespace Briririx.Fdh1.Gui.FailureMarginTest
{
    partial class FailureMarginTestGui
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.wizardFailureMarginTest = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
            this.defaultWizardPageStart = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.parameterSectionStartOptions = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.booleanCheckboxCheckNoise = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.parameterSectionStartSegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.advancedPanelSelectSegment = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.advancedButtonSelectSegment = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.stringTextboxSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            this.defaultWizardPageFieldDevices = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.deviceList = new Briririx.Adm.Controls.Monitoring.DeviceList();
            this.progressWizardPageRecordSnapshot = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.progressWizardPageTesting = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.defaultWizardPageResult = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            this.enumPictureboxResult = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            this.universalLabelResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.progressWizardPageCancel = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            this.panelContent.SuspendLayout();
            this.wizardFailureMarginTest.SuspendLayout();
            this.defaultWizardPageStart.PanelContent.SuspendLayout();
            this.defaultWizardPageStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionStartOptions)).BeginInit();
            this.parameterSectionStartOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCheckNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionStartSegmentConfiguration)).BeginInit();
            this.parameterSectionStartSegmentConfiguration.SuspendLayout();
            this.advancedPanelSelectSegment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).BeginInit();
            this.defaultWizardPageFieldDevices.PanelContent.SuspendLayout();
            this.defaultWizardPageFieldDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).BeginInit();
            this.progressWizardPageRecordSnapshot.SuspendLayout();
            this.progressWizardPageTesting.SuspendLayout();
            this.defaultWizardPageResult.PanelContent.SuspendLayout();
            this.defaultWizardPageResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelResult)).BeginInit();
            this.progressWizardPageCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Device;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(700, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(700, 0);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(611, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.wizardFailureMarginTest);
            this.panelContent.Location = new System.Drawing.Point(0, 35);
            this.panelContent.Size = new System.Drawing.Size(700, 402);
            // 
            // panelActionArea
            // 
            this.panelActionArea.Location = new System.Drawing.Point(0, 437);
            this.panelActionArea.Size = new System.Drawing.Size(700, 40);
            this.panelActionArea.Visible = false;
            // 
            // wizardFailureMarginTest
            // 
            this.wizardFailureMarginTest.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.wizardFailureMarginTest, true);
            this.wizardFailureMarginTest.Name = "wizardFailureMarginTest";
            this.wizardFailureMarginTest.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            this.defaultWizardPageStart,
            this.defaultWizardPageFieldDevices,
            this.progressWizardPageRecordSnapshot,
            this.progressWizardPageTesting,
            this.defaultWizardPageResult,
            this.progressWizardPageCancel});
            this.wizardFailureMarginTest.Size = new System.Drawing.Size(700, 402);
            this.wizardFailureMarginTest.TabIndex = 0;
            // 
            // defaultWizardPageStart
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageStart, true);
            this.defaultWizardPageStart.AutoScroll = true;
            this.defaultWizardPageStart.Location = new System.Drawing.Point(0, 0);
            this.defaultWizardPageStart.Name = "defaultWizardPageStart";
            // 
            // defaultWizardPageStart.PanelContent
            // 
            this.defaultWizardPageStart.PanelContent.Controls.Add(this.parameterSectionStartOptions);
            this.defaultWizardPageStart.PanelContent.Controls.Add(this.parameterSectionStartSegmentConfiguration);
            this.defaultWizardPageStart.PanelContent.Margin = new System.Windows.Forms.Padding(8);
            this.defaultWizardPageStart.Size = new System.Drawing.Size(700, 354);
            this.defaultWizardPageStart.TabIndex = 1;
            // 
            // parameterSectionStartOptions
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionStartOptions, true);
            this.parameterSectionStartOptions.AutoSize = true;
            this.parameterSectionStartOptions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionStartOptions.Controls.Add(this.booleanCheckboxCheckNoise);
            this.parameterSectionStartOptions.DataPathValid = true;
            this.parameterSectionStartOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionStartOptions.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionStartOptions.HeaderCaption.Text = "Options";
            this.parameterSectionStartOptions.Location = new System.Drawing.Point(0, 88);
            this.parameterSectionStartOptions.Name = "parameterSectionStartOptions";
            this.parameterSectionStartOptions.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionStartOptions.Size = new System.Drawing.Size(684, 54);
            this.parameterSectionStartOptions.TabIndex = 3;
            // 
            // booleanCheckboxCheckNoise
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxCheckNoise, true);
            this.booleanCheckboxCheckNoise.AutoSize = true;
            this.booleanCheckboxCheckNoise.CheckboxOptions.Size = new System.Drawing.Size(652, 17);
            this.booleanCheckboxCheckNoise.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.CheckboxLabel;
            this.booleanCheckboxCheckNoise.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FailureMarginTest.CheckNoise");
            this.booleanCheckboxCheckNoise.DataPathValid = true;
            this.booleanCheckboxCheckNoise.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxCheckNoise.LabelSettings.Visible = false;
            this.booleanCheckboxCheckNoise.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxCheckNoise, true);
            this.booleanCheckboxCheckNoise.Name = "booleanCheckboxCheckNoise";
            this.booleanCheckboxCheckNoise.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Deactivated;
            this.booleanCheckboxCheckNoise.Size = new System.Drawing.Size(652, 17);
            this.booleanCheckboxCheckNoise.TabIndex = 6;
            // 
            // parameterSectionStartSegmentConfiguration
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.parameterSectionStartSegmentConfiguration, true);
            this.parameterSectionStartSegmentConfiguration.AutoSize = true;
            this.parameterSectionStartSegmentConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionStartSegmentConfiguration.Controls.Add(this.advancedPanelSelectSegment);
            this.parameterSectionStartSegmentConfiguration.Controls.Add(this.stringTextboxSegmentTag);
            this.parameterSectionStartSegmentConfiguration.DataPathValid = true;
            this.parameterSectionStartSegmentConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionStartSegmentConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionStartSegmentConfiguration.HeaderCaption.Text = "General";
            this.parameterSectionStartSegmentConfiguration.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionStartSegmentConfiguration.Name = "parameterSectionStartSegmentConfiguration";
            this.parameterSectionStartSegmentConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.parameterSectionStartSegmentConfiguration.Size = new System.Drawing.Size(684, 88);
            this.parameterSectionStartSegmentConfiguration.TabIndex = 1;
            // 
            // advancedPanelSelectSegment
            // 
            this.advancedPanelSelectSegment.AutoSize = true;
            this.advancedPanelSelectSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedPanelSelectSegment.Controls.Add(this.advancedButtonSelectSegment);
            this.advancedPanelSelectSegment.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanelSelectSegment.Location = new System.Drawing.Point(16, 49);
            this.advancedPanelSelectSegment.Name = "advancedPanelSelectSegment";
            this.advancedPanelSelectSegment.Size = new System.Drawing.Size(652, 23);
            this.advancedPanelSelectSegment.TabIndex = 4;
            // 
            // advancedButtonSelectSegment
            // 
            this.advancedButtonSelectSegment.AutoSize = true;
            this.advancedButtonSelectSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedButtonSelectSegment.Location = new System.Drawing.Point(180, 0);
            this.advancedButtonSelectSegment.Name = "advancedButtonSelectSegment";
            this.advancedButtonSelectSegment.Size = new System.Drawing.Size(300, 23);
            this.advancedButtonSelectSegment.TabIndex = 3;
            this.advancedButtonSelectSegment.Text = "Select Segment";
            this.advancedButtonSelectSegment.UseVisualStyleBackColor = true;
            this.advancedButtonSelectSegment.Click += new System.EventHandler(this.AdvancedButtonSelectSegmentClick);
            // 
            // stringTextboxSegmentTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.stringTextboxSegmentTag, true);
            this.stringTextboxSegmentTag.AutoSize = true;
            this.stringTextboxSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Snapshot.Segment.TAG");
            this.stringTextboxSegmentTag.DataPathValid = true;
            this.stringTextboxSegmentTag.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.CodiaDatabase;
            this.stringTextboxSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.stringTextboxSegmentTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.stringTextboxSegmentTag, true);
            this.stringTextboxSegmentTag.Name = "stringTextboxSegmentTag";
            this.stringTextboxSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.stringTextboxSegmentTag.RootPathProvider = this.parameterSectionStartSegmentConfiguration;
            this.stringTextboxSegmentTag.Size = new System.Drawing.Size(652, 28);
            this.stringTextboxSegmentTag.TabIndex = 2;
            this.stringTextboxSegmentTag.TextboxOptions.Size = new System.Drawing.Size(470, 20);
            // 
            // defaultWizardPageFieldDevices
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageFieldDevices, true);
            this.defaultWizardPageFieldDevices.Location = new System.Drawing.Point(0, 0);
            this.defaultWizardPageFieldDevices.Name = "defaultWizardPageFieldDevices";
            // 
            // defaultWizardPageFieldDevices.PanelContent
            // 
            this.defaultWizardPageFieldDevices.PanelContent.AutoScroll = true;
            this.defaultWizardPageFieldDevices.PanelContent.Controls.Add(this.deviceList);
            this.defaultWizardPageFieldDevices.Size = new System.Drawing.Size(700, 354);
            this.defaultWizardPageFieldDevices.TabIndex = 11;
            // 
            // deviceList
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.deviceList, true);
            this.deviceList.AutoSize = true;
            this.deviceList.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment");
            this.deviceList.DataPathValid = true;
            this.deviceList.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceList.Location = new System.Drawing.Point(16, 8);
            this.guiManager.SetManagedByGuiFramework(this.deviceList, true);
            this.deviceList.Margin = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.deviceList.Name = "deviceList";
            this.deviceList.Size = new System.Drawing.Size(668, 64);
            this.deviceList.TabIndex = 1;
            // 
            // progressWizardPageRecordSnapshot
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageRecordSnapshot, true);
            this.progressWizardPageRecordSnapshot.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageRecordSnapshot.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressWizardPageRecordSnapshot, true);
            this.progressWizardPageRecordSnapshot.Name = "progressWizardPageRecordSnapshot";
            this.progressWizardPageRecordSnapshot.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageRecordSnapshot.Size = new System.Drawing.Size(700, 354);
            this.progressWizardPageRecordSnapshot.TabIndex = 3;
            // 
            // progressWizardPageTesting
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageTesting, true);
            this.progressWizardPageTesting.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageTesting.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressWizardPageTesting, true);
            this.progressWizardPageTesting.Name = "progressWizardPageTesting";
            this.progressWizardPageTesting.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageTesting.Size = new System.Drawing.Size(840, 408);
            this.progressWizardPageTesting.TabIndex = 13;
            // 
            // defaultWizardPageResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.defaultWizardPageResult, true);
            this.defaultWizardPageResult.Location = new System.Drawing.Point(0, 0);
            this.defaultWizardPageResult.Name = "defaultWizardPageResult";
            // 
            // defaultWizardPageResult.PanelContent
            // 
            this.defaultWizardPageResult.PanelContent.Controls.Add(this.enumPictureboxResult);
            this.defaultWizardPageResult.PanelContent.Controls.Add(this.universalLabelResult);
            this.defaultWizardPageResult.PanelContent.Padding = new System.Windows.Forms.Padding(16);
            this.defaultWizardPageResult.Size = new System.Drawing.Size(1024, 622);
            this.defaultWizardPageResult.TabIndex = 5;
            // 
            // enumPictureboxResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumPictureboxResult, true);
            this.enumPictureboxResult.AutoSize = true;
            this.enumPictureboxResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FailureMarginTest.Result");
            this.enumPictureboxResult.DataPathValid = true;
            this.enumPictureboxResult.LabelSettings.Visible = false;
            this.enumPictureboxResult.Location = new System.Drawing.Point(24, 16);
            this.guiManager.SetManagedByGuiFramework(this.enumPictureboxResult, true);
            this.enumPictureboxResult.Name = "enumPictureboxResult";
            this.enumPictureboxResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Deactivated;
            this.enumPictureboxResult.Size = new System.Drawing.Size(80, 16);
            this.enumPictureboxResult.TabIndex = 0;
            // 
            // universalLabelResult
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelResult, true);
            this.universalLabelResult.AutoSize = true;
            this.universalLabelResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("FailureMarginTest.Result");
            this.universalLabelResult.DataPathValid = true;
            this.universalLabelResult.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.CodiaDatabase;
            this.universalLabelResult.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.ProcedureResultValue;
            this.universalLabelResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelResult.LabelOptions.MultiLine = true;
            this.universalLabelResult.LabelOptions.Size = new System.Drawing.Size(14, 13);
            this.universalLabelResult.LabelSettings.Visible = false;
            this.universalLabelResult.Location = new System.Drawing.Point(120, 16);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelResult, true);
            this.universalLabelResult.Margin = new System.Windows.Forms.Padding(104, 0, 0, 0);
            this.universalLabelResult.Name = "universalLabelResult";
            this.universalLabelResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Deactivated;
            this.universalLabelResult.Size = new System.Drawing.Size(14, 13);
            this.universalLabelResult.TabIndex = 1;
            // 
            // progressWizardPageCancel
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.progressWizardPageCancel, true);
            this.progressWizardPageCancel.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageCancel.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.progressWizardPageCancel, true);
            this.progressWizardPageCancel.Name = "progressWizardPageCancel";
            this.progressWizardPageCancel.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            this.progressWizardPageCancel.Size = new System.Drawing.Size(1024, 622);
            this.progressWizardPageCancel.TabIndex = 9;
            // 
            // FailureMarginTestGui
            // 
            this.Name = "FailureMarginTestGui";
            this.Size = new System.Drawing.Size(700, 500);
            this.panelContent.ResumeLayout(false);
            this.wizardFailureMarginTest.ResumeLayout(false);
            this.defaultWizardPageStart.PanelContent.ResumeLayout(false);
            this.defaultWizardPageStart.PanelContent.PerformLayout();
            this.defaultWizardPageStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionStartOptions)).EndInit();
            this.parameterSectionStartOptions.ResumeLayout(false);
            this.parameterSectionStartOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCheckNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionStartSegmentConfiguration)).EndInit();
            this.parameterSectionStartSegmentConfiguration.ResumeLayout(false);
            this.parameterSectionStartSegmentConfiguration.PerformLayout();
            this.advancedPanelSelectSegment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stringTextboxSegmentTag)).EndInit();
            this.defaultWizardPageFieldDevices.PanelContent.ResumeLayout(false);
            this.defaultWizardPageFieldDevices.PanelContent.PerformLayout();
            this.defaultWizardPageFieldDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).EndInit();
            this.progressWizardPageRecordSnapshot.ResumeLayout(false);
            this.progressWizardPageTesting.ResumeLayout(false);
            this.defaultWizardPageResult.PanelContent.ResumeLayout(false);
            this.defaultWizardPageResult.PanelContent.PerformLayout();
            this.defaultWizardPageResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelResult)).EndInit();
            this.progressWizardPageCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizardFailureMarginTest;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageStart;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageRecordSnapshot;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageCancel;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionStartSegmentConfiguration;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelSelectSegment;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton advancedButtonSelectSegment;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxSegmentTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionStartOptions;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxCheckNoise;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageFieldDevices;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageTesting;
        private Briririx.Adm.Controls.Monitoring.DeviceList deviceList;
    }
}
