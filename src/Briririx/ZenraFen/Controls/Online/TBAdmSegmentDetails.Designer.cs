using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;


namespace Briririx.ZenraFen.Controls.Online
{
    partial class TBAdmSegmentDetails
    {
        /// <summary> Erforderliche Designervariable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Verwendete Ressourcen bereinigen. </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.sectionSegmentDiagnosis = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.panelClearOutdatedMessages = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.commandButtonClearOutdatedMessages = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
            this.expertDiagnostics = new Briririx.Adm.Controls.Monitoring.ExpertDiagnostics();
            this.sectionSegmentQuality = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.dgwSegmentDiagnosis = new Briririx.ZenraFen.Controls.DgwSegmentDiagnosisArea();
            this.sectionSegmentGeneral = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
            this.labelH1ErrorRateLast = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelH1ErrorRateAct = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.labelH1NumActiveNodes = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            this.pictureH1CommunicationActive = new PrireLin.Frameworks.GUIBase.StandardControls.BooleanPicturebox();
            this.universalLabelSegTag = new PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentDiagnosis)).BeginInit();
            this.sectionSegmentDiagnosis.SuspendLayout();
            this.panelClearOutdatedMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnostics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentQuality)).BeginInit();
            this.sectionSegmentQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentGeneral)).BeginInit();
            this.sectionSegmentGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1ErrorRateLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1ErrorRateAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1NumActiveNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureH1CommunicationActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelSegTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sectionSegmentDiagnosis
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentDiagnosis, true);
            this.sectionSegmentDiagnosis.AutoSize = true;
            this.sectionSegmentDiagnosis.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentDiagnosis.Controls.Add(this.panelClearOutdatedMessages);
            this.sectionSegmentDiagnosis.Controls.Add(this.expertDiagnostics);
            this.sectionSegmentDiagnosis.DataPathValid = true;
            this.sectionSegmentDiagnosis.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentDiagnosis.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentDiagnosis.Location = new System.Drawing.Point(0, 180);
            this.sectionSegmentDiagnosis.Name = "sectionSegmentDiagnosis";
            this.sectionSegmentDiagnosis.PaddingInner = new System.Windows.Forms.Padding(0, 8, 16, 16);
            this.sectionSegmentDiagnosis.RootPathProvider = this;
            this.sectionSegmentDiagnosis.Size = new System.Drawing.Size(664, 206);
            this.sectionSegmentDiagnosis.TabIndex = 2;
            // 
            // panelClearOutdatedMessages
            // 
            this.panelClearOutdatedMessages.AutoHide = true;
            this.panelClearOutdatedMessages.AutoSize = true;
            this.panelClearOutdatedMessages.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelClearOutdatedMessages.Controls.Add(this.commandButtonClearOutdatedMessages);
            this.panelClearOutdatedMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelClearOutdatedMessages.Location = new System.Drawing.Point(24, 167);
            this.panelClearOutdatedMessages.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.panelClearOutdatedMessages.Name = "panelClearOutdatedMessages";
            this.panelClearOutdatedMessages.Size = new System.Drawing.Size(624, 23);
            this.panelClearOutdatedMessages.TabIndex = 1;
            // 
            // commandButtonClearOutdatedMessages
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandButtonClearOutdatedMessages, true);
            this.commandButtonClearOutdatedMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.commandButtonClearOutdatedMessages.AutoSize = true;
            this.commandButtonClearOutdatedMessages.ButtonOptions.Size = new System.Drawing.Size(200, 23);
            this.commandButtonClearOutdatedMessages.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ClearOutdatedMessages");
            this.commandButtonClearOutdatedMessages.DataPathValid = true;
            this.commandButtonClearOutdatedMessages.LabelSettings.Visible = false;
            this.commandButtonClearOutdatedMessages.Location = new System.Drawing.Point(424, 0);
            this.commandButtonClearOutdatedMessages.Name = "commandButtonClearOutdatedMessages";
            this.commandButtonClearOutdatedMessages.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Hidden;
            this.commandButtonClearOutdatedMessages.RootPathProvider = this.sectionSegmentDiagnosis;
            this.commandButtonClearOutdatedMessages.Size = new System.Drawing.Size(200, 23);
            this.commandButtonClearOutdatedMessages.TabIndex = 0;
            // 
            // expertDiagnostics
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.expertDiagnostics, true);
            this.expertDiagnostics.AutoSize = true;
            this.expertDiagnostics.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM.Messages");
            this.expertDiagnostics.DataPathValid = true;
            this.expertDiagnostics.Dock = System.Windows.Forms.DockStyle.Top;
            this.expertDiagnostics.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.expertDiagnostics.Location = new System.Drawing.Point(0, 10);
            this.expertDiagnostics.Name = "expertDiagnostics";
            this.expertDiagnostics.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
            this.expertDiagnostics.RootPathProvider = this.sectionSegmentDiagnosis;
            this.expertDiagnostics.Size = new System.Drawing.Size(648, 157);
            this.expertDiagnostics.TabIndex = 0;
            this.expertDiagnostics.TimestampVisible = false;
            // 
            // sectionSegmentQuality
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentQuality, true);
            this.sectionSegmentQuality.AutoSize = true;
            this.sectionSegmentQuality.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentQuality.Controls.Add(this.dgwSegmentDiagnosis);
            this.sectionSegmentQuality.DataPathValid = true;
            this.sectionSegmentQuality.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentQuality.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentQuality.Location = new System.Drawing.Point(0, 146);
            this.sectionSegmentQuality.Name = "sectionSegmentQuality";
            this.sectionSegmentQuality.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
            this.sectionSegmentQuality.RootPathProvider = this;
            this.sectionSegmentQuality.Size = new System.Drawing.Size(664, 34);
            this.sectionSegmentQuality.TabIndex = 1;
            // 
            // dgwSegmentDiagnosis
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosis, true);
            this.dgwSegmentDiagnosis.AutoSize = true;
            this.dgwSegmentDiagnosis.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.dgwSegmentDiagnosis.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("EXPERT_SYSTEM");
            this.dgwSegmentDiagnosis.DataPathValid = true;
            this.dgwSegmentDiagnosis.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgwSegmentDiagnosis.Location = new System.Drawing.Point(24, 10);
            this.dgwSegmentDiagnosis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.dgwSegmentDiagnosis.Name = "dgwSegmentDiagnosis";
            this.dgwSegmentDiagnosis.RootPathProvider = this.sectionSegmentQuality;
            this.dgwSegmentDiagnosis.ShowBaseLineActive = false;
            this.dgwSegmentDiagnosis.Size = new System.Drawing.Size(624, 0);
            this.dgwSegmentDiagnosis.TabIndex = 0;
            this.dgwSegmentDiagnosis.ValueChanged += new System.EventHandler(this.DgwSegmentDiagnosis_ValueChanged);
            // 
            // sectionSegmentGeneral
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentGeneral, true);
            this.sectionSegmentGeneral.AutoSize = true;
            this.sectionSegmentGeneral.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.sectionSegmentGeneral.Controls.Add(this.labelH1ErrorRateLast);
            this.sectionSegmentGeneral.Controls.Add(this.labelH1ErrorRateAct);
            this.sectionSegmentGeneral.Controls.Add(this.labelH1NumActiveNodes);
            this.sectionSegmentGeneral.Controls.Add(this.pictureH1CommunicationActive);
            this.sectionSegmentGeneral.Controls.Add(this.universalLabelSegTag);
            this.sectionSegmentGeneral.DataPathValid = true;
            this.sectionSegmentGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionSegmentGeneral.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
            this.sectionSegmentGeneral.Location = new System.Drawing.Point(0, 0);
            this.sectionSegmentGeneral.Name = "sectionSegmentGeneral";
            this.sectionSegmentGeneral.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
            this.sectionSegmentGeneral.RootPathProvider = this;
            this.sectionSegmentGeneral.Size = new System.Drawing.Size(664, 146);
            this.sectionSegmentGeneral.TabIndex = 0;
            // 
            // labelH1ErrorRateLast
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelH1ErrorRateLast, true);
            this.labelH1ErrorRateLast.AutoSize = true;
            this.labelH1ErrorRateLast.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_ERROR_RATE_LAST");
            this.labelH1ErrorRateLast.DataPathValid = true;
            this.labelH1ErrorRateLast.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Int;
            this.labelH1ErrorRateLast.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelH1ErrorRateLast.LabelOptions.Size = new System.Drawing.Size(392, 13);
            this.labelH1ErrorRateLast.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Centered;
            this.labelH1ErrorRateLast.LabelSettings.Width = 200;
            this.labelH1ErrorRateLast.Location = new System.Drawing.Point(24, 106);
            this.labelH1ErrorRateLast.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelH1ErrorRateLast.Name = "labelH1ErrorRateLast";
            this.labelH1ErrorRateLast.RootPathProvider = this.sectionSegmentGeneral;
            this.labelH1ErrorRateLast.Size = new System.Drawing.Size(624, 16);
            this.labelH1ErrorRateLast.TabIndex = 4;
            // 
            // labelH1ErrorRateAct
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelH1ErrorRateAct, true);
            this.labelH1ErrorRateAct.AutoSize = true;
            this.labelH1ErrorRateAct.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_ERROR_RATE_ACT");
            this.labelH1ErrorRateAct.DataPathValid = true;
            this.labelH1ErrorRateAct.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Int;
            this.labelH1ErrorRateAct.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelH1ErrorRateAct.LabelOptions.Size = new System.Drawing.Size(392, 13);
            this.labelH1ErrorRateAct.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Centered;
            this.labelH1ErrorRateAct.LabelSettings.Width = 200;
            this.labelH1ErrorRateAct.Location = new System.Drawing.Point(24, 82);
            this.labelH1ErrorRateAct.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelH1ErrorRateAct.Name = "labelH1ErrorRateAct";
            this.labelH1ErrorRateAct.RootPathProvider = this.sectionSegmentGeneral;
            this.labelH1ErrorRateAct.Size = new System.Drawing.Size(624, 16);
            this.labelH1ErrorRateAct.TabIndex = 3;
            // 
            // labelH1NumActiveNodes
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.labelH1NumActiveNodes, true);
            this.labelH1NumActiveNodes.AutoSize = true;
            this.labelH1NumActiveNodes.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_NUM_ACTIVE_NODES");
            this.labelH1NumActiveNodes.DataPathValid = true;
            this.labelH1NumActiveNodes.DataType = PrireLin.Frameworks.GUIBase.StandardControls.UniversalLabel.DataObjectType.Byte;
            this.labelH1NumActiveNodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelH1NumActiveNodes.LabelOptions.Size = new System.Drawing.Size(392, 13);
            this.labelH1NumActiveNodes.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Centered;
            this.labelH1NumActiveNodes.LabelSettings.Width = 200;
            this.labelH1NumActiveNodes.Location = new System.Drawing.Point(24, 58);
            this.labelH1NumActiveNodes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.labelH1NumActiveNodes.Name = "labelH1NumActiveNodes";
            this.labelH1NumActiveNodes.RootPathProvider = this.sectionSegmentGeneral;
            this.labelH1NumActiveNodes.Size = new System.Drawing.Size(624, 16);
            this.labelH1NumActiveNodes.TabIndex = 2;
            // 
            // pictureH1CommunicationActive
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.pictureH1CommunicationActive, true);
            this.pictureH1CommunicationActive.AutoSize = true;
            this.pictureH1CommunicationActive.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_COMMUNICATION_ACTIVE");
            this.pictureH1CommunicationActive.DataPathValid = true;
            this.pictureH1CommunicationActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureH1CommunicationActive.LabelSettings.Width = 200;
            this.pictureH1CommunicationActive.Location = new System.Drawing.Point(24, 34);
            this.pictureH1CommunicationActive.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.pictureH1CommunicationActive.Name = "pictureH1CommunicationActive";
            this.pictureH1CommunicationActive.RootPathProvider = this.sectionSegmentGeneral;
            this.pictureH1CommunicationActive.Size = new System.Drawing.Size(624, 16);
            this.pictureH1CommunicationActive.TabIndex = 1;
            // 
            // universalLabelSegTag
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.universalLabelSegTag, true);
            this.universalLabelSegTag.AutoSize = true;
            this.universalLabelSegTag.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("H1_TAG");
            this.universalLabelSegTag.DataPathValid = true;
            this.universalLabelSegTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.universalLabelSegTag.LabelOptions.Size = new System.Drawing.Size(392, 13);
            this.universalLabelSegTag.LabelOptions.TextAlign = PrireLin.Frameworks.GUIBase.ExtendedHorizontalAlignment.Centered;
            this.universalLabelSegTag.LabelSettings.Width = 200;
            this.universalLabelSegTag.Location = new System.Drawing.Point(24, 10);
            this.universalLabelSegTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.universalLabelSegTag.Name = "universalLabelSegTag";
            this.universalLabelSegTag.RootPathProvider = this.sectionSegmentGeneral;
            this.universalLabelSegTag.Size = new System.Drawing.Size(624, 16);
            this.universalLabelSegTag.TabIndex = 0;
            // 
            // TBAdmSegmentDetails
            // 
            this.Controls.Add(this.sectionSegmentDiagnosis);
            this.Controls.Add(this.sectionSegmentQuality);
            this.Controls.Add(this.sectionSegmentGeneral);
            this.Name = "TBAdmSegmentDetails";
            this.Size = new System.Drawing.Size(664, 448);
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentDiagnosis)).EndInit();
            this.sectionSegmentDiagnosis.ResumeLayout(false);
            this.sectionSegmentDiagnosis.PerformLayout();
            this.panelClearOutdatedMessages.ResumeLayout(false);
            this.panelClearOutdatedMessages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandButtonClearOutdatedMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expertDiagnostics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentQuality)).EndInit();
            this.sectionSegmentQuality.ResumeLayout(false);
            this.sectionSegmentQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentGeneral)).EndInit();
            this.sectionSegmentGeneral.ResumeLayout(false);
            this.sectionSegmentGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1ErrorRateLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1ErrorRateAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelH1NumActiveNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureH1CommunicationActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalLabelSegTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ParameterSection sectionSegmentDiagnosis;
        private Briririx.Adm.Controls.Monitoring.ExpertDiagnostics expertDiagnostics;
        private ParameterSection sectionSegmentQuality;
        private DgwSegmentDiagnosisArea dgwSegmentDiagnosis;
        private ParameterSection sectionSegmentGeneral;
        private UniversalLabel universalLabelSegTag;
        private BooleanPicturebox pictureH1CommunicationActive;
        private UniversalLabel labelH1ErrorRateAct;
        private UniversalLabel labelH1NumActiveNodes;
        private UniversalLabel labelH1ErrorRateLast;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelClearOutdatedMessages;
        private CommandButton commandButtonClearOutdatedMessages;
    }
}
