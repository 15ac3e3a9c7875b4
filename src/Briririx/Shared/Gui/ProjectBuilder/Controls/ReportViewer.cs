/*
 * Window that hosts a PerpetuumSoft report viewer control filling the whole client area. The
 * control shows pages in fit-to-page mode, with its designer and open commands hidden. Callers
 * reach it through Report to load and show a report.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Zusammenfassung für ReportViewer.
	/// </summary>
	public class ReportViewer : System.Windows.Forms.Form
	{
		private PerpetuumSoft.Reporting.View.ReportViewer	ctrlReportViewer;

		private System.ComponentModel.Container components = null;

		public ReportViewer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gives direct access to the inner viewer control.
		/// </summary>
		public PerpetuumSoft.Reporting.View.ReportViewer Report{get{return this.ctrlReportViewer;}}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode
		/// darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportViewer));
			this.ctrlReportViewer = new PerpetuumSoft.Reporting.View.ReportViewer();
			this.SuspendLayout();
			// 
			// ctrlReportViewer
			// 
			this.ctrlReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlReportViewer.Location = new System.Drawing.Point(0, 0);
			this.ctrlReportViewer.Name = "ctrlReportViewer";
			this.ctrlReportViewer.PageIndex = 0;
			this.ctrlReportViewer.ShowDesigner = false;
			this.ctrlReportViewer.ShowOpen = false;
			this.ctrlReportViewer.Size = new System.Drawing.Size(920, 558);
			this.ctrlReportViewer.StringRegKey = "{C4AADLAAC3AAC7AADCAAC5AACZAAC3AADGAADIAADCAAC3AADGAAAKAABMAABRAABMAABPAACIAAB8AAB6AABTAABRAABMAA}";
			this.ctrlReportViewer.TabIndex = 0;
			this.ctrlReportViewer.ViewMode = PerpetuumSoft.Reporting.View.ViewMode.FitToPage;
			// 
			// ReportViewer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(920, 558);
			this.Controls.Add(this.ctrlReportViewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "ReportViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ReportViewer";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
