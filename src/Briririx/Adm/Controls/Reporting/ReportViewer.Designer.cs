namespace Briririx.Adm.Controls.Reporting
{
	public partial class ReportViewer : System.Windows.Forms.UserControl, PrireLin.Frameworks.GUIBase.IManagedComponent, PrireLin.Frameworks.GUIBase.IManageableControl
	{
		private System.ComponentModel.IContainer components;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelThemedBorder;
		private PerpetuumSoft.Reporting.View.ReportViewer perpetuumReportViewer;
		private PerpetuumSoft.Reporting.Components.ReportManager reportManager;
		private PerpetuumSoft.Reporting.Export.Pdf.PdfExportFilter pdfExportFilter;
		private PerpetuumSoft.Reporting.Export.Rtf.RtfExportFilter rtfExportFilter;

		public void Initialize(PrireLin.Frameworks.GUIBase.IInteractionManager interactionManager, PrireLin.Frameworks.GUIBase.IInformationManager informationManager, BrinoLin.Infrastructure.Localization.IResourceManager resourceManager)
		{
			this.resourceManager = resourceManager;
		}
		public void Release(PrireLin.Frameworks.GUIBase.ReleaseReason reason)
		{
			resourceManager = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PerpetuumSoft.Reporting.Export.ExtraParameters extraParameters1 = new PerpetuumSoft.Reporting.Export.ExtraParameters();
			PerpetuumSoft.Reporting.Export.ExtraParameters extraParameters2 = new PerpetuumSoft.Reporting.Export.ExtraParameters();
			perpetuumReportViewer = new PerpetuumSoft.Reporting.View.ReportViewer();
			reportManager = new PerpetuumSoft.Reporting.Components.ReportManager(this.components);
			panelThemedBorder = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			pdfExportFilter = new PerpetuumSoft.Reporting.Export.Pdf.PdfExportFilter(this.components);
			rtfExportFilter = new PerpetuumSoft.Reporting.Export.Rtf.RtfExportFilter(this.components);
			panelThemedBorder.SuspendLayout();
			SuspendLayout();
			// 
			// perpetuumReportViewer
			// 
			perpetuumReportViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			perpetuumReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			perpetuumReportViewer.Location = new System.Drawing.Point(0, 0);
			perpetuumReportViewer.Margin = new System.Windows.Forms.Padding(0);
			perpetuumReportViewer.Name = "perpetuumReportViewer";
			perpetuumReportViewer.PageIndex = 0;
			perpetuumReportViewer.ShowStatusBarGrip = false;
			perpetuumReportViewer.ShowToolBar = false;
			perpetuumReportViewer.Size = new System.Drawing.Size(640, 480);
			perpetuumReportViewer.SplashForm = null;
			perpetuumReportViewer.TabIndex = 0;
			perpetuumReportViewer.ViewMode = PerpetuumSoft.Reporting.View.ViewMode.Continuous;
			// 
			// panelThemedBorder
			// 
			panelThemedBorder.Controls.Add(perpetuumReportViewer);
			panelThemedBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			panelThemedBorder.Location = new System.Drawing.Point(0, 0);
			panelThemedBorder.Name = "panelThemedBorder";
			panelThemedBorder.Size = new System.Drawing.Size(640, 480);
			panelThemedBorder.TabIndex = 1;
			pdfExportFilter.ChangePermissionsPassword = null;
			pdfExportFilter.Compress = true;
			pdfExportFilter.ExtraParameters = extraParameters1;
			pdfExportFilter.ImageQuality = 75;
			pdfExportFilter.ImageResolution = 300;
			pdfExportFilter.UserPassword = null;
			rtfExportFilter.ExtraParameters = extraParameters2;
			// 
			// ReportViewer
			// 
			Controls.Add(panelThemedBorder);
			Name = "ReportViewer";
			Size = new System.Drawing.Size(640, 480);
			panelThemedBorder.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
