namespace Briririx.Fdh1.Gui.Offline {
    partial class OfflineGui {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineGui));
            this.actionArea = new PrireLin.Frameworks.GUIBase.StandardControls.ActionArea();
            this.dtmFunctionController = new PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController(this.components);
            this.advancedTabControl = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl();
            this.pageTopology = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.panelTopology = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.expertTopology = new Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology();
            this.pageLimits = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.segmentConf = new Briririx.Adm.Controls.Parameterization.Offline.SegmentConfMeasurements();
            this.pageDevices = new PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage();
            this.gridFieldDevices = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.panelFieldDeviceDetails = new PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel();
            this.sectionDeviceLimits = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.gridFDSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid();
            this.sectionDeviceCouplerAlarm = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.booleanCheckboxCouplerErrorMR = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.booleanCheckboxCouplerErrorOoS = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.sectionDeviceInfo = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.universalLabelDeviceType = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.universalLabelDeviceId = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.universalLabelDeviceSetAddress = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.universalLabelDeviceTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.toolStripFieldDevices = new System.Windows.Forms.ToolStrip();
            this.toolbuttonAddFieldDevice = new System.Windows.Forms.ToolStripButton();
            this.toolbuttonDeleteFieldDevice = new System.Windows.Forms.ToolStripButton();
            this.booleanCheckboxProfibusAddressFilter = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox();
            this.enumRadioGroupCommissioning = new PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup();
            this.sectionCommissioningStatus = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.groupingSectionSegmentRecordData = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.panelContent.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).BeginInit();
            this.advancedTabControl.SuspendLayout();
            this.pageTopology.SuspendLayout();
            this.panelTopology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).BeginInit();
            this.pageLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentConf)).BeginInit();
            this.pageDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFieldDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFieldDeviceDetails)).BeginInit();
            this.panelFieldDeviceDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceLimits)).BeginInit();
            this.sectionDeviceLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFDSignalLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceCouplerAlarm)).BeginInit();
            this.sectionDeviceCouplerAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerErrorMR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerErrorOoS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceInfo)).BeginInit();
            this.sectionDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceSetAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceTag)).BeginInit();
            this.toolStripFieldDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxProfibusAddressFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupCommissioning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommissioningStatus)).BeginInit();
            this.sectionCommissioningStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionSegmentRecordData)).BeginInit();
            this.groupingSectionSegmentRecordData.SuspendLayout();
            this.SuspendLayout();
            // 
            // interactionManager
            // 
            this.interactionManager.DefaultControl = this.actionArea;
            // 
            // codiaTooltip
            // 
            this.codiaTooltip.HelpFile = "";
            this.codiaTooltip.InitialDelay = 2000;
            // 
            // messageArea
            // 
            this.messageArea.Size = new System.Drawing.Size(944, 9);
            // 
            // panelIdentificationArea
            // 
            this.panelIdentificationArea.Size = new System.Drawing.Size(944, 60);
            // 
            // panelUserToolbar
            // 
            this.panelUserToolbar.Size = new System.Drawing.Size(855, 25);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.groupingSectionSegmentRecordData);
            this.panelContent.Controls.Add(this.sectionCommissioningStatus);
            this.panelContent.Location = new System.Drawing.Point(0, 95);
            this.panelContent.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.panelContent.Size = new System.Drawing.Size(944, 581);
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.Controls.Add(this.actionArea);
            this.panelActionArea.Location = new System.Drawing.Point(0, 676);
            this.panelActionArea.Size = new System.Drawing.Size(944, 45);
            // 
            // actionArea
            // 
            this.actionArea.ButtonSet = PrireLin.Frameworks.GUIBase.StandardControls.ButtonSet.None;
            this.actionArea.ButtonSize = new System.Drawing.Size(100, 23);
            this.actionArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionArea.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.actionArea, true);
            this.actionArea.Name = "actionArea";
            this.actionArea.Size = new System.Drawing.Size(944, 45);
            this.actionArea.TabIndex = 0;
            // 
            // dtmFunctionController
            // 
            this.guiManager.SetManagedByGuiFramework(this.dtmFunctionController, true);
            // 
            // advancedTabControl
            // 
            this.codiaTooltip.SetAdvancedTooltipClientDetected(this.advancedTabControl, true);
            this.advancedTabControl.Controls.Add(this.pageTopology);
            this.advancedTabControl.Controls.Add(this.pageLimits);
            this.advancedTabControl.Controls.Add(this.pageDevices);
            this.advancedTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedTabControl.Location = new System.Drawing.Point(8, 21);
            this.advancedTabControl.Name = "advancedTabControl";
            this.advancedTabControl.Size = new System.Drawing.Size(920, 495);
            this.advancedTabControl.TabIndex = 0;
            this.advancedTabControl.TabPageBorder = true;
            // 
            // pageTopology
            // 
            this.pageTopology.AutoScroll = true;
            this.pageTopology.Controls.Add(this.panelTopology);
            this.pageTopology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageTopology.Location = new System.Drawing.Point(2, 23);
            this.pageTopology.Name = "pageTopology";
            this.pageTopology.Size = new System.Drawing.Size(915, 469);
            this.pageTopology.TabIndex = 0;
            this.pageTopology.Text = "Topology";
            // 
            // panelTopology
            // 
            this.panelTopology.AutoSize = true;
            this.panelTopology.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.panelTopology.Controls.Add(this.expertTopology);
            this.panelTopology.Location = new System.Drawing.Point(8, 8);
            this.panelTopology.Name = "panelTopology";
            this.panelTopology.Size = new System.Drawing.Size(700, 284);
            this.panelTopology.TabIndex = 12;
            // 
            // expertTopology
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.expertTopology, true);
            this.expertTopology.AutoSize = true;
            this.expertTopology.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("SnapshotTopology");
            this.expertTopology.DataPathValid = true;
            this.expertTopology.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertTopology.Location = new System.Drawing.Point(0, 0);
            this.guiManager.SetManagedByGuiFramework(this.expertTopology, true);
            this.expertTopology.Name = "expertTopology";
            this.expertTopology.SegmentCheckerFileLoadedMessageEnabled = true;
            this.expertTopology.ShowExpectedFieldDeviceCount = true;
            this.expertTopology.Size = new System.Drawing.Size(700, 284);
            this.expertTopology.TabIndex = 10;
            this.expertTopology.TopologyForInformationOnlyMessageEnabled = true;
            // 
            // pageLimits
            // 
            this.pageLimits.AutoScroll = true;
            this.pageLimits.Controls.Add(this.segmentConf);
            this.pageLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageLimits.Location = new System.Drawing.Point(2, 23);
            this.pageLimits.Name = "pageLimits";
            this.pageLimits.Size = new System.Drawing.Size(915, 469);
            this.pageLimits.TabIndex = 2;
            this.pageLimits.Text = "Limits";
            // 
            // segmentConf
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.segmentConf, true);
            this.segmentConf.AutoSize = true;
            this.segmentConf.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Limits");
            this.segmentConf.DataPathValid = true;
            this.segmentConf.Location = new System.Drawing.Point(8, 8);
            this.guiManager.SetManagedByGuiFramework(this.segmentConf, true);
            this.segmentConf.Name = "segmentConf";
            this.segmentConf.Size = new System.Drawing.Size(600, 130);
            this.segmentConf.StatusColumnVisible = true;
            this.segmentConf.TabIndex = 9;
            // 
            // pageDevices
            // 
            this.pageDevices.Controls.Add(this.gridFieldDevices);
            this.pageDevices.Controls.Add(this.panelFieldDeviceDetails);
            this.pageDevices.Controls.Add(this.toolStripFieldDevices);
            this.pageDevices.Controls.Add(this.booleanCheckboxProfibusAddressFilter);
            this.pageDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageDevices.Location = new System.Drawing.Point(0, 0);
            this.pageDevices.Name = "pageDevices";
            this.pageDevices.Padding = new System.Windows.Forms.Padding(8);
            this.pageDevices.Size = new System.Drawing.Size(0, 0);
            this.pageDevices.TabIndex = 3;
            this.pageDevices.Text = "Field Devices";
            //
            // gridFieldDevices
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridFieldDevices, true);
            this.gridFieldDevices.DataPathValid = true;
            this.gridFieldDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFieldDevices.Location = new System.Drawing.Point(8, 33);
            this.guiManager.SetManagedByGuiFramework(this.gridFieldDevices, true);
            this.gridFieldDevices.Name = "gridFieldDevices";
            this.gridFieldDevices.Size = new System.Drawing.Size(441, 404);
            this.gridFieldDevices.TabIndex = 1;
            this.gridFieldDevices.FullDataPathChanged += GridFieldDevicesFullDataPathChanged;
            // 
            // panelFieldDeviceDetails
            // 
            this.panelFieldDeviceDetails.AutoScroll = true;
            this.panelFieldDeviceDetails.Controls.Add(this.sectionDeviceLimits);
            this.panelFieldDeviceDetails.Controls.Add(this.sectionDeviceCouplerAlarm);
            this.panelFieldDeviceDetails.Controls.Add(this.sectionDeviceInfo);
            this.panelFieldDeviceDetails.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelFieldDeviceDetails.Location = new System.Drawing.Point(457, 33);
            this.panelFieldDeviceDetails.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelFieldDeviceDetails.Name = "panelFieldDeviceDetails";
            this.panelFieldDeviceDetails.Size = new System.Drawing.Size(450, 404);
            this.panelFieldDeviceDetails.TabIndex = 2;
            //
            // sectionDeviceLimits
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceLimits, true);
            this.sectionDeviceLimits.AutoSize = true;
            this.sectionDeviceLimits.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.sectionDeviceLimits.Controls.Add(this.gridFDSignalLevel);
            this.sectionDeviceLimits.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceLimits.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceLimits.HeaderCaption.Text = "Section";
            this.sectionDeviceLimits.Location = new System.Drawing.Point(0, 218);
            this.sectionDeviceLimits.Name = "sectionDeviceLimits";
            this.sectionDeviceLimits.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDeviceLimits.Size = new System.Drawing.Size(450, 52);
            this.sectionDeviceLimits.TabIndex = 2;
            // 
            // gridFDSignalLevel
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.gridFDSignalLevel, true);
            this.gridFDSignalLevel.AutoSize = true;
            this.gridFDSignalLevel.DataPathValid = true;
            this.gridFDSignalLevel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFDSignalLevel.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.gridFDSignalLevel, true);
            this.gridFDSignalLevel.Name = "gridFDSignalLevel";
            this.gridFDSignalLevel.RootPathProvider = this.panelFieldDeviceDetails;
            this.gridFDSignalLevel.Size = new System.Drawing.Size(418, 15);
            this.gridFDSignalLevel.TabIndex = 2;
            //
            // sectionDeviceCouplerAlarm
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceCouplerAlarm, true);
            this.sectionDeviceCouplerAlarm.AutoSize = true;
            this.sectionDeviceCouplerAlarm.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.sectionDeviceCouplerAlarm.Controls.Add(this.booleanCheckboxCouplerErrorMR);
            this.sectionDeviceCouplerAlarm.Controls.Add(this.booleanCheckboxCouplerErrorOoS);
            this.sectionDeviceCouplerAlarm.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceCouplerAlarm.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceCouplerAlarm.HeaderCaption.Text = "Section";
            this.sectionDeviceCouplerAlarm.Location = new System.Drawing.Point(0, 133);
            this.sectionDeviceCouplerAlarm.Name = "sectionDeviceCouplerAlarm";
            this.sectionDeviceCouplerAlarm.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDeviceCouplerAlarm.Size = new System.Drawing.Size(450, 85);
            this.sectionDeviceCouplerAlarm.TabIndex = 1;
            //
            // booleanCheckboxCouplerErrorMR
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxCouplerErrorMR, true);
            this.booleanCheckboxCouplerErrorMR.AutoSize = true;
            this.booleanCheckboxCouplerErrorMR.CheckboxOptions.Size = new System.Drawing.Size(226, 14);
            this.booleanCheckboxCouplerErrorMR.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CouplerError.MaintenanceRequired");
            this.booleanCheckboxCouplerErrorMR.DataPathValid = true;
            this.booleanCheckboxCouplerErrorMR.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxCouplerErrorMR.LabelSettings.Width = 160;
            this.booleanCheckboxCouplerErrorMR.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxCouplerErrorMR, true);
            this.booleanCheckboxCouplerErrorMR.Name = "booleanCheckboxCouplerErrorMR";
            this.booleanCheckboxCouplerErrorMR.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.booleanCheckboxCouplerErrorMR.RootPathProvider = this.panelFieldDeviceDetails;
            this.booleanCheckboxCouplerErrorMR.Size = new System.Drawing.Size(418, 24);
            this.booleanCheckboxCouplerErrorMR.TabIndex = 2;
            //
            // booleanCheckboxCouplerErrorOoS
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxCouplerErrorOoS, true);
            this.booleanCheckboxCouplerErrorOoS.AutoSize = true;
            this.booleanCheckboxCouplerErrorOoS.CheckboxOptions.Size = new System.Drawing.Size(226, 14);
            this.booleanCheckboxCouplerErrorOoS.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CouplerError.OutOfSpecification");
            this.booleanCheckboxCouplerErrorOoS.DataPathValid = true;
            this.booleanCheckboxCouplerErrorOoS.Dock = System.Windows.Forms.DockStyle.Top;
            this.booleanCheckboxCouplerErrorOoS.LabelSettings.Width = 160;
            this.booleanCheckboxCouplerErrorOoS.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxCouplerErrorOoS, true);
            this.booleanCheckboxCouplerErrorOoS.Name = "booleanCheckboxCouplerErrorOoS";
            this.booleanCheckboxCouplerErrorOoS.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.booleanCheckboxCouplerErrorOoS.RootPathProvider = this.panelFieldDeviceDetails;
            this.booleanCheckboxCouplerErrorOoS.Size = new System.Drawing.Size(418, 24);
            this.booleanCheckboxCouplerErrorOoS.TabIndex = 1;
            //
            // sectionDeviceInfo
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionDeviceInfo, true);
            this.sectionDeviceInfo.AutoSize = true;
            this.sectionDeviceInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.sectionDeviceInfo.Controls.Add(this.universalLabelDeviceType);
            this.sectionDeviceInfo.Controls.Add(this.universalLabelDeviceId);
            this.sectionDeviceInfo.Controls.Add(this.universalLabelDeviceSetAddress);
            this.sectionDeviceInfo.Controls.Add(this.universalLabelDeviceTag);
            this.sectionDeviceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionDeviceInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionDeviceInfo.HeaderCaption.Text = "Section";
            this.sectionDeviceInfo.Location = new System.Drawing.Point(0, 0);
            this.sectionDeviceInfo.Name = "sectionDeviceInfo";
            this.sectionDeviceInfo.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.sectionDeviceInfo.Size = new System.Drawing.Size(450, 133);
            this.sectionDeviceInfo.TabIndex = 0;
            //
            // universalLabelDeviceType
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelDeviceType, true);
            this.universalLabelDeviceType.AutoSize = true;
            this.universalLabelDeviceType.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceType");
            this.universalLabelDeviceType.DataPathValid = true;
            this.universalLabelDeviceType.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDeviceType.LabelOptions.MultiLine = true;
            this.universalLabelDeviceType.LabelOptions.Size = new System.Drawing.Size(226, 13);
            this.universalLabelDeviceType.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.universalLabelDeviceType.LabelSettings.Width = 160;
            this.universalLabelDeviceType.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.universalLabelDeviceType.Location = new System.Drawing.Point(16, 93);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelDeviceType, true);
            this.universalLabelDeviceType.Name = "universalLabelDeviceType";
            this.universalLabelDeviceType.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.universalLabelDeviceType.RootPathProvider = this.panelFieldDeviceDetails;
            this.universalLabelDeviceType.Size = new System.Drawing.Size(418, 24);
            this.universalLabelDeviceType.TabIndex = 4;
            //
            // universalLabelDeviceId
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelDeviceId, true);
            this.universalLabelDeviceId.AutoSize = true;
            this.universalLabelDeviceId.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceId");
            this.universalLabelDeviceId.DataPathValid = true;
            this.universalLabelDeviceId.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDeviceId.LabelOptions.MultiLine = true;
            this.universalLabelDeviceId.LabelOptions.Size = new System.Drawing.Size(226, 13);
            this.universalLabelDeviceId.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.universalLabelDeviceId.LabelSettings.Width = 160;
            this.universalLabelDeviceId.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.universalLabelDeviceId.Location = new System.Drawing.Point(16, 69);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelDeviceId, true);
            this.universalLabelDeviceId.Name = "universalLabelDeviceId";
            this.universalLabelDeviceId.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.universalLabelDeviceId.RootPathProvider = this.panelFieldDeviceDetails;
            this.universalLabelDeviceId.Size = new System.Drawing.Size(418, 24);
            this.universalLabelDeviceId.TabIndex = 3;
            //
            // universalLabelDeviceSetAddress
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelDeviceSetAddress, true);
            this.universalLabelDeviceSetAddress.AutoSize = true;
            this.universalLabelDeviceSetAddress.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceSetAddress");
            this.universalLabelDeviceSetAddress.DataPathValid = true;
            this.universalLabelDeviceSetAddress.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Unknown;
            this.universalLabelDeviceSetAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDeviceSetAddress.LabelOptions.Size = new System.Drawing.Size(226, 13);
            this.universalLabelDeviceSetAddress.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Right;
            this.universalLabelDeviceSetAddress.LabelSettings.Width = 160;
            this.universalLabelDeviceSetAddress.Location = new System.Drawing.Point(16, 45);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelDeviceSetAddress, true);
            this.universalLabelDeviceSetAddress.Name = "universalLabelDeviceSetAddress";
            this.universalLabelDeviceSetAddress.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.universalLabelDeviceSetAddress.RootPathProvider = this.panelFieldDeviceDetails;
            this.universalLabelDeviceSetAddress.Size = new System.Drawing.Size(418, 24);
            this.universalLabelDeviceSetAddress.TabIndex = 2;
            //
            // universalLabelDeviceTag
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.universalLabelDeviceTag, true);
            this.universalLabelDeviceTag.AutoSize = true;
            this.universalLabelDeviceTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DeviceTag");
            this.universalLabelDeviceTag.DataPathValid = true;
            this.universalLabelDeviceTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelDeviceTag.LabelOptions.Size = new System.Drawing.Size(226, 13);
            this.universalLabelDeviceTag.LabelSettings.Width = 160;
            this.universalLabelDeviceTag.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.universalLabelDeviceTag, true);
            this.universalLabelDeviceTag.Name = "universalLabelDeviceTag";
            this.universalLabelDeviceTag.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.universalLabelDeviceTag.RootPathProvider = this.panelFieldDeviceDetails;
            this.universalLabelDeviceTag.Size = new System.Drawing.Size(418, 24);
            this.universalLabelDeviceTag.TabIndex = 1;
            // 
            // toolStripFieldDevices
            // 
            this.toolStripFieldDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonAddFieldDevice,
            this.toolbuttonDeleteFieldDevice});
            this.toolStripFieldDevices.Location = new System.Drawing.Point(8, 8);
            this.toolStripFieldDevices.Name = "toolStripFieldDevices";
            this.toolStripFieldDevices.Size = new System.Drawing.Size(899, 25);
            this.toolStripFieldDevices.TabIndex = 3;
            this.toolStripFieldDevices.Text = "toolStrip1";
            // 
            // toolbuttonAddFieldDevice
            // 
            this.toolbuttonAddFieldDevice.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonAddFieldDevice.Image")));
            this.toolbuttonAddFieldDevice.Name = "toolbuttonAddFieldDevice";
            this.toolbuttonAddFieldDevice.Size = new System.Drawing.Size(23, 22);
            this.toolbuttonAddFieldDevice.Click += new System.EventHandler(this.ToolbuttonAddFieldDeviceClick);
            // 
            // toolbuttonDeleteFieldDevice
            // 
            this.toolbuttonDeleteFieldDevice.Image = ((System.Drawing.Image)(resources.GetObject("toolbuttonDeleteFieldDevice.Image")));
            this.toolbuttonDeleteFieldDevice.Name = "toolbuttonDeleteFieldDevice";
            this.toolbuttonDeleteFieldDevice.Size = new System.Drawing.Size(23, 22);
            this.toolbuttonDeleteFieldDevice.Click += new System.EventHandler(this.ToolbuttonDeleteFieldDeviceClick);
            //
            // booleanCheckboxProfibusAddressFilter
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.booleanCheckboxProfibusAddressFilter, true);
            this.booleanCheckboxProfibusAddressFilter.AutoSize = true;
            this.booleanCheckboxProfibusAddressFilter.CheckboxOptions.Size = new System.Drawing.Size(717, 14);
            this.booleanCheckboxProfibusAddressFilter.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Limits.C_H1_PROFIBUS_ADDRESS_FILTER");
            this.booleanCheckboxProfibusAddressFilter.DataPathValid = true;
            this.booleanCheckboxProfibusAddressFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.booleanCheckboxProfibusAddressFilter.Location = new System.Drawing.Point(8, 437);
            this.guiManager.SetManagedByGuiFramework(this.booleanCheckboxProfibusAddressFilter, true);
            this.booleanCheckboxProfibusAddressFilter.Name = "booleanCheckboxProfibusAddressFilter";
            this.booleanCheckboxProfibusAddressFilter.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 8, 0, 0);
            this.booleanCheckboxProfibusAddressFilter.Size = new System.Drawing.Size(899, 24);
            this.booleanCheckboxProfibusAddressFilter.TabIndex = 12;
            //
            // enumRadioGroupCommissioning
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.enumRadioGroupCommissioning, true);
            this.enumRadioGroupCommissioning.AutoSize = true;
            this.enumRadioGroupCommissioning.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("CommissioningType");
            this.enumRadioGroupCommissioning.DataPathValid = true;
            this.enumRadioGroupCommissioning.Dock = System.Windows.Forms.DockStyle.Top;
            this.enumRadioGroupCommissioning.GroupOptions.ItemSpacing = 6;
            this.enumRadioGroupCommissioning.GroupOptions.Size = new System.Drawing.Size(880, 0);
            this.enumRadioGroupCommissioning.LabelSettings.Visible = false;
            this.enumRadioGroupCommissioning.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.enumRadioGroupCommissioning.Location = new System.Drawing.Point(16, 21);
            this.guiManager.SetManagedByGuiFramework(this.enumRadioGroupCommissioning, true);
            this.enumRadioGroupCommissioning.Name = "enumRadioGroupCommissioning";
            this.enumRadioGroupCommissioning.Size = new System.Drawing.Size(904, 16);
            this.enumRadioGroupCommissioning.TabIndex = 8;
            this.enumRadioGroupCommissioning.TreatReadonlyAsDisabled = true;
            this.enumRadioGroupCommissioning.ValueChanged += new System.EventHandler(this.ComboboxCommissioningValueChanged);
            //
            // sectionCommissioningStatus
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.sectionCommissioningStatus, true);
            this.sectionCommissioningStatus.AutoSize = true;
            this.sectionCommissioningStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.sectionCommissioningStatus.Controls.Add(this.enumRadioGroupCommissioning);
            this.sectionCommissioningStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionCommissioningStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionCommissioningStatus.HeaderCaption.Text = "Commissioning Status";
            this.sectionCommissioningStatus.Location = new System.Drawing.Point(4, 4);
            this.sectionCommissioningStatus.Name = "sectionCommissioningStatus";
            this.sectionCommissioningStatus.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 24);
            this.sectionCommissioningStatus.Size = new System.Drawing.Size(936, 61);
            this.sectionCommissioningStatus.TabIndex = 10;
            //
            // groupingSectionSegmentRecordData
            // 
            this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.groupingSectionSegmentRecordData, true);
            this.groupingSectionSegmentRecordData.Controls.Add(this.advancedTabControl);
            this.groupingSectionSegmentRecordData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupingSectionSegmentRecordData.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.groupingSectionSegmentRecordData.HeaderCaption.Text = "Segment record data";
            this.groupingSectionSegmentRecordData.Location = new System.Drawing.Point(4, 65);
            this.groupingSectionSegmentRecordData.Name = "groupingSectionSegmentRecordData";
            this.groupingSectionSegmentRecordData.PaddingInner = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.groupingSectionSegmentRecordData.Size = new System.Drawing.Size(936, 516);
            this.groupingSectionSegmentRecordData.TabIndex = 11;
            // 
            // OfflineGui
            // 
            this.Name = "OfflineGui";
            this.Size = new System.Drawing.Size(944, 744);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTabControl)).EndInit();
            this.advancedTabControl.ResumeLayout(false);
            this.pageTopology.ResumeLayout(false);
            this.pageTopology.PerformLayout();
            this.panelTopology.ResumeLayout(false);
            this.panelTopology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expertTopology)).EndInit();
            this.pageLimits.ResumeLayout(false);
            this.pageLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentConf)).EndInit();
            this.pageDevices.ResumeLayout(false);
            this.pageDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFieldDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFieldDeviceDetails)).EndInit();
            this.panelFieldDeviceDetails.ResumeLayout(false);
            this.panelFieldDeviceDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceLimits)).EndInit();
            this.sectionDeviceLimits.ResumeLayout(false);
            this.sectionDeviceLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFDSignalLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceCouplerAlarm)).EndInit();
            this.sectionDeviceCouplerAlarm.ResumeLayout(false);
            this.sectionDeviceCouplerAlarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerErrorMR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxCouplerErrorOoS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceInfo)).EndInit();
            this.sectionDeviceInfo.ResumeLayout(false);
            this.sectionDeviceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceSetAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelDeviceTag)).EndInit();
            this.toolStripFieldDevices.ResumeLayout(false);
            this.toolStripFieldDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.booleanCheckboxProfibusAddressFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumRadioGroupCommissioning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionCommissioningStatus)).EndInit();
            this.sectionCommissioningStatus.ResumeLayout(false);
            this.sectionCommissioningStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupingSectionSegmentRecordData)).EndInit();
            this.groupingSectionSegmentRecordData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PrireLin.Frameworks.GUIBase.StandardControls.ActionArea actionArea;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl advancedTabControl;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage pageTopology;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage pageLimits;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumRadioGroup enumRadioGroupCommissioning;
        private Briririx.Adm.Controls.Parameterization.Offline.SegmentConfMeasurements segmentConf;
        private PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage pageDevices;
        private PrireLin.Frameworks.GUIBase.StandardControls.DataPathPanel panelFieldDeviceDetails;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFieldDevices;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionDeviceLimits;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionDeviceCouplerAlarm;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionDeviceInfo;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDeviceSetAddress;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDeviceTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxCouplerErrorMR;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxCouplerErrorOoS;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaGrid gridFDSignalLevel;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDeviceId;
        private Briririx.Fdh1.Shared.Controls.Fdh1ExpertTopology expertTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.DtmFunctionController dtmFunctionController;
        private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionSegmentRecordData;
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionCommissioningStatus;
        private System.Windows.Forms.ToolStrip toolStripFieldDevices;
        private System.Windows.Forms.ToolStripButton toolbuttonAddFieldDevice;
        private System.Windows.Forms.ToolStripButton toolbuttonDeleteFieldDevice;
        private PrireLin.Frameworks.GUIBase.StandardControls.BooleanCheckbox booleanCheckboxProfibusAddressFilter;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelTopology;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel universalLabelDeviceType;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colAdr;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colTag;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colDuplicated;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.LabelColumn _colNodeDetailsDesc;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevelLimit;
        private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevelAlarm;
    }
}
