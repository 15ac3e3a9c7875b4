/*
 * The export dialog builds a BuilderCollection of three builders in OnInitialize, after the base
 * class has initialized. When the form loads, the first two builders are shown in the Mimosa and
 * Report property grids by fixed index. The constructor sets the progress bar's expected time from
 * the segment count. Builder errors go to builder_Error, and _reportFileName is passed straight to
 * the report builder.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Builder;
using Briririx.Shared.Gui.ProjectBuilder.Builder.PF;

using Briririx.Shared.Gui.ProjectBuilder.Builder;

namespace Briririx.AlvatecForPrm.ProjectBuilder.ExportDialog
{
	// The class, not the root namespace of the same name (one assembly holds both here).
	using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
	/// <summary>
	/// Export dialog that runs the Mimosa, report and bitmap builders for one ALVATEC and shows the
	/// settings of the first two in property grids.
	/// </summary>
	public class PRMExport : Briririx.Shared.Gui.ProjectBuilder.ExportDialog.ExportBase
	{
		#region Fields

		/// <summary>
		/// Provide handle to adm navigator node for building purpose.
		/// </summary>
		private readonly ALVATEC _alvatec;
		private readonly FileInfo _reportFileName;
		private TabPage tpReport;
		private TabPage tpMimosa;
		private PropertyGrid pgReportSettings;
		private PropertyGrid pgMimosaSettings;


		#endregion

        #region Constructors
		public PRMExport(ALVATEC alvatec, FileInfo reportFileName)
		{
			InitializeComponent();

			_alvatec = alvatec;
			_reportFileName = reportFileName;


			//initializationg data for progessBar1
			double maxTime = (_alvatec.GetSegments(true).Length * 0.05 + 5);
			// The estimate grows by 0.05 per segment on top of a base of 5 and is rounded up: 30
			// segments give 6.5, which becomes 7.
			progressBar1.ExpectedTime = Convert.ToInt32(Math.Ceiling(maxTime));
		}
        #endregion

        #region Public methods

        /// <summary>
        /// The order of builders here must match MIMOSA_INDEX and REPORT_INDEX, because
        /// PRMExport_Load uses those indexes to pick the objects shown in the grids.
        /// </summary>
        override protected void OnInitialize()
        {
			//Chain initialization. It is important to call here the base class OnInitialize.
			base.OnInitialize();

			//InitializeComponents code place here OnInitialize override
			builder = new BuilderCollection(
				new MimosaBuilder(_alvatec, ResourceManager),
				new ReportBuilder(_alvatec, ResourceManager, _reportFileName),
				new AdmBitmapBuilder(_alvatec, ResourceManager));
			builder.Error +=new BuilderCollection.ErrorMessageDelegate(builder_Error);
        }
		#endregion

		#region overrided methods
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}


		#endregion

		#region Component Designer generated code

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tpReport = new System.Windows.Forms.TabPage();
			this.pgReportSettings = new System.Windows.Forms.PropertyGrid();
			this.tpMimosa = new System.Windows.Forms.TabPage();
			this.pgMimosaSettings = new System.Windows.Forms.PropertyGrid();
			this.tabControl1.SuspendLayout();
			this.tpReport.SuspendLayout();
			this.tpMimosa.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpReport);
			this.tabControl1.Controls.Add(this.tpMimosa);
			this.tabControl1.Controls.SetChildIndex(this.tpMimosa, 0);
			this.tabControl1.Controls.SetChildIndex(this.tpReport, 0);
			// 
			// tpReport
			// 
			this.tpReport.Controls.Add(this.pgReportSettings);
			this.tpReport.Location = new System.Drawing.Point(4, 22);
			this.tpReport.Name = "tpReport";
			this.tpReport.Size = new System.Drawing.Size(416, 220);
			this.tpReport.TabIndex = 1;
			this.tpReport.Text = "Report";
			// 
			// pgReportSettings
			// 
			this.pgReportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgReportSettings.HelpVisible = false;
			this.pgReportSettings.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgReportSettings.Location = new System.Drawing.Point(0, 0);
			this.pgReportSettings.Name = "pgReportSettings";
			this.pgReportSettings.Size = new System.Drawing.Size(416, 220);
			this.pgReportSettings.TabIndex = 0;
			this.pgReportSettings.ToolbarVisible = false;
			// 
			// tpMimosa
			// 
			this.tpMimosa.Controls.Add(this.pgMimosaSettings);
			this.tpMimosa.Location = new System.Drawing.Point(4, 22);
			this.tpMimosa.Name = "tpMimosa";
			this.tpMimosa.Size = new System.Drawing.Size(416, 220);
			this.tpMimosa.TabIndex = 2;
			this.tpMimosa.Text = "Mimosa";
			// 
			// pgMimosaSettings
			// 
			this.pgMimosaSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgMimosaSettings.HelpVisible = false;
			this.pgMimosaSettings.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgMimosaSettings.Location = new System.Drawing.Point(0, 0);
			this.pgMimosaSettings.Name = "pgMimosaSettings";
			this.pgMimosaSettings.Size = new System.Drawing.Size(416, 220);
			this.pgMimosaSettings.TabIndex = 0;
			this.pgMimosaSettings.ToolbarVisible = false;
			// 
			// PRMExport
			// 
			this.Name = "PRMExport";
			this.Load += new System.EventHandler(this.PRMExport_Load);
			this.tabControl1.ResumeLayout(false);
			this.tpReport.ResumeLayout(false);
			this.tpMimosa.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		const string EXPORT_TITLE = "Export For PRM";
		private void PRMExport_Load(object sender, EventArgs e)
		{
			// Loads the localized title and falls back to EXPORT_TITLE when no translation exists.
			this.Title = ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Dialog.PRMExport", "6411fbf9-4273-4e19-8789-9cf4965c3dc3", EXPORT_TITLE, "Dialog title export for PRM");
			pgMimosaSettings.SelectedObject = builder[MIMOSA_INDEX];
			pgReportSettings.SelectedObject = builder[REPORT_INDEX];

			// The designer creates both grids with toolbar and help hidden, and they are shown
			// only here, once the grids have objects to display.
			pgReportSettings.ToolbarVisible = true;
			pgReportSettings.HelpVisible = true;
			
			pgMimosaSettings.ToolbarVisible = true;
			pgMimosaSettings.HelpVisible = true;
		}

		#endregion
		#endregion

		/// <summary>
		/// These positions match the order of the builders passed to BuilderCollection in
		/// OnInitialize.
		/// </summary>
		private const int MIMOSA_INDEX = 0;
		private const int REPORT_INDEX = 1;
	}
}
