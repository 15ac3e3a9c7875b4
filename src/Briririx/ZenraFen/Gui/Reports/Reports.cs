/*
 * Shows a report screen: the designer setup places an identification area docked at the top of the
 * form's identification panel and a report wizard filling the content panel, and hides the action
 * area.
 */
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Gui.Reports
{
    /// <summary>
    /// Summary description for Reports.
    /// </summary>
    public class Reports : BaseForm
    {
        private Briririx.ZenraFen.Controls.IdentificationAreaOnline identificationAreaOnline;
        /// <summary>
        /// Bound in InitializeComponent to the "ReportWizard" data path and managed by the GUI
        /// framework.
        /// </summary>
        private Briririx.Adm.Controls.ReportWizard.ReportWizard reportWizard;

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public Reports()
        {
            // Both child-control fields stay null until this call creates them.
            InitializeComponent();
        }

        #endregion

        #region Disigner code 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases so the base form also cleans up.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.identificationAreaOnline = new Briririx.ZenraFen.Controls.IdentificationAreaOnline();
			this.reportWizard = new Briririx.Adm.Controls.ReportWizard.ReportWizard();
			this.panelIdentificationArea.SuspendLayout();
			this.panelContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.reportWizard)).BeginInit();
			this.SuspendLayout();
			// 
			// guiManager
			// 
			this.guiManager.ApplicationType_ = PrireLin.Frameworks.GUIBase.ApplicationType.Standalone;
			// 
			// codiaTooltip
			// 
			this.codiaTooltip.InitialDelay = 2000;
			// 
			// messageArea
			// 
			this.messageArea.Size = new System.Drawing.Size(1048, 9);
			// 
			// panelIdentificationArea
			// 
			this.panelIdentificationArea.AutoSize = true;
			this.panelIdentificationArea.Controls.Add(this.identificationAreaOnline);
			this.panelIdentificationArea.Size = new System.Drawing.Size(1048, 71);
			// 
			// panelUserToolbar
			// 
			this.panelUserToolbar.Size = new System.Drawing.Size(959, 25);
			// 
			// panelContent
			// 
			this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContent.Controls.Add(this.reportWizard);
			this.panelContent.Location = new System.Drawing.Point(0, 106);
			this.panelContent.Size = new System.Drawing.Size(1048, 407);
			// 
			// panelActionArea
			// 
			this.panelActionArea.Location = new System.Drawing.Point(0, 513);
			this.panelActionArea.Size = new System.Drawing.Size(1048, 40);
			this.panelActionArea.Visible = false;
			// 
			// identificationAreaOnline
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.identificationAreaOnline, true);
			this.identificationAreaOnline.AutoSize = true;
			this.identificationAreaOnline.BackColor = System.Drawing.Color.White;
			this.identificationAreaOnline.Dock = System.Windows.Forms.DockStyle.Top;
			this.identificationAreaOnline.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.identificationAreaOnline, true);
			this.identificationAreaOnline.Name = "identificationAreaOnline";
			this.identificationAreaOnline.Size = new System.Drawing.Size(1048, 71);
			this.identificationAreaOnline.TabIndex = 0;
			// 
			// reportWizard
			// 
			this.codiaTooltip.SetAdvancedTooltipProxyDetected(this.reportWizard, true);
			this.reportWizard.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("ReportWizard");
			this.reportWizard.DataPathValid = true;
			this.reportWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportWizard.Location = new System.Drawing.Point(0, 0);
			this.guiManager.SetManagedByGuiFramework(this.reportWizard, true);
			this.reportWizard.Name = "reportWizard";
			this.reportWizard.Size = new System.Drawing.Size(1046, 405);
			this.reportWizard.TabIndex = 0;
			// 
			// Reports
			// 
			this.Name = "Reports";
			this.Size = new System.Drawing.Size(1048, 576);
			this.panelIdentificationArea.ResumeLayout(false);
			this.panelIdentificationArea.PerformLayout();
			this.panelContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.reportWizard)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
