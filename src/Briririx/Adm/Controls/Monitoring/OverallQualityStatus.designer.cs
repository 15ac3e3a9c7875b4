namespace Briririx.Adm.Controls.Monitoring
{
    using PrireLin.Frameworks.GUIBase.StandardControls;
    
    
    public partial class OverallQualityStatus
    {
        #region Constructor
        public OverallQualityStatus()
        {
            components = new System.ComponentModel.Container();
            this.InitializeComponent();
        }
        #endregion
        
        #region Private attribute declarations
        private System.ComponentModel.IContainer components;
        private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionSegmentQualityStatus;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelCurrentQuality;
        private PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox enumPictureboxCurrentQuality;
        private PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel labelCurrentQualityDescription;
        private PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel linklabelOpenDiagOrMeasurement;
        private SegmentDiagnosisArea segmentDiagnosisArea;
        #endregion
        
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.parameterSectionSegmentQualityStatus = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.segmentDiagnosisArea = new SegmentDiagnosisArea();
            this.panelCurrentQuality = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.linklabelOpenDiagOrMeasurement = new PrireLin.Components.GUI.NativeControls.AdvancedLinkLabel();
            this.labelCurrentQualityDescription = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.enumPictureboxCurrentQuality = new PrireLin.Frameworks.GUIBase.StandardControls.EnumPicturebox();
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentQualityStatus)).BeginInit();
            this.parameterSectionSegmentQualityStatus.SuspendLayout();
            this.panelCurrentQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelCurrentQualityDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCurrentQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterSectionSegmentQualityStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionSegmentQualityStatus, true);
            this.parameterSectionSegmentQualityStatus.AutoSize = true;
            this.parameterSectionSegmentQualityStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.parameterSectionSegmentQualityStatus.Controls.Add(this.segmentDiagnosisArea);
            this.parameterSectionSegmentQualityStatus.Controls.Add(this.panelCurrentQuality);
            this.parameterSectionSegmentQualityStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterSectionSegmentQualityStatus.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.parameterSectionSegmentQualityStatus.HeaderCaption.Text = "Segment Quality Status";
            this.parameterSectionSegmentQualityStatus.Location = new System.Drawing.Point(0, 0);
            this.parameterSectionSegmentQualityStatus.Name = "parameterSectionSegmentQualityStatus";
            this.parameterSectionSegmentQualityStatus.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 24);
            this.parameterSectionSegmentQualityStatus.Size = new System.Drawing.Size(600, 95);
            this.parameterSectionSegmentQualityStatus.TabIndex = 0;
            // 
            // segmentDiagnosisArea
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentDiagnosisArea, true);
            this.segmentDiagnosisArea.AutoSize = true;
            this.segmentDiagnosisArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.segmentDiagnosisArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentDiagnosisArea.Location = new System.Drawing.Point(24, 71);
            this.segmentDiagnosisArea.Name = "segmentDiagnosisArea";
            this.segmentDiagnosisArea.Padding = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.segmentDiagnosisArea.RootPathProvider = this;
            this.segmentDiagnosisArea.ShowDiagnosis = false;
            this.segmentDiagnosisArea.Size = new System.Drawing.Size(560, 0);
            this.segmentDiagnosisArea.TabIndex = 2;
            // 
            // panelCurrentQuality
            // 
            this.panelCurrentQuality.AutoSize = true;
            this.panelCurrentQuality.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelCurrentQuality.Controls.Add(this.linklabelOpenDiagOrMeasurement);
            this.panelCurrentQuality.Controls.Add(this.labelCurrentQualityDescription);
            this.panelCurrentQuality.Controls.Add(this.enumPictureboxCurrentQuality);
            this.panelCurrentQuality.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCurrentQuality.Location = new System.Drawing.Point(24, 21);
            this.panelCurrentQuality.Name = "panelCurrentQuality";
            this.panelCurrentQuality.Size = new System.Drawing.Size(560, 32);
            this.panelCurrentQuality.TabIndex = 0;
            // 
            // linklabelOpenDiagOrMeasurement
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.linklabelOpenDiagOrMeasurement, true);
            this.linklabelOpenDiagOrMeasurement.AutoSize = true;
            this.linklabelOpenDiagOrMeasurement.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.linklabelOpenDiagOrMeasurement.Dock = System.Windows.Forms.DockStyle.Top;
            this.linklabelOpenDiagOrMeasurement.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
            this.linklabelOpenDiagOrMeasurement.FontStyle = System.Drawing.FontStyle.Regular;
            this.linklabelOpenDiagOrMeasurement.ForceSingleLine = true;
            this.linklabelOpenDiagOrMeasurement.Location = new System.Drawing.Point(40, 16);
            this.linklabelOpenDiagOrMeasurement.Margin = new System.Windows.Forms.Padding(40, 3, 0, 0);
            this.linklabelOpenDiagOrMeasurement.Name = "linklabelOpenDiagOrMeasurement";
            this.linklabelOpenDiagOrMeasurement.Padding = new System.Windows.Forms.Padding(0);
            this.linklabelOpenDiagOrMeasurement.Size = new System.Drawing.Size(520, 0);
            this.linklabelOpenDiagOrMeasurement.TabIndex = 2;
            this.linklabelOpenDiagOrMeasurement.TabStop = true;
            this.linklabelOpenDiagOrMeasurement.Visible = false;
            this.linklabelOpenDiagOrMeasurement.Click += new System.EventHandler(this.LinklabelOpenDiagOrMeasurementClick);
            // 
            // labelCurrentQualityDescription
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelCurrentQualityDescription, true);
            this.labelCurrentQualityDescription.AutoSize = true;
            this.labelCurrentQualityDescription.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.Snapshot.System.MonitoringCurrentQuality");
            this.labelCurrentQualityDescription.DataPathValid = true;
            this.labelCurrentQualityDescription.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Enumeration;
            this.labelCurrentQualityDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelCurrentQualityDescription.LabelOptions.MultiLine = true;
            this.labelCurrentQualityDescription.LabelOptions.Size = new System.Drawing.Size(520, 13);
            this.labelCurrentQualityDescription.LabelSettings.Visible = false;
            this.labelCurrentQualityDescription.Location = new System.Drawing.Point(40, 0);
            this.labelCurrentQualityDescription.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.labelCurrentQualityDescription.Name = "labelCurrentQualityDescription";
            this.labelCurrentQualityDescription.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Always;
            this.labelCurrentQualityDescription.RootPathProvider = this;
            this.labelCurrentQualityDescription.Size = new System.Drawing.Size(520, 13);
            this.labelCurrentQualityDescription.TabIndex = 0;
            // 
            // enumPictureboxCurrentQuality
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.enumPictureboxCurrentQuality, true);
            this.enumPictureboxCurrentQuality.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.Snapshot.System.MonitoringCurrentQuality");
            this.enumPictureboxCurrentQuality.DataPathValid = true;
            this.enumPictureboxCurrentQuality.LabelSettings.Visible = false;
            this.enumPictureboxCurrentQuality.Location = new System.Drawing.Point(0, 0);
            this.enumPictureboxCurrentQuality.Name = "enumPictureboxCurrentQuality";
            this.enumPictureboxCurrentQuality.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Always;
            this.enumPictureboxCurrentQuality.RootPathProvider = this;
            this.enumPictureboxCurrentQuality.Size = new System.Drawing.Size(32, 32);
            this.enumPictureboxCurrentQuality.SubImageIdentifier = "32px";
            this.enumPictureboxCurrentQuality.TabIndex = 0;
            this.enumPictureboxCurrentQuality.ParameterStateChanged += new PrireLin.Frameworks.GUIBase.ParameterStateChangedEventHandler(this.EnumPictureboxCurrentQualityParameterStateChanged);
            // 
            // OverallQualityStatus
            // 
            this.Controls.Add(this.parameterSectionSegmentQualityStatus);
            this.Name = "OverallQualityStatus";
            this.Size = new System.Drawing.Size(600, 184);
            ((System.ComponentModel.ISupportInitialize)(this.parameterSectionSegmentQualityStatus)).EndInit();
            this.parameterSectionSegmentQualityStatus.ResumeLayout(false);
            this.parameterSectionSegmentQualityStatus.PerformLayout();
            this.panelCurrentQuality.ResumeLayout(false);
            this.panelCurrentQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelCurrentQualityDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumPictureboxCurrentQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
