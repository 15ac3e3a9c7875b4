/*
 * Builds a PDF from a report template file by driving a reporting ReportManager that holds two
 * file slots. The constructor fills in everything up front: the first slot points at the given
 * template, the PDF filter settings are fixed, and the model and drawer are registered under the
 * names "ALVATECSystem" and "DipswitchDrawer". Execute renders slot 0, passing this object as the
 * render site, and exports the result into outputFolder under Filename. The second slot is used
 * only when ShowReportDesigner points it at a template to edit, and PreviewDocumentation shows the
 * first slot in a modal viewer. Each IRenderSite callback here does nothing.
 */
using System;
using System.Collections.Generic;
using PerpetuumSoft.Reporting.Rendering;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Export.Pdf;
using System.IO;
using PerpetuumSoft.Reporting.DOM;
using BrinoLin.Infrastructure.Localization;
using Briririx.Shared.Gui.ProjectBuilder.Builder.Helper;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Data;


namespace Briririx.Shared.Gui.ProjectBuilder.Builder
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    /// <summary>
    /// Renders the report template from a file and writes it as a PDF into the output folder. The
    /// ALVATEC model and a DipswitchDrawer are the data sources the template can use.
    /// </summary>
    public class ReportBuilder : BuilderBase, IRenderSite
    {
        #region Class members/datastructures, constants
        const string RST_FILENAME =  "Report.pdf";
        private ReportManager reportManager;
        private FileReportSlot fileReportSlotDefault;
        private FileReportSlot fileReportSlotDebug;
        private PdfExportFilter pdfExportFilter;
        #endregion

        #region Class events
        /// <summary>
        /// Add and remove are empty, so subscribers are dropped and this event never reaches them.
        /// </summary>
        public event EventHandler CancelRender
        {
            add { }
            remove { }
        }
        #endregion

        #region Class constructors/destructors
        public ReportBuilder(ALVATEC alvatec, IResourceManager resourceManager, FileInfo reportFileName)
            : base(alvatec, resourceManager, RST_FILENAME)
        {
            reportManager = new ReportManager();
            fileReportSlotDefault = new FileReportSlot();
            fileReportSlotDebug = new FileReportSlot();

            DipswitchDrawer dipswitchDrawer = new DipswitchDrawer(resourceManager);

            // The data source collection is replaced with an empty one, so the two names added at
            // the end of the constructor are the only sources the template sees.
            this.reportManager.DataSources = new ObjectPointerCollection(new string[0], new object[0]);
            // The order matters: the default slot becomes Reports[0], which Execute renders, and
            // the debug slot becomes Reports[1], which ShowReportDesigner opens.
            this.reportManager.Reports.AddRange(new ReportSlot[] {
            this.fileReportSlotDefault,
            this.fileReportSlotDebug});
            this.reportManager.ReportScriptType = typeof(ReportScriptBase);
            this.reportManager.StringRegKey = "{REPORTING_LICENSE_KEY}";
            // Only the path is stored here; the template file is read later, when Execute or
            // PreviewDocumentation uses this slot.
            this.fileReportSlotDefault.FilePath = reportFileName.FullName;
            this.fileReportSlotDefault.ReportName = "";
            this.fileReportSlotDefault.StyleSheet = null;
            this.pdfExportFilter = new PdfExportFilter();
            this.pdfExportFilter.EmbedFonts = true;
            this.pdfExportFilter.EmbedPrivateCharacters = true;
            this.pdfExportFilter.ImageQuality = 75;
            this.pdfExportFilter.ImageResolution = 96;
            this.pdfExportFilter.KeepOriginalImageResolutionAndQuality = true;

            this.reportManager.DataSources["ALVATECSystem"] = alvatec;
            this.reportManager.DataSources["DipswitchDrawer"] = dipswitchDrawer;
        }
        #endregion

        #region Class methods, operations

        public override void Execute(string outputFolder)
        {
            try
            {
                // Render the document.
                Document document = this.reportManager.Reports[0].RenderDocument(this);

                // The PDF goes to outputFolder joined with Filename; with the default name this is
                // "<outputFolder>\Report.pdf".
                pdfExportFilter.Export(document, Path.Combine(outputFolder, Filename), false);
            }
            catch (Exception ex)
            {
                // Any rendering or export failure is rethrown as one generic exception, with the
                // library error kept as InnerException.
                throw new Exception("Error exporting Report.", ex);
            }
        }

        #endregion

        #region Class properties

        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.Description("Filename of the documentation file")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("Report.pdf")]
        public override string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        #endregion

        #region IRenderSite members

        public void DocumentCompleted(PerpetuumSoft.Reporting.DOM.Document document)
        {
        }

        public void HandleException(Exception e)
        {
        }

        public bool HandleRenderingException(Exception e)
        {
            // Returns false for every rendering exception and keeps no record of it.
            return false;
        }

        public void NotifyCancelRendering()
        {
        }

        public void ProgressStart()
        {
        }

        public void ProgressEnd()
        {
        }

        public void ShowError(Exception e)
        {
        }

        public void ShowProgress(string state, string subState)
        {
        }


        #endregion

        public void PreviewDocumentation()
        {
            ReportViewer frmViewer = new ReportViewer();
            // Prepare runs on the slot before the viewer is given it as its source.
            fileReportSlotDefault.Prepare();
            frmViewer.Report.Source = this.fileReportSlotDefault;

            frmViewer.ShowDialog();
            return;
        }

        public void ShowReportDesigner(FileInfo fileName)
        {
            // The debug slot is pointed at the given file on each call, so successive calls can
            // open different templates in the designer.
            this.fileReportSlotDebug.ReportName = "";
            this.fileReportSlotDebug.StyleSheet = null;
            this.fileReportSlotDebug.FilePath = fileName.FullName;
            this.reportManager.Reports[1].DesignTemplate();

            // The reminder is shown after DesignTemplate returns.
            System.Windows.Forms.MessageBox.Show("Do not forget to update new Report in Resource file!!!");

            return;
        }
    }
}
