namespace Briririx.Adm.Gui.SlimOnline
{
    partial class SlimOnlineGui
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
            this.components = new System.ComponentModel.Container();
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.identificationArea = new Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline();
            this.taskpaneNavigationArea = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane();
            this.expandoRelatedTasks = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando();
            this.taskitemStartCommissioning = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemDiagnosis = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemMonitoring = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemOscilloscope = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemHistoryExport = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemSnapshotExplorer = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.taskitemAdvancedParameterization = new PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem();
            this.tabcontrolSystemLevel = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.tabpageOverview = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelOverview = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionSystemOverviewSegment4Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment4Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment3Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment3Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment2Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment2Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSegment1Diag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSegment1Diag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.sectionSystemOverviewSystemDiag = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.messageareaSystemOverviewSystemDiag = new Briririx.Adm.Controls.SegmentDiagnosisArea();
            this.tabpageDevice = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelDevice = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionDeviceIdentification = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.checkboxSystemInfoFlashLed = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.sectionDeviceSettings = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.comboboxSystemConfHistoryPeriod = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.comboboxSystemConfFieldbusType = new PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox();
            this.sectionDeviceOverview = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelSystemInfoStRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoSoftwareRev = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoSerialNo = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoDeviceName = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelSystemInfoDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.panelIdentificationArea.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).BeginInit();
            this.taskpaneNavigationArea.SuspendLayout();
            this.expandoRelatedTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolSystemLevel)).BeginInit();
            this.tabcontrolSystemLevel.SuspendLayout();
            this.tabpageOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOverview)).BeginInit();
            this.panelOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment4Diag)).BeginInit();
            this.sectionSystemOverviewSegment4Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment3Diag)).BeginInit();
            this.sectionSystemOverviewSegment3Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment2Diag)).BeginInit();
            this.sectionSystemOverviewSegment2Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment1Diag)).BeginInit();
            this.sectionSystemOverviewSegment1Diag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSystemDiag)).BeginInit();
            this.sectionSystemOverviewSystemDiag.SuspendLayout();
            this.tabpageDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDevice)).BeginInit();
            this.panelDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceIdentification)).BeginInit();
            this.sectionDeviceIdentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemInfoFlashLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceSettings)).BeginInit();
            this.sectionDeviceSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfFieldbusType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceOverview)).BeginInit();
            this.sectionDeviceOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoStRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSoftwareRev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSerialNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceTag)).BeginInit();
            this.SuspendLayout();
            // 
            // guiManager
            // 
            this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.HostDependent;
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(1176, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.AutoSize = true;
            this.panelIdentificationArea.Controls.Add(this.identificationArea);
            this.panelIdentificationArea.Size = new System.Drawing.Size(1176, 58);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(1087, 25);
            // 
            // panelContent
            // 
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Controls.Add(this.tabcontrolSystemLevel);
            this.panelContent.Location = new System.Drawing.Point(0, 93);
            this.panelContent.Size = new System.Drawing.Size(1176, 583);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 676);
            this.panelActionArea.Size = new System.Drawing.Size(1176, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.Edit;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.CancelButton = PrireLin.Frameworks.GUIBase.SessionAction.Close;
            this.actionArea.DefaultButton = PrireLin.Frameworks.GUIBase.SessionAction.Save;
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(1176, 45);
            this.actionArea.TabIndex = 0;
            // 
            // identificationArea
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationArea, true);
            this.identificationArea.AutoSize = true;
            this.identificationArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.identificationArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.identificationArea, true);
            this.identificationArea.Name = "identificationArea";
            this.identificationArea.Size = new System.Drawing.Size(1176, 58);
            this.identificationArea.TabIndex = 0;
            // 
            // taskpaneNavigationArea
            // 
            this.taskpaneNavigationArea.AutoScroll = true;
            this.taskpaneNavigationArea.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.taskpaneNavigationArea.CustomSettings.GradientEndColor = System.Drawing.SystemColors.Control;
            this.taskpaneNavigationArea.CustomSettings.GradientStartColor = System.Drawing.SystemColors.Control;
            this.taskpaneNavigationArea.Dock = System.Windows.Forms.DockStyle.Right;
            this.taskpaneNavigationArea.Expandos.AddRange(new PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando[] {
            this.expandoRelatedTasks});
            this.taskpaneNavigationArea.Location = new System.Drawing.Point(902, 0);
            this.taskpaneNavigationArea.Name = "taskpaneNavigationArea";
            this.taskpaneNavigationArea.Size = new System.Drawing.Size(272, 559);
            this.taskpaneNavigationArea.TabIndex = 1;
            // 
            // expandoRelatedTasks
            // 
            this.expandoRelatedTasks.AutoLayout = true;
            this.expandoRelatedTasks.CanCollapse = false;
            this.expandoRelatedTasks.Items.Add(this.taskitemStartCommissioning);
            this.expandoRelatedTasks.Items.Add(this.taskitemDiagnosis);
            this.expandoRelatedTasks.Items.Add(this.taskitemMonitoring);
            this.expandoRelatedTasks.Items.Add(this.taskitemOscilloscope);
            this.expandoRelatedTasks.Items.Add(this.taskitemHistoryExport);
            this.expandoRelatedTasks.Items.Add(this.taskitemSnapshotExplorer);
            this.expandoRelatedTasks.Items.Add(this.taskitemAdvancedParameterization);
            this.expandoRelatedTasks.Location = new System.Drawing.Point(12, 12);
            this.expandoRelatedTasks.Name = "expandoRelatedTasks";
            this.expandoRelatedTasks.Size = new System.Drawing.Size(248, 159);
            this.expandoRelatedTasks.SizeMode = PrireLin.Components.GUI.NativeControls.XPExplorerBar.ExpandoSizeMode.AutoHeight;
            this.expandoRelatedTasks.SpecialGroup = true;
            this.expandoRelatedTasks.TabIndex = 0;
            this.expandoRelatedTasks.Text = "Related Tasks";
            // 
            // taskitemStartCommissioning
            // 
            this.taskitemStartCommissioning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.taskitemStartCommissioning.Location = new System.Drawing.Point(13, 33);
            this.taskitemStartCommissioning.Name = "taskitemStartCommissioning";
            this.taskitemStartCommissioning.Size = new System.Drawing.Size(222, 13);
            this.taskitemStartCommissioning.TabIndex = 0;
            this.taskitemStartCommissioning.Text = "Commissioning...";
            this.taskitemStartCommissioning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.taskitemStartCommissioning.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemDiagnosis
            // 
            this.taskitemDiagnosis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.taskitemDiagnosis.Location = new System.Drawing.Point(13, 50);
            this.taskitemDiagnosis.Name = "taskitemDiagnosis";
            this.taskitemDiagnosis.Size = new System.Drawing.Size(222, 13);
            this.taskitemDiagnosis.TabIndex = 1;
            this.taskitemDiagnosis.Text = "Diagnosis...";
            this.taskitemDiagnosis.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.taskitemDiagnosis.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemMonitoring
            // 
            this.taskitemMonitoring.Location = new System.Drawing.Point(13, 67);
            this.taskitemMonitoring.Name = "taskitemMonitoring";
            this.taskitemMonitoring.Size = new System.Drawing.Size(222, 13);
            this.taskitemMonitoring.TabIndex = 2;
            this.taskitemMonitoring.Text = "Segment Monitoring...";
            this.taskitemMonitoring.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemOscilloscope
            // 
            this.taskitemOscilloscope.Location = new System.Drawing.Point(13, 84);
            this.taskitemOscilloscope.Name = "taskitemOscilloscope";
            this.taskitemOscilloscope.Size = new System.Drawing.Size(222, 13);
            this.taskitemOscilloscope.TabIndex = 3;
            this.taskitemOscilloscope.Text = "Fieldbus Oscilloscope...";
            this.taskitemOscilloscope.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemHistoryExport
            // 
            this.taskitemHistoryExport.Location = new System.Drawing.Point(13, 101);
            this.taskitemHistoryExport.Name = "taskitemHistoryExport";
            this.taskitemHistoryExport.Size = new System.Drawing.Size(222, 13);
            this.taskitemHistoryExport.TabIndex = 4;
            this.taskitemHistoryExport.Text = "History Data Export...";
            this.taskitemHistoryExport.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemSnapshotExplorer
            // 
            this.taskitemSnapshotExplorer.Location = new System.Drawing.Point(13, 118);
            this.taskitemSnapshotExplorer.Name = "taskitemSnapshotExplorer";
            this.taskitemSnapshotExplorer.Size = new System.Drawing.Size(222, 13);
            this.taskitemSnapshotExplorer.TabIndex = 5;
            this.taskitemSnapshotExplorer.Text = "Snapshot Explorer...";
            this.taskitemSnapshotExplorer.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // taskitemAdvancedParameterization
            // 
            this.taskitemAdvancedParameterization.Location = new System.Drawing.Point(13, 135);
            this.taskitemAdvancedParameterization.Name = "taskitemAdvancedParameterization";
            this.taskitemAdvancedParameterization.Size = new System.Drawing.Size(222, 13);
            this.taskitemAdvancedParameterization.TabIndex = 6;
            this.taskitemAdvancedParameterization.Text = "Advanced Parameterization...";
            this.taskitemAdvancedParameterization.Click += new System.EventHandler(this.taskitem_Click);
            // 
            // tabcontrolSystemLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.tabcontrolSystemLevel, true);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageOverview);
            this.tabcontrolSystemLevel.Controls.Add(this.tabpageDevice);
            this.tabcontrolSystemLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrolSystemLevel.Location = new System.Drawing.Point(0, 0);
            this.tabcontrolSystemLevel.Name = "tabcontrolSystemLevel";
            this.tabcontrolSystemLevel.ShowMenuButton = true;
            this.tabcontrolSystemLevel.Size = new System.Drawing.Size(1174, 581);
            this.tabcontrolSystemLevel.TabIndex = 0;
            // 
            // tabpageOverview
            // 
            this.tabpageOverview.AutoScroll = true;
            this.tabpageOverview.Controls.Add(this.taskpaneNavigationArea);
            this.tabpageOverview.Controls.Add(this.panelOverview);
            this.tabpageOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageOverview.Location = new System.Drawing.Point(0, 22);
            this.tabpageOverview.Name = "tabpageOverview";
            this.tabpageOverview.Size = new System.Drawing.Size(1174, 559);
            this.tabpageOverview.TabIndex = 1;
            this.tabpageOverview.Text = "Overview";
            // 
            // panelOverview
            // 
            this.panelOverview.AutoSize = true;
            this.panelOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelOverview.Controls.Add(this.sectionSystemOverviewSegment4Diag);
            this.panelOverview.Controls.Add(this.sectionSystemOverviewSegment3Diag);
            this.panelOverview.Controls.Add(this.sectionSystemOverviewSegment2Diag);
            this.panelOverview.Controls.Add(this.sectionSystemOverviewSegment1Diag);
            this.panelOverview.Controls.Add(this.sectionSystemOverviewSystemDiag);
            this.panelOverview.Location = new System.Drawing.Point(0, 0);
            this.panelOverview.Margin = new System.Windows.Forms.Padding(0, 0, 272, 0);
            this.panelOverview.Name = "panelOverview";
            this.panelOverview.Padding = new System.Windows.Forms.Padding(8);
            this.panelOverview.Size = new System.Drawing.Size(600, 281);
            this.panelOverview.TabIndex = 0;
            // 
            // sectionSystemOverviewSegment4Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSegment4Diag, true);
            this.sectionSystemOverviewSegment4Diag.AutoSize = true;
            this.sectionSystemOverviewSegment4Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemOverviewSegment4Diag.Controls.Add(this.messageareaSystemOverviewSegment4Diag);
            this.sectionSystemOverviewSegment4Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemOverviewSegment4Diag.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemOverviewSegment4Diag.HeaderCaption.Text = "Segment 4 Diagnostics";
            this.sectionSystemOverviewSegment4Diag.Location = new System.Drawing.Point(8, 220);
            this.sectionSystemOverviewSegment4Diag.Name = "sectionSystemOverviewSegment4Diag";
            this.sectionSystemOverviewSegment4Diag.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemOverviewSegment4Diag.Size = new System.Drawing.Size(584, 53);
            this.sectionSystemOverviewSegment4Diag.TabIndex = 4;
            // 
            // messageareaSystemOverviewSegment4Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaSystemOverviewSegment4Diag, true);
            this.messageareaSystemOverviewSegment4Diag.AutoSize = true;
            this.messageareaSystemOverviewSegment4Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaSystemOverviewSegment4Diag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[3]");
            this.messageareaSystemOverviewSegment4Diag.DataPathValid = true;
            this.messageareaSystemOverviewSegment4Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaSystemOverviewSegment4Diag.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaSystemOverviewSegment4Diag, true);
            this.messageareaSystemOverviewSegment4Diag.Name = "messageareaSystemOverviewSegment4Diag";
            this.messageareaSystemOverviewSegment4Diag.Size = new System.Drawing.Size(552, 0);
            this.messageareaSystemOverviewSegment4Diag.TabIndex = 1;
            // 
            // sectionSystemOverviewSegment3Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSegment3Diag, true);
            this.sectionSystemOverviewSegment3Diag.AutoSize = true;
            this.sectionSystemOverviewSegment3Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemOverviewSegment3Diag.Controls.Add(this.messageareaSystemOverviewSegment3Diag);
            this.sectionSystemOverviewSegment3Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemOverviewSegment3Diag.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemOverviewSegment3Diag.HeaderCaption.Text = "Segment 3 Diagnostics";
            this.sectionSystemOverviewSegment3Diag.Location = new System.Drawing.Point(8, 167);
            this.sectionSystemOverviewSegment3Diag.Name = "sectionSystemOverviewSegment3Diag";
            this.sectionSystemOverviewSegment3Diag.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemOverviewSegment3Diag.Size = new System.Drawing.Size(584, 53);
            this.sectionSystemOverviewSegment3Diag.TabIndex = 3;
            // 
            // messageareaSystemOverviewSegment3Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaSystemOverviewSegment3Diag, true);
            this.messageareaSystemOverviewSegment3Diag.AutoSize = true;
            this.messageareaSystemOverviewSegment3Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaSystemOverviewSegment3Diag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[2]");
            this.messageareaSystemOverviewSegment3Diag.DataPathValid = true;
            this.messageareaSystemOverviewSegment3Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaSystemOverviewSegment3Diag.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaSystemOverviewSegment3Diag, true);
            this.messageareaSystemOverviewSegment3Diag.Name = "messageareaSystemOverviewSegment3Diag";
            this.messageareaSystemOverviewSegment3Diag.Size = new System.Drawing.Size(552, 0);
            this.messageareaSystemOverviewSegment3Diag.TabIndex = 1;
            // 
            // sectionSystemOverviewSegment2Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSegment2Diag, true);
            this.sectionSystemOverviewSegment2Diag.AutoSize = true;
            this.sectionSystemOverviewSegment2Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemOverviewSegment2Diag.Controls.Add(this.messageareaSystemOverviewSegment2Diag);
            this.sectionSystemOverviewSegment2Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemOverviewSegment2Diag.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemOverviewSegment2Diag.HeaderCaption.Text = "Segment 2 Diagnostics";
            this.sectionSystemOverviewSegment2Diag.Location = new System.Drawing.Point(8, 114);
            this.sectionSystemOverviewSegment2Diag.Name = "sectionSystemOverviewSegment2Diag";
            this.sectionSystemOverviewSegment2Diag.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemOverviewSegment2Diag.Size = new System.Drawing.Size(584, 53);
            this.sectionSystemOverviewSegment2Diag.TabIndex = 2;
            // 
            // messageareaSystemOverviewSegment2Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaSystemOverviewSegment2Diag, true);
            this.messageareaSystemOverviewSegment2Diag.AutoSize = true;
            this.messageareaSystemOverviewSegment2Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaSystemOverviewSegment2Diag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[1]");
            this.messageareaSystemOverviewSegment2Diag.DataPathValid = true;
            this.messageareaSystemOverviewSegment2Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaSystemOverviewSegment2Diag.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaSystemOverviewSegment2Diag, true);
            this.messageareaSystemOverviewSegment2Diag.Name = "messageareaSystemOverviewSegment2Diag";
            this.messageareaSystemOverviewSegment2Diag.Size = new System.Drawing.Size(552, 0);
            this.messageareaSystemOverviewSegment2Diag.TabIndex = 1;
            // 
            // sectionSystemOverviewSegment1Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSegment1Diag, true);
            this.sectionSystemOverviewSegment1Diag.AutoSize = true;
            this.sectionSystemOverviewSegment1Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemOverviewSegment1Diag.Controls.Add(this.messageareaSystemOverviewSegment1Diag);
            this.sectionSystemOverviewSegment1Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemOverviewSegment1Diag.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemOverviewSegment1Diag.HeaderCaption.Text = "Segment 1 Diagnostics";
            this.sectionSystemOverviewSegment1Diag.Location = new System.Drawing.Point(8, 61);
            this.sectionSystemOverviewSegment1Diag.Name = "sectionSystemOverviewSegment1Diag";
            this.sectionSystemOverviewSegment1Diag.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemOverviewSegment1Diag.Size = new System.Drawing.Size(584, 53);
            this.sectionSystemOverviewSegment1Diag.TabIndex = 1;
            // 
            // messageareaSystemOverviewSegment1Diag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaSystemOverviewSegment1Diag, true);
            this.messageareaSystemOverviewSegment1Diag.AutoSize = true;
            this.messageareaSystemOverviewSegment1Diag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaSystemOverviewSegment1Diag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Segment[0]");
            this.messageareaSystemOverviewSegment1Diag.DataPathValid = true;
            this.messageareaSystemOverviewSegment1Diag.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaSystemOverviewSegment1Diag.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaSystemOverviewSegment1Diag, true);
            this.messageareaSystemOverviewSegment1Diag.Name = "messageareaSystemOverviewSegment1Diag";
            this.messageareaSystemOverviewSegment1Diag.Size = new System.Drawing.Size(552, 0);
            this.messageareaSystemOverviewSegment1Diag.TabIndex = 1;
            // 
            // sectionSystemOverviewSystemDiag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionSystemOverviewSystemDiag, true);
            this.sectionSystemOverviewSystemDiag.AutoSize = true;
            this.sectionSystemOverviewSystemDiag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSystemOverviewSystemDiag.Controls.Add(this.messageareaSystemOverviewSystemDiag);
            this.sectionSystemOverviewSystemDiag.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSystemOverviewSystemDiag.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSystemOverviewSystemDiag.HeaderCaption.Text = "System Diagnostics";
            this.sectionSystemOverviewSystemDiag.Location = new System.Drawing.Point(8, 8);
            this.sectionSystemOverviewSystemDiag.Name = "sectionSystemOverviewSystemDiag";
            this.sectionSystemOverviewSystemDiag.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionSystemOverviewSystemDiag.Size = new System.Drawing.Size(584, 53);
            this.sectionSystemOverviewSystemDiag.TabIndex = 0;
            // 
            // messageareaSystemOverviewSystemDiag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.messageareaSystemOverviewSystemDiag, true);
            this.messageareaSystemOverviewSystemDiag.AutoSize = true;
            this.messageareaSystemOverviewSystemDiag.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.messageareaSystemOverviewSystemDiag.DataPathValid = true;
            this.messageareaSystemOverviewSystemDiag.DeviceLevel = Briririx.Adm.Controls.SegmentDiagnosisArea.DevicePart.System;
            this.messageareaSystemOverviewSystemDiag.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageareaSystemOverviewSystemDiag.Location = new System.Drawing.Point(16, 23);
            this.guiManager.SetManagedByGuiFramework(this.messageareaSystemOverviewSystemDiag, true);
            this.messageareaSystemOverviewSystemDiag.Name = "messageareaSystemOverviewSystemDiag";
            this.messageareaSystemOverviewSystemDiag.Size = new System.Drawing.Size(552, 0);
            this.messageareaSystemOverviewSystemDiag.TabIndex = 1;
            // 
            // tabpageDevice
            // 
            this.tabpageDevice.AutoScroll = true;
            this.tabpageDevice.Controls.Add(this.panelDevice);
            this.tabpageDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpageDevice.Location = new System.Drawing.Point(0, 0);
            this.tabpageDevice.Name = "tabpageDevice";
            this.tabpageDevice.Size = new System.Drawing.Size(0, 0);
            this.tabpageDevice.TabIndex = 2;
            this.tabpageDevice.Text = "Settings";
            // 
            // panelDevice
            // 
            this.panelDevice.AutoSize = true;
            this.panelDevice.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelDevice.Controls.Add(this.sectionDeviceIdentification);
            this.panelDevice.Controls.Add(this.sectionDeviceSettings);
            this.panelDevice.Controls.Add(this.sectionDeviceOverview);
            this.panelDevice.Location = new System.Drawing.Point(0, 0);
            this.panelDevice.Name = "panelDevice";
            this.panelDevice.Padding = new System.Windows.Forms.Padding(8);
            this.panelDevice.Size = new System.Drawing.Size(600, 376);
            this.panelDevice.TabIndex = 0;
            // 
            // sectionDeviceIdentification
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceIdentification, true);
            this.sectionDeviceIdentification.AutoHide = true;
            this.sectionDeviceIdentification.AutoSize = true;
            this.sectionDeviceIdentification.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionDeviceIdentification.Controls.Add(this.checkboxSystemInfoFlashLed);
            this.sectionDeviceIdentification.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceIdentification.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceIdentification.HeaderCaption.Text = "Device Identification";
            this.sectionDeviceIdentification.Location = new System.Drawing.Point(8, 292);
            this.sectionDeviceIdentification.Name = "sectionDeviceIdentification";
            this.sectionDeviceIdentification.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionDeviceIdentification.Size = new System.Drawing.Size(584, 76);
            this.sectionDeviceIdentification.TabIndex = 2;
            // 
            // checkboxSystemInfoFlashLed
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.checkboxSystemInfoFlashLed, true);
            this.checkboxSystemInfoFlashLed.AutoSize = true;
            this.checkboxSystemInfoFlashLed.CheckboxOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkboxSystemInfoFlashLed.CheckboxOptions.Size = new System.Drawing.Size(552, 23);
            this.checkboxSystemInfoFlashLed.CheckboxOptions.Text = PrireLin.Frameworks.GUIBase.CaptionStyle.Inspection;
            this.checkboxSystemInfoFlashLed.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Configuration.C_FLASH_LED_CMD");
            this.checkboxSystemInfoFlashLed.DataPathValid = true;
            this.checkboxSystemInfoFlashLed.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkboxSystemInfoFlashLed.LabelSettings.ShowColon = false;
            this.checkboxSystemInfoFlashLed.LabelSettings.Visible = false;
            this.checkboxSystemInfoFlashLed.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.checkboxSystemInfoFlashLed, true);
            this.checkboxSystemInfoFlashLed.Name = "checkboxSystemInfoFlashLed";
            this.checkboxSystemInfoFlashLed.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Enabled;
            this.checkboxSystemInfoFlashLed.Size = new System.Drawing.Size(552, 23);
            this.checkboxSystemInfoFlashLed.TabIndex = 1;
            // 
            // sectionDeviceSettings
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceSettings, true);
            this.sectionDeviceSettings.AutoSize = true;
            this.sectionDeviceSettings.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionDeviceSettings.Controls.Add(this.comboboxSystemConfHistoryPeriod);
            this.sectionDeviceSettings.Controls.Add(this.comboboxSystemConfFieldbusType);
            this.sectionDeviceSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceSettings.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceSettings.HeaderCaption.Text = "Device Settings";
            this.sectionDeviceSettings.Location = new System.Drawing.Point(8, 181);
            this.sectionDeviceSettings.Name = "sectionDeviceSettings";
            this.sectionDeviceSettings.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionDeviceSettings.Size = new System.Drawing.Size(584, 111);
            this.sectionDeviceSettings.TabIndex = 1;
            // 
            // comboboxSystemConfHistoryPeriod
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.AutoSize = true;
            this.comboboxSystemConfHistoryPeriod.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Management.C_HISTORY_PERIOD");
            this.comboboxSystemConfHistoryPeriod.DataPathValid = true;
            this.comboboxSystemConfHistoryPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfHistoryPeriod.Location = new System.Drawing.Point(16, 50);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSystemConfHistoryPeriod, true);
            this.comboboxSystemConfHistoryPeriod.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboboxSystemConfHistoryPeriod.Name = "comboboxSystemConfHistoryPeriod";
            this.comboboxSystemConfHistoryPeriod.Size = new System.Drawing.Size(552, 21);
            this.comboboxSystemConfHistoryPeriod.TabIndex = 2;
            // 
            // comboboxSystemConfFieldbusType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.comboboxSystemConfFieldbusType, true);
            this.comboboxSystemConfFieldbusType.AutoSize = true;
            this.comboboxSystemConfFieldbusType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Management.C_FIELDBUS_TYPE");
            this.comboboxSystemConfFieldbusType.DataPathValid = true;
            this.comboboxSystemConfFieldbusType.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboboxSystemConfFieldbusType.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.comboboxSystemConfFieldbusType, true);
            this.comboboxSystemConfFieldbusType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.comboboxSystemConfFieldbusType.Name = "comboboxSystemConfFieldbusType";
            this.comboboxSystemConfFieldbusType.Size = new System.Drawing.Size(552, 21);
            this.comboboxSystemConfFieldbusType.TabIndex = 1;
            // 
            // sectionDeviceOverview
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceOverview, true);
            this.sectionDeviceOverview.AutoSize = true;
            this.sectionDeviceOverview.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionDeviceOverview.Controls.Add(this.labelSystemInfoStRev);
            this.sectionDeviceOverview.Controls.Add(this.labelSystemInfoSoftwareRev);
            this.sectionDeviceOverview.Controls.Add(this.labelSystemInfoSerialNo);
            this.sectionDeviceOverview.Controls.Add(this.labelSystemInfoDeviceName);
            this.sectionDeviceOverview.Controls.Add(this.labelSystemInfoDeviceTag);
            this.sectionDeviceOverview.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceOverview.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceOverview.HeaderCaption.Text = "Device Overview";
            this.sectionDeviceOverview.Location = new System.Drawing.Point(8, 8);
            this.sectionDeviceOverview.Name = "sectionDeviceOverview";
            this.sectionDeviceOverview.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 32);
            this.sectionDeviceOverview.Size = new System.Drawing.Size(584, 173);
            this.sectionDeviceOverview.TabIndex = 0;
            // 
            // labelSystemInfoStRev
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemInfoStRev, true);
            this.labelSystemInfoStRev.AutoSize = true;
            this.labelSystemInfoStRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Configuration.D_ST_REV");
            this.labelSystemInfoStRev.DataPathValid = true;
            this.labelSystemInfoStRev.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Text;
            this.labelSystemInfoStRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemInfoStRev.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Center;
            this.labelSystemInfoStRev.Location = new System.Drawing.Point(16, 117);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemInfoStRev, true);
            this.labelSystemInfoStRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemInfoStRev.Name = "labelSystemInfoStRev";
            this.labelSystemInfoStRev.Size = new System.Drawing.Size(552, 16);
            this.labelSystemInfoStRev.TabIndex = 5;
            // 
            // labelSystemInfoSoftwareRev
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemInfoSoftwareRev, true);
            this.labelSystemInfoSoftwareRev.AutoSize = true;
            this.labelSystemInfoSoftwareRev.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.SW_REVISION");
            this.labelSystemInfoSoftwareRev.DataPathValid = true;
            this.labelSystemInfoSoftwareRev.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemInfoSoftwareRev.Location = new System.Drawing.Point(16, 93);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemInfoSoftwareRev, true);
            this.labelSystemInfoSoftwareRev.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemInfoSoftwareRev.Name = "labelSystemInfoSoftwareRev";
            this.labelSystemInfoSoftwareRev.Size = new System.Drawing.Size(552, 16);
            this.labelSystemInfoSoftwareRev.TabIndex = 4;
            // 
            // labelSystemInfoSerialNo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemInfoSerialNo, true);
            this.labelSystemInfoSerialNo.AutoSize = true;
            this.labelSystemInfoSerialNo.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.SERIAL_NUMBER");
            this.labelSystemInfoSerialNo.DataPathValid = true;
            this.labelSystemInfoSerialNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemInfoSerialNo.Location = new System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemInfoSerialNo, true);
            this.labelSystemInfoSerialNo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemInfoSerialNo.Name = "labelSystemInfoSerialNo";
            this.labelSystemInfoSerialNo.Size = new System.Drawing.Size(552, 16);
            this.labelSystemInfoSerialNo.TabIndex = 3;
            // 
            // labelSystemInfoDeviceName
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemInfoDeviceName, true);
            this.labelSystemInfoDeviceName.AutoSize = true;
            this.labelSystemInfoDeviceName.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceIdentification.PRODUCT_CODE");
            this.labelSystemInfoDeviceName.DataPathValid = true;
            this.labelSystemInfoDeviceName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemInfoDeviceName.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemInfoDeviceName, true);
            this.labelSystemInfoDeviceName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemInfoDeviceName.Name = "labelSystemInfoDeviceName";
            this.labelSystemInfoDeviceName.Size = new System.Drawing.Size(552, 16);
            this.labelSystemInfoDeviceName.TabIndex = 2;
            // 
            // labelSystemInfoDeviceTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.labelSystemInfoDeviceTag, true);
            this.labelSystemInfoDeviceTag.AutoSize = true;
            this.labelSystemInfoDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("General.Tag");
            this.labelSystemInfoDeviceTag.DataPathValid = true;
            this.labelSystemInfoDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSystemInfoDeviceTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.labelSystemInfoDeviceTag, true);
            this.labelSystemInfoDeviceTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelSystemInfoDeviceTag.Name = "labelSystemInfoDeviceTag";
            this.labelSystemInfoDeviceTag.Size = new System.Drawing.Size(552, 16);
            this.labelSystemInfoDeviceTag.TabIndex = 1;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // SlimOnlineGui
            // 
            this.Name = "SlimOnlineGui";
            this.Size = new System.Drawing.Size(1176, 744);
            this.panelIdentificationArea.ResumeLayout(false);
            this.panelIdentificationArea.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskpaneNavigationArea)).EndInit();
            this.taskpaneNavigationArea.ResumeLayout(false);
            this.expandoRelatedTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrolSystemLevel)).EndInit();
            this.tabcontrolSystemLevel.ResumeLayout(false);
            this.tabpageOverview.ResumeLayout(false);
            this.tabpageOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOverview)).EndInit();
            this.panelOverview.ResumeLayout(false);
            this.panelOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment4Diag)).EndInit();
            this.sectionSystemOverviewSegment4Diag.ResumeLayout(false);
            this.sectionSystemOverviewSegment4Diag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment3Diag)).EndInit();
            this.sectionSystemOverviewSegment3Diag.ResumeLayout(false);
            this.sectionSystemOverviewSegment3Diag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment2Diag)).EndInit();
            this.sectionSystemOverviewSegment2Diag.ResumeLayout(false);
            this.sectionSystemOverviewSegment2Diag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSegment1Diag)).EndInit();
            this.sectionSystemOverviewSegment1Diag.ResumeLayout(false);
            this.sectionSystemOverviewSegment1Diag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSystemOverviewSystemDiag)).EndInit();
            this.sectionSystemOverviewSystemDiag.ResumeLayout(false);
            this.sectionSystemOverviewSystemDiag.PerformLayout();
            this.tabpageDevice.ResumeLayout(false);
            this.tabpageDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDevice)).EndInit();
            this.panelDevice.ResumeLayout(false);
            this.panelDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceIdentification)).EndInit();
            this.sectionDeviceIdentification.ResumeLayout(false);
            this.sectionDeviceIdentification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkboxSystemInfoFlashLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceSettings)).EndInit();
            this.sectionDeviceSettings.ResumeLayout(false);
            this.sectionDeviceSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfHistoryPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboboxSystemConfFieldbusType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceOverview)).EndInit();
            this.sectionDeviceOverview.ResumeLayout(false);
            this.sectionDeviceOverview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoStRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSoftwareRev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelSystemInfoDeviceTag)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskPane taskpaneNavigationArea;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.Expando expandoRelatedTasks;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemStartCommissioning;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemDiagnosis;
		private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl tabcontrolSystemLevel;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemInfoDeviceTag;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemInfoSoftwareRev;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemInfoSerialNo;
		private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemInfoDeviceName;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox checkboxSystemInfoFlashLed;
        private Briririx.Adm.Controls.IdentificationArea.IdentificationAreaOnline identificationArea;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemOverviewSegment4Diag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemOverviewSegment3Diag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemOverviewSegment2Diag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemOverviewSegment1Diag;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSystemOverviewSystemDiag;
        private Briririx.Adm.Controls.SegmentDiagnosisArea messageareaSystemOverviewSegment4Diag;
        private Briririx.Adm.Controls.SegmentDiagnosisArea messageareaSystemOverviewSegment3Diag;
        private Briririx.Adm.Controls.SegmentDiagnosisArea messageareaSystemOverviewSegment2Diag;
        private Briririx.Adm.Controls.SegmentDiagnosisArea messageareaSystemOverviewSegment1Diag;
        private Briririx.Adm.Controls.SegmentDiagnosisArea messageareaSystemOverviewSystemDiag;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelSystemInfoStRev;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemMonitoring;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemOscilloscope;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemHistoryExport;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageOverview;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage tabpageDevice;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDeviceIdentification;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDeviceOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionDeviceSettings;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSystemConfHistoryPeriod;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumCombobox comboboxSystemConfFieldbusType;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelOverview;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelDevice;
        private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemAdvancedParameterization;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
		private PrireLin.Components.GUI.NativeControls.XPExplorerBar.TaskItem taskitemSnapshotExplorer;
        private PrireLin.Frameworks.GUIBase.Observer tagObserver;
    }
}
