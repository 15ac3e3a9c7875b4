using System.Windows.Forms;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.Adm.Controls.ReportWizard;
using Briririx.Alvatec.Controls.IdentificationArea;

namespace Briririx.Alvatec.ReportsGui {
    public partial class AlvatecReportsGui : BaseForm {
        public AlvatecReportsGui() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            identificationAreaOnline = new IdentificationAreaOnline();
            reportWizard = new ReportWizard();
            panelIdentificationArea.SuspendLayout();
            panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)reportWizard).BeginInit();
            SuspendLayout();
            guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.FullClient;
            messageArea.Size = new System.Drawing.Size(952, 9);
            panelIdentificationArea.AutoSize = true;
            panelIdentificationArea.Controls.Add(identificationAreaOnline);
            panelIdentificationArea.Size = new System.Drawing.Size(952, 76);
            panelUserToolbar.Size = new System.Drawing.Size(863, 25);
            panelContent.BorderStyle = BorderStyle.Fixed3D;
            panelContent.Controls.Add(reportWizard);
            panelContent.Location = new System.Drawing.Point(0, 111);
            panelContent.Size = new System.Drawing.Size(952, 450);
            panelActionArea.Location = new System.Drawing.Point(0, 561);
            panelActionArea.Size = new System.Drawing.Size(952, 48);
            panelActionArea.Visible = false;

            codiaTooltip.SetAdvancedTooltipProxyDetected(identificationAreaOnline, true);
            identificationAreaOnline.AutoSize = true;
            identificationAreaOnline.BackColor = System.Drawing.Color.White;
            identificationAreaOnline.Dock = DockStyle.Top;
            identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(identificationAreaOnline, true);
            identificationAreaOnline.Name = "identificationAreaOnline";
            identificationAreaOnline.Size = new System.Drawing.Size(952, 76);
            identificationAreaOnline.TabIndex = 0;

            codiaTooltip.SetAdvancedTooltipProxyDetected(reportWizard, true);
            reportWizard.DataPath = new DataPath("ReportWizard");
            reportWizard.DataPathValid = true;
            reportWizard.Dock = DockStyle.Fill;
            reportWizard.Location = new System.Drawing.Point(0, 0);
            guiManager.SetManagedByGuiFramework(reportWizard, true);
            reportWizard.Name = "reportWizard";
            reportWizard.Size = new System.Drawing.Size(950, 448);
            reportWizard.TabIndex = 0;
            Name = "AlvatecReportsGui";
            Size = new System.Drawing.Size(952, 632);
            panelIdentificationArea.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)reportWizard).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
