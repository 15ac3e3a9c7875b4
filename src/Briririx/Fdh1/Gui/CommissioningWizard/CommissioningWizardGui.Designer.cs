namespace Briririx.Fdh1.Gui.CommissioningWizard
{
    partial class CommissioningWizardGui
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            wizardCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard();
            defaultWizardPageStart = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            dataPathPanelTopology = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            parameterSectionStartTopology = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            fdh1ExpertTopology = new Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology();
            parameterSectionStartOptions = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            booleanCheckboxReadDeviceInfo = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            booleanCheckboxOsciRecords = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            parameterSectionStartSegmentConfiguration = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            advancedPanelSelectSegment = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            advancedButtonSelectSegment = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            stringTextboxSegmentTag = new PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox();
            progressWizardPageInitFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            defaultWizardPageFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            dataPathPanelFieldDeviceTagging = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            fieldDeviceTagging = new Briririx.Adm.Controls.Commissioning.FieldDeviceTagging();
            progressWizardPageInitMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            defaultWizardMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            extendedTabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            extendedTabPageOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            dataPathPanelMonitoringOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            expertDiagnosticsSection = new Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection();
            overallQualityStatus1 = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
            dataPathProviderMonitoring = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent(components);
            extendedTabPageDetailView = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            dataPathPanelMonitoringDetails = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            segmentMeasurements = new Briririx.Adm.Controls.Monitoring.SegmentMeasurements();
            systemMeasurements = new Briririx.Adm.Controls.Monitoring.SystemMeasurements();
            overallQualityStatus2 = new Briririx.Adm.Controls.Monitoring.OverallQualityStatus();
            segmentDeviceDetailsView = new Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView();
            extendedTabPageDeviceSignalLevels = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            dataPathPanelMonitoringDeviceSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            deviceSignalLevels = new Briririx.Adm.Controls.Monitoring.DeviceSignalLevels();
            progressWizardPageSnapshot = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            defaultWizardPageSnapshotOverview = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            snapshotOverview = new Briririx.Adm.Controls.Commissioning.SnapshotOverview();
            defaultWizardPageCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage();
            dataPathPanelCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            parameterSectionCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            advancedPanelCommissioningResult = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            enumPictureboxCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            universalLabelCommissioningResult = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            progressWizardPageCancelCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage();
            panelContent.SuspendLayout();
            wizardCommissioning.SuspendLayout();
            defaultWizardPageStart.PanelContent.SuspendLayout();
            defaultWizardPageStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelTopology)).BeginInit();
            dataPathPanelTopology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartTopology)).BeginInit();
            parameterSectionStartTopology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fdh1ExpertTopology)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartOptions)).BeginInit();
            parameterSectionStartOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(booleanCheckboxReadDeviceInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(booleanCheckboxOsciRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartSegmentConfiguration)).BeginInit();
            parameterSectionStartSegmentConfiguration.SuspendLayout();
            advancedPanelSelectSegment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(stringTextboxSegmentTag)).BeginInit();
            progressWizardPageInitFieldDeviceTagging.SuspendLayout();
            defaultWizardPageFieldDeviceTagging.PanelContent.SuspendLayout();
            defaultWizardPageFieldDeviceTagging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelFieldDeviceTagging)).BeginInit();
            dataPathPanelFieldDeviceTagging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fieldDeviceTagging)).BeginInit();
            progressWizardPageInitMonitoring.SuspendLayout();
            defaultWizardMonitoring.PanelContent.SuspendLayout();
            defaultWizardMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(extendedTabControl)).BeginInit();
            extendedTabControl.SuspendLayout();
            extendedTabPageOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringOverview)).BeginInit();
            dataPathPanelMonitoringOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(expertDiagnosticsSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overallQualityStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataPathProviderMonitoring)).BeginInit();
            extendedTabPageDetailView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringDetails)).BeginInit();
            dataPathPanelMonitoringDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(segmentMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(systemMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overallQualityStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(segmentDeviceDetailsView)).BeginInit();
            extendedTabPageDeviceSignalLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringDeviceSignalLevel)).BeginInit();
            dataPathPanelMonitoringDeviceSignalLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(deviceSignalLevels)).BeginInit();
            progressWizardPageSnapshot.SuspendLayout();
            defaultWizardPageSnapshotOverview.PanelContent.SuspendLayout();
            defaultWizardPageSnapshotOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(snapshotOverview)).BeginInit();
            defaultWizardPageCommissioningResult.PanelContent.SuspendLayout();
            defaultWizardPageCommissioningResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelCommissioningResult)).BeginInit();
            dataPathPanelCommissioningResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionCommissioningResult)).BeginInit();
            parameterSectionCommissioningResult.SuspendLayout();
            advancedPanelCommissioningResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(enumPictureboxCommissioningResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(universalLabelCommissioningResult)).BeginInit();
            progressWizardPageCancelCommissioning.SuspendLayout();
            SuspendLayout();
            //
            // guiManager
            //
            guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Standard;
            //
            // messageArea
            //
            messageArea.Size = new System.Drawing.Size(710, 9);
            //
            // panelIdentificationArea
            //
            panelIdentificationArea.Size = new System.Drawing.Size(710, 54);
            //
            // panelUserToolbar
            //
            panelUserToolbar.Size = new System.Drawing.Size(621, 25);
            //
            // panelContent
            //
            panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panelContent.Controls.Add(wizardCommissioning);
            panelContent.Location = new System.Drawing.Point(0, 89);
            panelContent.Size = new System.Drawing.Size(710, 528);
            //
            // panelActionArea
            //
            panelActionArea.Location = new System.Drawing.Point(0, 617);
            panelActionArea.Size = new System.Drawing.Size(710, 0);
            panelActionArea.Visible = false;
            //
            // wizardCommissioning
            //
            wizardCommissioning.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(wizardCommissioning, true);
            wizardCommissioning.Name = "wizardCommissioning";
            wizardCommissioning.Pages.AddRange(new PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage[] {
            defaultWizardPageStart,
            progressWizardPageInitFieldDeviceTagging,
            defaultWizardPageFieldDeviceTagging,
            progressWizardPageInitMonitoring,
            defaultWizardMonitoring,
            progressWizardPageSnapshot,
            defaultWizardPageSnapshotOverview,
            defaultWizardPageCommissioningResult,
            progressWizardPageCancelCommissioning});
            wizardCommissioning.Size = new System.Drawing.Size(708, 526);
            wizardCommissioning.TabIndex = 0;
            //
            // defaultWizardPageStart
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardPageStart, true);
            defaultWizardPageStart.Location = new System.Drawing.Point(0, 0);
            defaultWizardPageStart.Name = "defaultWizardPageStart";
            //
            // defaultWizardPageStart.PanelContent
            //
            defaultWizardPageStart.PanelContent.AutoScroll = true;
            defaultWizardPageStart.PanelContent.Controls.Add(dataPathPanelTopology);
            defaultWizardPageStart.Size = new System.Drawing.Size(708, 478);
            defaultWizardPageStart.StepDescription = "Description";
            defaultWizardPageStart.StepTitle = "Title";
            defaultWizardPageStart.TabIndex = 1;
            //
            // dataPathPanelTopology
            //
            dataPathPanelTopology.AutoSize = true;
            dataPathPanelTopology.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelTopology.Controls.Add(parameterSectionStartTopology);
            dataPathPanelTopology.Controls.Add(parameterSectionStartOptions);
            dataPathPanelTopology.Controls.Add(parameterSectionStartSegmentConfiguration);
            dataPathPanelTopology.Location = new System.Drawing.Point(0, 0);
            dataPathPanelTopology.Name = "dataPathPanelTopology";
            dataPathPanelTopology.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelTopology.Size = new System.Drawing.Size(700, 496);
            dataPathPanelTopology.TabIndex = 0;
            //
            // parameterSectionStartTopology
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionStartTopology, true);
            parameterSectionStartTopology.AutoSize = true;
            parameterSectionStartTopology.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            parameterSectionStartTopology.Controls.Add(fdh1ExpertTopology);
            parameterSectionStartTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotTopology");
            parameterSectionStartTopology.DataPathValid = true;
            parameterSectionStartTopology.Dock = System.Windows.Forms.DockStyle.Top;
            parameterSectionStartTopology.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            parameterSectionStartTopology.HeaderCaption.Text = "Topology Settings";
            parameterSectionStartTopology.Location = new System.Drawing.Point(8, 175);
            parameterSectionStartTopology.Name = "parameterSectionStartTopology";
            parameterSectionStartTopology.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            parameterSectionStartTopology.RootPathProvider = dataPathPanelTopology;
            parameterSectionStartTopology.Size = new System.Drawing.Size(684, 313);
            parameterSectionStartTopology.TabIndex = 3;
            //
            // fdh1ExpertTopology
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(fdh1ExpertTopology, true);
            fdh1ExpertTopology.AutoSize = true;
            fdh1ExpertTopology.DataPathValid = true;
            fdh1ExpertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            fdh1ExpertTopology.Location = new System.Drawing.Point(16, 21);
            guiManager.SetManagedByGuiFramework(fdh1ExpertTopology, true);
            fdh1ExpertTopology.Name = "fdh1ExpertTopology";
            fdh1ExpertTopology.RootPathProvider = parameterSectionStartTopology;
            fdh1ExpertTopology.Size = new System.Drawing.Size(652, 276);
            fdh1ExpertTopology.TabIndex = 3;
            //
            // parameterSectionStartOptions
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionStartOptions, true);
            parameterSectionStartOptions.AutoSize = true;
            parameterSectionStartOptions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            parameterSectionStartOptions.Controls.Add(booleanCheckboxReadDeviceInfo);
            parameterSectionStartOptions.Controls.Add(booleanCheckboxOsciRecords);
            parameterSectionStartOptions.DataPathValid = true;
            parameterSectionStartOptions.Dock = System.Windows.Forms.DockStyle.Top;
            parameterSectionStartOptions.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            parameterSectionStartOptions.HeaderCaption.Text = "Options";
            parameterSectionStartOptions.Location = new System.Drawing.Point(8, 96);
            parameterSectionStartOptions.Name = "parameterSectionStartOptions";
            parameterSectionStartOptions.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            parameterSectionStartOptions.RootPathProvider = dataPathPanelTopology;
            parameterSectionStartOptions.Size = new System.Drawing.Size(684, 79);
            parameterSectionStartOptions.TabIndex = 2;
            //
            // booleanCheckboxReadDeviceInfo
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanCheckboxReadDeviceInfo, true);
            booleanCheckboxReadDeviceInfo.AutoSize = true;
            booleanCheckboxReadDeviceInfo.CheckboxOptions.Size = new System.Drawing.Size(652, 17);
            booleanCheckboxReadDeviceInfo.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Automatic;
            booleanCheckboxReadDeviceInfo.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.NodeTagging.ReadDeviceInfo");
            booleanCheckboxReadDeviceInfo.DataPathValid = true;
            booleanCheckboxReadDeviceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            booleanCheckboxReadDeviceInfo.LabelSettings.Visible = false;
            booleanCheckboxReadDeviceInfo.Location = new System.Drawing.Point(16, 46);
            guiManager.SetManagedByGuiFramework(booleanCheckboxReadDeviceInfo, true);
            booleanCheckboxReadDeviceInfo.Name = "booleanCheckboxReadDeviceInfo";
            booleanCheckboxReadDeviceInfo.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 0);
            booleanCheckboxReadDeviceInfo.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            booleanCheckboxReadDeviceInfo.Size = new System.Drawing.Size(652, 17);
            booleanCheckboxReadDeviceInfo.TabIndex = 7;
            //
            // booleanCheckboxOsciRecords
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(booleanCheckboxOsciRecords, true);
            booleanCheckboxOsciRecords.AutoSize = true;
            booleanCheckboxOsciRecords.CheckboxOptions.Size = new System.Drawing.Size(652, 17);
            booleanCheckboxOsciRecords.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Automatic;
            booleanCheckboxOsciRecords.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment.SnapshotCreation.DoOsciRecords");
            booleanCheckboxOsciRecords.DataPathValid = true;
            booleanCheckboxOsciRecords.Dock = System.Windows.Forms.DockStyle.Top;
            booleanCheckboxOsciRecords.LabelSettings.Visible = false;
            booleanCheckboxOsciRecords.Location = new System.Drawing.Point(16, 21);
            guiManager.SetManagedByGuiFramework(booleanCheckboxOsciRecords, true);
            booleanCheckboxOsciRecords.Name = "booleanCheckboxOsciRecords";
            booleanCheckboxOsciRecords.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            booleanCheckboxOsciRecords.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            booleanCheckboxOsciRecords.Size = new System.Drawing.Size(652, 25);
            booleanCheckboxOsciRecords.TabIndex = 6;
            //
            // parameterSectionStartSegmentConfiguration
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionStartSegmentConfiguration, true);
            parameterSectionStartSegmentConfiguration.AutoSize = true;
            parameterSectionStartSegmentConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            parameterSectionStartSegmentConfiguration.Controls.Add(advancedPanelSelectSegment);
            parameterSectionStartSegmentConfiguration.Controls.Add(stringTextboxSegmentTag);
            parameterSectionStartSegmentConfiguration.DataPathValid = true;
            parameterSectionStartSegmentConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            parameterSectionStartSegmentConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            parameterSectionStartSegmentConfiguration.HeaderCaption.Text = "General";
            parameterSectionStartSegmentConfiguration.Location = new System.Drawing.Point(8, 8);
            parameterSectionStartSegmentConfiguration.Name = "parameterSectionStartSegmentConfiguration";
            parameterSectionStartSegmentConfiguration.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            parameterSectionStartSegmentConfiguration.RootPathProvider = dataPathPanelTopology;
            parameterSectionStartSegmentConfiguration.Size = new System.Drawing.Size(684, 88);
            parameterSectionStartSegmentConfiguration.TabIndex = 0;
            //
            // advancedPanelSelectSegment
            //
            advancedPanelSelectSegment.AutoSize = true;
            advancedPanelSelectSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            advancedPanelSelectSegment.Controls.Add(advancedButtonSelectSegment);
            advancedPanelSelectSegment.Dock = System.Windows.Forms.DockStyle.Top;
            advancedPanelSelectSegment.Location = new System.Drawing.Point(16, 49);
            advancedPanelSelectSegment.Name = "advancedPanelSelectSegment";
            advancedPanelSelectSegment.Size = new System.Drawing.Size(652, 23);
            advancedPanelSelectSegment.TabIndex = 4;
            //
            // advancedButtonSelectSegment
            //
            advancedButtonSelectSegment.AutoSize = true;
            advancedButtonSelectSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            advancedButtonSelectSegment.Location = new System.Drawing.Point(180, 0);
            advancedButtonSelectSegment.Name = "advancedButtonSelectSegment";
            advancedButtonSelectSegment.Size = new System.Drawing.Size(300, 23);
            advancedButtonSelectSegment.TabIndex = 3;
            advancedButtonSelectSegment.Text = "Select Segment";
            advancedButtonSelectSegment.UseVisualStyleBackColor = true;
            advancedButtonSelectSegment.Click += new System.EventHandler(AdvancedButtonSelectSegmentClick);
            //
            // stringTextboxSegmentTag
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(stringTextboxSegmentTag, true);
            stringTextboxSegmentTag.AutoSize = true;
            stringTextboxSegmentTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.TAG");
            stringTextboxSegmentTag.DataPathValid = true;
            stringTextboxSegmentTag.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.None;
            stringTextboxSegmentTag.Dock = System.Windows.Forms.DockStyle.Top;
            stringTextboxSegmentTag.Location = new System.Drawing.Point(16, 21);
            guiManager.SetManagedByGuiFramework(stringTextboxSegmentTag, true);
            stringTextboxSegmentTag.Name = "stringTextboxSegmentTag";
            stringTextboxSegmentTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            stringTextboxSegmentTag.RootPathProvider = parameterSectionStartSegmentConfiguration;
            stringTextboxSegmentTag.Size = new System.Drawing.Size(652, 28);
            stringTextboxSegmentTag.TabIndex = 2;
            stringTextboxSegmentTag.TextboxOptions.Size = new System.Drawing.Size(470, 20);
            //
            // progressWizardPageInitFieldDeviceTagging
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardPageInitFieldDeviceTagging, true);
            progressWizardPageInitFieldDeviceTagging.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageInitFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(progressWizardPageInitFieldDeviceTagging, true);
            progressWizardPageInitFieldDeviceTagging.Name = "progressWizardPageInitFieldDeviceTagging";
            progressWizardPageInitFieldDeviceTagging.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageInitFieldDeviceTagging.Size = new System.Drawing.Size(748, 438);
            progressWizardPageInitFieldDeviceTagging.StepDescription = "Description";
            progressWizardPageInitFieldDeviceTagging.StepTitle = "Title";
            progressWizardPageInitFieldDeviceTagging.TabIndex = 9;
            //
            // defaultWizardPageFieldDeviceTagging
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardPageFieldDeviceTagging, true);
            defaultWizardPageFieldDeviceTagging.AutoScroll = true;
            defaultWizardPageFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
            defaultWizardPageFieldDeviceTagging.Name = "defaultWizardPageFieldDeviceTagging";
            //
            // defaultWizardPageFieldDeviceTagging.PanelContent
            //
            defaultWizardPageFieldDeviceTagging.PanelContent.AutoScroll = true;
            defaultWizardPageFieldDeviceTagging.PanelContent.Controls.Add(dataPathPanelFieldDeviceTagging);
            defaultWizardPageFieldDeviceTagging.Size = new System.Drawing.Size(748, 438);
            defaultWizardPageFieldDeviceTagging.StepDescription = "Description";
            defaultWizardPageFieldDeviceTagging.StepTitle = "Title";
            defaultWizardPageFieldDeviceTagging.TabIndex = 10;
            //
            // dataPathPanelFieldDeviceTagging
            //
            dataPathPanelFieldDeviceTagging.AutoSize = true;
            dataPathPanelFieldDeviceTagging.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelFieldDeviceTagging.Controls.Add(fieldDeviceTagging);
            dataPathPanelFieldDeviceTagging.Location = new System.Drawing.Point(0, 0);
            dataPathPanelFieldDeviceTagging.Name = "dataPathPanelFieldDeviceTagging";
            dataPathPanelFieldDeviceTagging.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelFieldDeviceTagging.Size = new System.Drawing.Size(700, 175);
            dataPathPanelFieldDeviceTagging.TabIndex = 0;
            //
            // fieldDeviceTagging
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(fieldDeviceTagging, true);
            fieldDeviceTagging.AutoSize = true;
            fieldDeviceTagging.DataPathValid = true;
            fieldDeviceTagging.Dock = System.Windows.Forms.DockStyle.Top;
            fieldDeviceTagging.Location = new System.Drawing.Point(8, 8);
            guiManager.SetManagedByGuiFramework(fieldDeviceTagging, true);
            fieldDeviceTagging.Name = "fieldDeviceTagging";
            fieldDeviceTagging.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            fieldDeviceTagging.RootPathProvider = dataPathPanelFieldDeviceTagging;
            fieldDeviceTagging.Size = new System.Drawing.Size(684, 159);
            fieldDeviceTagging.TabIndex = 1;
            //
            // progressWizardPageInitMonitoring
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardPageInitMonitoring, true);
            progressWizardPageInitMonitoring.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageInitMonitoring.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(progressWizardPageInitMonitoring, true);
            progressWizardPageInitMonitoring.Name = "progressWizardPageInitMonitoring";
            progressWizardPageInitMonitoring.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageInitMonitoring.Size = new System.Drawing.Size(748, 438);
            progressWizardPageInitMonitoring.StepDescription = "Description";
            progressWizardPageInitMonitoring.StepTitle = "Title";
            progressWizardPageInitMonitoring.TabIndex = 11;
            //
            // defaultWizardMonitoring
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardMonitoring, true);
            defaultWizardMonitoring.Location = new System.Drawing.Point(0, 0);
            defaultWizardMonitoring.Name = "defaultWizardMonitoring";
            //
            // defaultWizardMonitoring.PanelContent
            //
            defaultWizardMonitoring.PanelContent.Controls.Add(extendedTabControl);
            defaultWizardMonitoring.Size = new System.Drawing.Size(708, 438);
            defaultWizardMonitoring.StepDescription = "Description";
            defaultWizardMonitoring.StepTitle = "Title";
            defaultWizardMonitoring.TabIndex = 12;
            //
            // extendedTabControl
            //
            extendedTabControl.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            extendedTabControl.Controls.Add(extendedTabPageOverview);
            extendedTabControl.Controls.Add(extendedTabPageDetailView);
            extendedTabControl.Controls.Add(extendedTabPageDeviceSignalLevels);
            extendedTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            extendedTabControl.Location = new System.Drawing.Point(0, 0);
            extendedTabControl.Name = "extendedTabControl";
            extendedTabControl.Size = new System.Drawing.Size(708, 382);
            extendedTabControl.TabIndex = 0;
            //
            // extendedTabPageOverview
            //
            extendedTabPageOverview.AutoScroll = true;
            extendedTabPageOverview.Controls.Add(dataPathPanelMonitoringOverview);
            extendedTabPageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            extendedTabPageOverview.Location = new System.Drawing.Point(0, 22);
            extendedTabPageOverview.Name = "extendedTabPageOverview";
            extendedTabPageOverview.Size = new System.Drawing.Size(708, 360);
            extendedTabPageOverview.TabIndex = 0;
            extendedTabPageOverview.Text = "Overview";
            //
            // dataPathPanelMonitoringOverview
            //
            dataPathPanelMonitoringOverview.AutoSize = true;
            dataPathPanelMonitoringOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelMonitoringOverview.Controls.Add(expertDiagnosticsSection);
            dataPathPanelMonitoringOverview.Controls.Add(overallQualityStatus1);
            dataPathPanelMonitoringOverview.DataPathValid = true;
            dataPathPanelMonitoringOverview.Location = new System.Drawing.Point(0, 0);
            dataPathPanelMonitoringOverview.Name = "dataPathPanelMonitoringOverview";
            dataPathPanelMonitoringOverview.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelMonitoringOverview.RootPathProvider = dataPathProviderMonitoring;
            dataPathPanelMonitoringOverview.Size = new System.Drawing.Size(700, 301);
            dataPathPanelMonitoringOverview.TabIndex = 0;
            //
            // expertDiagnosticsSection
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(expertDiagnosticsSection, true);
            expertDiagnosticsSection.AutoSize = true;
            expertDiagnosticsSection.DataPathValid = true;
            expertDiagnosticsSection.Dock = System.Windows.Forms.DockStyle.Top;
            expertDiagnosticsSection.Location = new System.Drawing.Point(8, 85);
            guiManager.SetManagedByGuiFramework(expertDiagnosticsSection, true);
            expertDiagnosticsSection.Name = "expertDiagnosticsSection";
            expertDiagnosticsSection.RootPathProvider = dataPathPanelMonitoringOverview;
            expertDiagnosticsSection.Size = new System.Drawing.Size(684, 208);
            expertDiagnosticsSection.TabIndex = 1;
            expertDiagnosticsSection.TimestampVisible = false;
            //
            // overallQualityStatus1
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(overallQualityStatus1, true);
            overallQualityStatus1.AutoSize = true;
            overallQualityStatus1.DataPathValid = true;
            overallQualityStatus1.Dock = System.Windows.Forms.DockStyle.Top;
            overallQualityStatus1.Location = new System.Drawing.Point(8, 8);
            guiManager.SetManagedByGuiFramework(overallQualityStatus1, true);
            overallQualityStatus1.Name = "overallQualityStatus1";
            overallQualityStatus1.RootPathProvider = dataPathPanelMonitoringOverview;
            overallQualityStatus1.Size = new System.Drawing.Size(684, 77);
            overallQualityStatus1.TabIndex = 0;
            //
            // extendedTabPageDetailView
            //
            extendedTabPageDetailView.AutoScroll = true;
            extendedTabPageDetailView.Controls.Add(dataPathPanelMonitoringDetails);
            extendedTabPageDetailView.Controls.Add(segmentDeviceDetailsView);
            extendedTabPageDetailView.Dock = System.Windows.Forms.DockStyle.Fill;
            extendedTabPageDetailView.Location = new System.Drawing.Point(0, 0);
            extendedTabPageDetailView.Name = "extendedTabPageDetailView";
            extendedTabPageDetailView.Size = new System.Drawing.Size(0, 0);
            extendedTabPageDetailView.TabIndex = 1;
            extendedTabPageDetailView.Text = "Detail View";
            //
            // dataPathPanelMonitoringDetails
            //
            dataPathPanelMonitoringDetails.AutoSize = true;
            dataPathPanelMonitoringDetails.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelMonitoringDetails.Controls.Add(segmentMeasurements);
            dataPathPanelMonitoringDetails.Controls.Add(systemMeasurements);
            dataPathPanelMonitoringDetails.Controls.Add(overallQualityStatus2);
            dataPathPanelMonitoringDetails.DataPathValid = true;
            dataPathPanelMonitoringDetails.Location = new System.Drawing.Point(0, 0);
            dataPathPanelMonitoringDetails.Name = "dataPathPanelMonitoringDetails";
            dataPathPanelMonitoringDetails.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelMonitoringDetails.RootPathProvider = dataPathProviderMonitoring;
            dataPathPanelMonitoringDetails.Size = new System.Drawing.Size(630, 390);
            dataPathPanelMonitoringDetails.TabIndex = 0;
            //
            // segmentMeasurements
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(segmentMeasurements, true);
            segmentMeasurements.AutoSize = true;
            segmentMeasurements.DataPathValid = true;
            segmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            segmentMeasurements.Location = new System.Drawing.Point(8, 314);
            guiManager.SetManagedByGuiFramework(segmentMeasurements, true);
            segmentMeasurements.Name = "segmentMeasurements";
            segmentMeasurements.RootPathProvider = dataPathPanelMonitoringDetails;
            segmentMeasurements.Size = new System.Drawing.Size(614, 68);
            segmentMeasurements.TabIndex = 2;
            segmentMeasurements.DetailViewDataPathChanged += new System.EventHandler(SegmentMeasurementsDetailViewDataPathChanged);
            segmentMeasurements.LocationChanged += new System.EventHandler(SegmentMeasurementsLocationChanged);
            //
            // systemMeasurements
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(systemMeasurements, true);
            systemMeasurements.AutoSize = true;
            systemMeasurements.DataPathValid = true;
            systemMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
            systemMeasurements.Location = new System.Drawing.Point(8, 85);
            guiManager.SetManagedByGuiFramework(systemMeasurements, true);
            systemMeasurements.Name = "systemMeasurements";
            systemMeasurements.RootPathProvider = dataPathPanelMonitoringDetails;
            systemMeasurements.Size = new System.Drawing.Size(614, 229);
            systemMeasurements.TabIndex = 1;
            //
            // overallQualityStatus2
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(overallQualityStatus2, true);
            overallQualityStatus2.AutoSize = true;
            overallQualityStatus2.DataPathValid = true;
            overallQualityStatus2.Dock = System.Windows.Forms.DockStyle.Top;
            overallQualityStatus2.Location = new System.Drawing.Point(8, 8);
            guiManager.SetManagedByGuiFramework(overallQualityStatus2, true);
            overallQualityStatus2.Name = "overallQualityStatus2";
            overallQualityStatus2.RootPathProvider = dataPathPanelMonitoringDetails;
            overallQualityStatus2.Size = new System.Drawing.Size(614, 77);
            overallQualityStatus2.TabIndex = 0;
            //
            // segmentDeviceDetailsView
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(segmentDeviceDetailsView, true);
            segmentDeviceDetailsView.AutoSize = true;
            segmentDeviceDetailsView.DataPathValid = true;
            segmentDeviceDetailsView.DetailDataPath = null;
            segmentDeviceDetailsView.Location = new System.Drawing.Point(632, 256);
            guiManager.SetManagedByGuiFramework(segmentDeviceDetailsView, true);
            segmentDeviceDetailsView.Name = "segmentDeviceDetailsView";
            segmentDeviceDetailsView.RootPathProvider = dataPathPanelMonitoringDetails;
            segmentDeviceDetailsView.Size = new System.Drawing.Size(300, 17);
            segmentDeviceDetailsView.TabIndex = 1;
            segmentDeviceDetailsView.Visible = false;
            //
            // extendedTabPageDeviceSignalLevels
            //
            extendedTabPageDeviceSignalLevels.AutoScroll = true;
            extendedTabPageDeviceSignalLevels.Controls.Add(dataPathPanelMonitoringDeviceSignalLevel);
            extendedTabPageDeviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            extendedTabPageDeviceSignalLevels.Location = new System.Drawing.Point(0, 0);
            extendedTabPageDeviceSignalLevels.Name = "extendedTabPageDeviceSignalLevels";
            extendedTabPageDeviceSignalLevels.Size = new System.Drawing.Size(0, 0);
            extendedTabPageDeviceSignalLevels.TabIndex = 2;
            extendedTabPageDeviceSignalLevels.Text = "Device Signal Levels";
            //
            // dataPathPanelMonitoringDeviceSignalLevel
            //
            dataPathPanelMonitoringDeviceSignalLevel.AutoSize = true;
            dataPathPanelMonitoringDeviceSignalLevel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelMonitoringDeviceSignalLevel.Controls.Add(deviceSignalLevels);
            dataPathPanelMonitoringDeviceSignalLevel.DataPathValid = true;
            dataPathPanelMonitoringDeviceSignalLevel.Location = new System.Drawing.Point(0, 0);
            dataPathPanelMonitoringDeviceSignalLevel.Name = "dataPathPanelMonitoringDeviceSignalLevel";
            dataPathPanelMonitoringDeviceSignalLevel.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelMonitoringDeviceSignalLevel.RootPathProvider = dataPathProviderMonitoring;
            dataPathPanelMonitoringDeviceSignalLevel.Size = new System.Drawing.Size(630, 113);
            dataPathPanelMonitoringDeviceSignalLevel.TabIndex = 0;
            //
            // deviceSignalLevels
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(deviceSignalLevels, true);
            deviceSignalLevels.AutoSize = true;
            deviceSignalLevels.DataPathValid = true;
            deviceSignalLevels.Dock = System.Windows.Forms.DockStyle.Top;
            deviceSignalLevels.Location = new System.Drawing.Point(8, 8);
            guiManager.SetManagedByGuiFramework(deviceSignalLevels, true);
            deviceSignalLevels.Name = "deviceSignalLevels";
            deviceSignalLevels.NodeTagSelectionVisible = PrireLin.Components.GUI.NativeControls.BooleanSetting.Default;
            deviceSignalLevels.RootPathProvider = dataPathPanelMonitoringDeviceSignalLevel;
            deviceSignalLevels.Size = new System.Drawing.Size(614, 97);
            deviceSignalLevels.TabIndex = 0;
            //
            // progressWizardPageSnapshot
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardPageSnapshot, true);
            progressWizardPageSnapshot.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageSnapshot.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(progressWizardPageSnapshot, true);
            progressWizardPageSnapshot.Name = "progressWizardPageSnapshot";
            progressWizardPageSnapshot.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageSnapshot.Size = new System.Drawing.Size(708, 438);
            progressWizardPageSnapshot.StepDescription = "Description";
            progressWizardPageSnapshot.StepTitle = "Title";
            progressWizardPageSnapshot.TabIndex = 13;
            //
            // defaultWizardPageSnapshotOverview
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardPageSnapshotOverview, true);
            defaultWizardPageSnapshotOverview.Location = new System.Drawing.Point(0, 0);
            defaultWizardPageSnapshotOverview.Name = "defaultWizardPageSnapshotOverview";
            //
            // defaultWizardPageSnapshotOverview.PanelContent
            //
            defaultWizardPageSnapshotOverview.PanelContent.AutoScroll = true;
            defaultWizardPageSnapshotOverview.PanelContent.Controls.Add(snapshotOverview);
            defaultWizardPageSnapshotOverview.Size = new System.Drawing.Size(708, 438);
            defaultWizardPageSnapshotOverview.StepDescription = "Description";
            defaultWizardPageSnapshotOverview.StepTitle = "Title";
            defaultWizardPageSnapshotOverview.TabIndex = 14;
            //
            // snapshotOverview
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(snapshotOverview, true);
            snapshotOverview.AutoSize = true;
            snapshotOverview.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning");
            snapshotOverview.DataPathValid = true;
            snapshotOverview.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(snapshotOverview, true);
            snapshotOverview.Name = "snapshotOverview";
            snapshotOverview.Size = new System.Drawing.Size(680, 304);
            snapshotOverview.TabIndex = 1;
            snapshotOverview.TimestampVisible = false;
            //
            // defaultWizardPageCommissioningResult
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(defaultWizardPageCommissioningResult, true);
            defaultWizardPageCommissioningResult.Location = new System.Drawing.Point(0, 0);
            defaultWizardPageCommissioningResult.Name = "defaultWizardPageCommissioningResult";
            //
            // defaultWizardPageCommissioningResult.PanelContent
            //
            defaultWizardPageCommissioningResult.PanelContent.AutoScroll = true;
            defaultWizardPageCommissioningResult.PanelContent.Controls.Add(dataPathPanelCommissioningResult);
            defaultWizardPageCommissioningResult.Size = new System.Drawing.Size(798, 510);
            defaultWizardPageCommissioningResult.StepDescription = "Description";
            defaultWizardPageCommissioningResult.StepTitle = "Title";
            defaultWizardPageCommissioningResult.TabIndex = 19;
            //
            // dataPathPanelCommissioningResult
            //
            dataPathPanelCommissioningResult.AutoSize = true;
            dataPathPanelCommissioningResult.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            dataPathPanelCommissioningResult.Controls.Add(parameterSectionCommissioningResult);
            dataPathPanelCommissioningResult.Location = new System.Drawing.Point(0, 0);
            dataPathPanelCommissioningResult.Name = "dataPathPanelCommissioningResult";
            dataPathPanelCommissioningResult.Padding = new System.Windows.Forms.Padding(8);
            dataPathPanelCommissioningResult.Size = new System.Drawing.Size(700, 117);
            dataPathPanelCommissioningResult.TabIndex = 0;
            //
            // parameterSectionCommissioningResult
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(parameterSectionCommissioningResult, true);
            parameterSectionCommissioningResult.AutoSize = true;
            parameterSectionCommissioningResult.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            parameterSectionCommissioningResult.Controls.Add(advancedPanelCommissioningResult);
            parameterSectionCommissioningResult.DataPathValid = true;
            parameterSectionCommissioningResult.Dock = System.Windows.Forms.DockStyle.Top;
            parameterSectionCommissioningResult.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            parameterSectionCommissioningResult.HeaderCaption.Text = "Summary";
            parameterSectionCommissioningResult.Location = new System.Drawing.Point(8, 8);
            parameterSectionCommissioningResult.Name = "parameterSectionCommissioningResult";
            parameterSectionCommissioningResult.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            parameterSectionCommissioningResult.RootPathProvider = dataPathPanelCommissioningResult;
            parameterSectionCommissioningResult.Size = new System.Drawing.Size(684, 101);
            parameterSectionCommissioningResult.TabIndex = 0;
            //
            // advancedPanelCommissioningResult
            //
            advancedPanelCommissioningResult.AutoSize = true;
            advancedPanelCommissioningResult.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            advancedPanelCommissioningResult.Controls.Add(enumPictureboxCommissioningResult);
            advancedPanelCommissioningResult.Controls.Add(universalLabelCommissioningResult);
            advancedPanelCommissioningResult.Dock = System.Windows.Forms.DockStyle.Top;
            advancedPanelCommissioningResult.Location = new System.Drawing.Point(16, 21);
            advancedPanelCommissioningResult.Name = "advancedPanelCommissioningResult";
            advancedPanelCommissioningResult.Size = new System.Drawing.Size(652, 64);
            advancedPanelCommissioningResult.TabIndex = 1;
            //
            // enumPictureboxCommissioningResult
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(enumPictureboxCommissioningResult, true);
            enumPictureboxCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
            enumPictureboxCommissioningResult.DataPathValid = true;
            enumPictureboxCommissioningResult.LabelSettings.Visible = false;
            enumPictureboxCommissioningResult.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(enumPictureboxCommissioningResult, true);
            enumPictureboxCommissioningResult.Name = "enumPictureboxCommissioningResult";
            enumPictureboxCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            enumPictureboxCommissioningResult.RootPathProvider = parameterSectionCommissioningResult;
            enumPictureboxCommissioningResult.Size = new System.Drawing.Size(80, 64);
            enumPictureboxCommissioningResult.TabIndex = 0;
            //
            // universalLabelCommissioningResult
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(universalLabelCommissioningResult, true);
            universalLabelCommissioningResult.AutoSize = true;
            universalLabelCommissioningResult.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Commissioning.CommissioningResult");
            universalLabelCommissioningResult.DataPathValid = true;
            universalLabelCommissioningResult.DataSourcePreset = PrireLin.Frameworks.GUIBase.DataSourcePreset.None;
            universalLabelCommissioningResult.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enumeration;
            universalLabelCommissioningResult.Dock = System.Windows.Forms.DockStyle.Top;
            universalLabelCommissioningResult.LabelOptions.MultiLine = true;
            universalLabelCommissioningResult.LabelOptions.Size = new System.Drawing.Size(556, 13);
            universalLabelCommissioningResult.LabelSettings.Visible = false;
            universalLabelCommissioningResult.Location = new System.Drawing.Point(96, 0);
            guiManager.SetManagedByGuiFramework(universalLabelCommissioningResult, true);
            universalLabelCommissioningResult.Margin = new System.Windows.Forms.Padding(96, 0, 0, 0);
            universalLabelCommissioningResult.Name = "universalLabelCommissioningResult";
            universalLabelCommissioningResult.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            universalLabelCommissioningResult.RootPathProvider = parameterSectionCommissioningResult;
            universalLabelCommissioningResult.Size = new System.Drawing.Size(556, 13);
            universalLabelCommissioningResult.TabIndex = 1;
            //
            // progressWizardPageCancelCommissioning
            //
            codiaTooltip.SetAdvancedTooltipProxyDetected(progressWizardPageCancelCommissioning, true);
            progressWizardPageCancelCommissioning.BackAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageCancelCommissioning.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(progressWizardPageCancelCommissioning, true);
            progressWizardPageCancelCommissioning.Name = "progressWizardPageCancelCommissioning";
            progressWizardPageCancelCommissioning.NextAction.Enabled = PrireLin.Components.GUI.NativeControls.BooleanSetting.False;
            progressWizardPageCancelCommissioning.Size = new System.Drawing.Size(798, 510);
            progressWizardPageCancelCommissioning.StepDescription = "Description";
            progressWizardPageCancelCommissioning.StepTitle = "Title";
            progressWizardPageCancelCommissioning.TabIndex = 18;
            //
            // CommissioningWizardGui
            //
            Name = "CommissioningWizardGui";
            Size = new System.Drawing.Size(710, 640);
            panelContent.ResumeLayout(false);
            wizardCommissioning.ResumeLayout(false);
            defaultWizardPageStart.PanelContent.ResumeLayout(false);
            defaultWizardPageStart.PanelContent.PerformLayout();
            defaultWizardPageStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelTopology)).EndInit();
            dataPathPanelTopology.ResumeLayout(false);
            dataPathPanelTopology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartTopology)).EndInit();
            parameterSectionStartTopology.ResumeLayout(false);
            parameterSectionStartTopology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(fdh1ExpertTopology)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartOptions)).EndInit();
            parameterSectionStartOptions.ResumeLayout(false);
            parameterSectionStartOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(booleanCheckboxReadDeviceInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(booleanCheckboxOsciRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionStartSegmentConfiguration)).EndInit();
            parameterSectionStartSegmentConfiguration.ResumeLayout(false);
            parameterSectionStartSegmentConfiguration.PerformLayout();
            advancedPanelSelectSegment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(stringTextboxSegmentTag)).EndInit();
            progressWizardPageInitFieldDeviceTagging.ResumeLayout(false);
            defaultWizardPageFieldDeviceTagging.PanelContent.ResumeLayout(false);
            defaultWizardPageFieldDeviceTagging.PanelContent.PerformLayout();
            defaultWizardPageFieldDeviceTagging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelFieldDeviceTagging)).EndInit();
            dataPathPanelFieldDeviceTagging.ResumeLayout(false);
            dataPathPanelFieldDeviceTagging.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(fieldDeviceTagging)).EndInit();
            progressWizardPageInitMonitoring.ResumeLayout(false);
            defaultWizardMonitoring.PanelContent.ResumeLayout(false);
            defaultWizardMonitoring.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(extendedTabControl)).EndInit();
            extendedTabControl.ResumeLayout(false);
            extendedTabPageOverview.ResumeLayout(false);
            extendedTabPageOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringOverview)).EndInit();
            dataPathPanelMonitoringOverview.ResumeLayout(false);
            dataPathPanelMonitoringOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(expertDiagnosticsSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overallQualityStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataPathProviderMonitoring)).EndInit();
            extendedTabPageDetailView.ResumeLayout(false);
            extendedTabPageDetailView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringDetails)).EndInit();
            dataPathPanelMonitoringDetails.ResumeLayout(false);
            dataPathPanelMonitoringDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(segmentMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(systemMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overallQualityStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(segmentDeviceDetailsView)).EndInit();
            extendedTabPageDeviceSignalLevels.ResumeLayout(false);
            extendedTabPageDeviceSignalLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelMonitoringDeviceSignalLevel)).EndInit();
            dataPathPanelMonitoringDeviceSignalLevel.ResumeLayout(false);
            dataPathPanelMonitoringDeviceSignalLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(deviceSignalLevels)).EndInit();
            progressWizardPageSnapshot.ResumeLayout(false);
            defaultWizardPageSnapshotOverview.PanelContent.ResumeLayout(false);
            defaultWizardPageSnapshotOverview.PanelContent.PerformLayout();
            defaultWizardPageSnapshotOverview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(snapshotOverview)).EndInit();
            defaultWizardPageCommissioningResult.PanelContent.ResumeLayout(false);
            defaultWizardPageCommissioningResult.PanelContent.PerformLayout();
            defaultWizardPageCommissioningResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataPathPanelCommissioningResult)).EndInit();
            dataPathPanelCommissioningResult.ResumeLayout(false);
            dataPathPanelCommissioningResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(parameterSectionCommissioningResult)).EndInit();
            parameterSectionCommissioningResult.ResumeLayout(false);
            parameterSectionCommissioningResult.PerformLayout();
            advancedPanelCommissioningResult.ResumeLayout(false);
            advancedPanelCommissioningResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(enumPictureboxCommissioningResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(universalLabelCommissioningResult)).EndInit();
            progressWizardPageCancelCommissioning.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelCommissioningResult;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl extendedTabControl;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage extendedTabPageDetailView;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage extendedTabPageDeviceSignalLevels;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage extendedTabPageOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelCommissioningResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelFieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelMonitoringDetails;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelMonitoringDeviceSignalLevel;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel dataPathPanelMonitoringOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageCommissioningResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageStart;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageFieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardMonitoring;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.DefaultWizardPage defaultWizardPageSnapshotOverview;
        private Briririx.Adm.Controls.Monitoring.DeviceSignalLevels deviceSignalLevels;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxCommissioningResult;
        private Briririx.Adm.Controls.Monitoring.ExpertDiagnosticsSection expertDiagnosticsSection;
        private Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatus1;
        private Briririx.Adm.Controls.Monitoring.OverallQualityStatus overallQualityStatus2;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionCommissioningResult;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionStartSegmentConfiguration;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageCancelCommissioning;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageSnapshot;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageInitFieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.ProgressWizardPage progressWizardPageInitMonitoring;
        private Briririx.Adm.Controls.Monitoring.SegmentDeviceDetailsView segmentDeviceDetailsView;
        private Briririx.Adm.Controls.Monitoring.SegmentMeasurements segmentMeasurements;
        private Briririx.Adm.Controls.Commissioning.SnapshotOverview snapshotOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox stringTextboxSegmentTag;
        private Briririx.Adm.Controls.Monitoring.SystemMeasurements systemMeasurements;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelCommissioningResult;
        private Briririx.Adm.Controls.Commissioning.FieldDeviceTagging fieldDeviceTagging;
        private PrireLin.Frameworks.GUIBase.StandardControls.Wizard.Wizard wizardCommissioning;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DataPathProviderComponent dataPathProviderMonitoring;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionStartOptions;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxReadDeviceInfo;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxOsciRecords;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton advancedButtonSelectSegment;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelSelectSegment;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionStartTopology;
        private Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology fdh1ExpertTopology;
    }
}
