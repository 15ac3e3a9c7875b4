/*
 * Shows a read-only history recording, handed in as a byte array by an editor host, and offers
 * three ways to get it out: open it in Excel, save it as CSV, or save it as a compressed HIS file.
 * The host calls Initialize first; it stores the host, resource manager, label and data, and
 * localizes the buttons and file-dialog filters. Every handler later reads those fields. The Excel
 * and CSV paths both wrap the bytes in a MemoryStream and pass it through ExportToCsv, which
 * builds a HistoryConverter with fixed column sets. The control never reports changes, and Close
 * only disables it.
 */
#region Using Directives

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using Briririx.Services.CommonLibrary;
using Briririx.Services.History.Converter;
using Briririx.Services.CommonLibrary.Excel;
using Briririx.Fdh1.Shared.Documents;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;

#endregion Using Directives

namespace Briririx.Fdh1.Shared.Controls
{
    /// <summary>
    ///  internal documents
    /// </summary>
    public class HistoryViewer : PrireLin.Components.GUI.NativeControls.BaseControls.ContainerUserControl, IInternalEditor
    {
        #region Declarations

        /// <summary>
        /// Source of every localized string, image and file filter; it is null until Initialize
        /// runs.
        /// </summary>
        private IResourceManager resourceManager;

        /// <summary>
        /// Used for closing the window, resolving temp-file paths and finding the resources folder;
        /// set only by Initialize.
        /// </summary>
        private IInternalEditorHost host;
        /// <summary>
        /// The raw recording as received; GetData returns this same array reference, and all three
        /// exports read from it.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Shown in the header label and turned into the temp CSV file name used for Excel.
        /// </summary>
        private string label;
        /// <summary>
        /// Built once in Initialize and swapped into the single shared save dialog before each
        /// export, because one SaveFileDialog serves both the CSV and the HIS export.
        /// </summary>
        private string exportCsvFilter;
        private string exportHisFilter;

        #endregion Declarations

        #region Constructor

        /// <summary>
        ///  internal
        /// </summary>
        public HistoryViewer()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion Constructor

        #region Event-Handler

        /// <summary>
        /// Closes the current document window
        /// </summary>
        private void toolbuttonClose_Click(object sender, EventArgs e)
        {
            // request host for closing
            host.Close(this);
        }

        /// <summary>
        /// Executed when Button 'Open With Excel' is clicked (lauches excel to open the recording).
        /// </summary>
        private void buttonExportToExcel_Click(object sender, System.EventArgs e)
        {
            // Uses the same conversion as the CSV export, but writes the result to a host temp
            // file and opens it with an Excel template instead of asking the user for a path.
            OpenDocumentInExcel();
        }

        /// <summary>
        /// Executed when Button 'Export CSV' is clicked (saves the recording as CSV).
        /// </summary>
        private void buttonExportToCsv_Click(object sender, System.EventArgs e)
        {
            // The dialog is shared with the HIS export, so the filter must be set again on every
            // click or the previous export's filter would show.
            dialogSaveFile.Filter = exportCsvFilter;
            if (dialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                string recordingAsCSV;

                // A fresh stream over the same bytes on each click, so repeated exports start at
                // position zero and the stored array is only read.
                using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream(this.data))
                {
                    recordingAsCSV = ExportToCsv(dataStream);
                }

                // Only failures while creating or writing the chosen file are caught here; errors
                // from the conversion above are not turned into this message box.
                try
                {
                    // Passing false for append overwrites an existing file; Encoding.UTF8 writes a
                    // byte order mark before the text.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dialogSaveFile.FileName, false, Encoding.UTF8))
                    {
                        sw.Write(recordingAsCSV);
                    }
                }
                catch (Exception ex)
                {
                    // The localized message receives ex.Message as its format argument, which
                    // fills the {0} placeholder in the fallback text.
                    MessageBox.Show(
                        this,
                        resourceManager.GetString(
                                "Briririx.Fdh1.Shared.Strings",
                                "DocumentManager.HistoryViewer.CsvExport.GenericFailed",
                                "89bb904a-50bf-479f-8448-aa3ae906f45c",
                                "Export failed for the following reason:\r\n{0}",
                                "Message shown when writing text to file throws an exception",
                                ex.Message),
                        resourceManager.GetString(
                            "Briririx.Fdh1.Shared.Strings",
                            "Fdh1MessageboxTitle",
                            "721752b7-e798-4c2c-844c-5580f04c4387",
                            "FDH1",
                            "."),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Executed when Button 'Export HIS' is clicked (saves the recording as HIS).
        /// </summary>
        private void buttonExportToHis_Click(object sender, System.EventArgs e)
        {
            // Set again because the CSV export uses the same dialog with a different filter.
            dialogSaveFile.Filter = exportHisFilter;
            if (dialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The bytes are decoded as UTF-8 text and handed over for compressed writing;
                    // no CSV conversion happens on this path.
                    CommonFunctions.WriteStringCompressedToFile(
                            Encoding.UTF8.GetString(this.data),
                            dialogSaveFile.FileName);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(
                            this,
                            resourceManager.GetString(
                                    "Briririx.Fdh1.Shared.Strings",
                                    "DocumentManager.HistoryViewer.HisExport.GenericFailed",
                                    "ee8cb21e-0503-4749-a9ba-8e5ee3bc2707",
                                    "Export failed for the following reason:\r\n{0}",
                                    "Message shown when writing text to file throws an exception",
                                    ex.Message),
                            resourceManager.GetString(
                                "Briririx.Fdh1.Shared.Strings",
                                "Fdh1MessageboxTitle",
                                "f428abfb-d318-444a-89b3-44e3ed88eadc",
                                "FDH1",
                                "."),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                }
            }
        }

        #endregion Event-Handler


        #region IInternalEditor members

        /// <summary>
        /// HistoryViewer is always up to date. It shows the history of an inactive or deleted node and
        /// is never dirty!
        /// </summary>
        public bool IsDirty
        {
            // A constant false, so the host has no unsaved state to ask the user about when this
            // window closes.
            get { return false; }
        }

        /// <summary>
        /// DirtyChanged will never be raised because this control always has to display the
        /// latest data.
        /// </summary>
        public event EventHandler DirtyChanged {add {} remove { } }

        /// <summary>
        /// Initializes the current documentwindow
        /// </summary>
        public void Initialize(IInternalEditorHost host,
                               IResourceManager resourceManager,
                               string label,
                               byte[] data)
        {
            // All event handlers depend on these fields, so Initialize must run before the user
            // can click any button.
            this.host = host;
            this.resourceManager = resourceManager;
            this.data = data;
            this.label = label;

            this.labelDocumentLabel.Text = this.label;

            //init toolbutton
            this.toolbuttonClose.Image = (Image)this.resourceManager.GetImage(
                    "Briririx.Fdh1.Shared.Images",
                    "DocumentManager.Editors.Toolbar.Close.Image",
                    "d4a79a24-d1e9-4b81-8092-6b91902d3cd3",
                    ".");
            this.toolbuttonClose.Text = this.resourceManager.GetString(
                    "Briririx.Fdh1.Shared.Strings",
                    "DocumentManager.Editors.Toolbar.Close.Text",
                    "455342ae-cfa5-491b-b878-1b212c4d75cf",
                    "Close",
                    ".");

            // Images are fetched without the English fallback and translator note that the string
            // lookups carry.
            this.buttonExportToExcel.Image = (Image)this.resourceManager.GetImage(
                    "Briririx.Fdh1.Shared.Images",
                    "DocumentManager.HistoryViewer.ExportToExcel.ButtonImage",
                    "fb1c29f9-e0ec-482f-b8f6-920a492058dd");

            this.buttonExportToExcel.Text = this.resourceManager.GetString(
                    "Briririx.Fdh1.Shared.Strings",
                    "DocumentManager.HistoryViewer.ExportToExcel.ButtonText",
                    "86b2c4b2-dbab-4e99-96ff-587cc7b65ed6",
                    "Open History Data with Excel",
                    "Text for button which triggers opening of history data in Excel.");

            this.buttonExportToCsv.Image = (Image)this.resourceManager.GetImage(
                    "Briririx.Fdh1.Shared.Images",
                    "DocumentManager.HistoryViewer.ExportToCsv.ButtonImage",
                    "25a6f1af-15d9-4e0a-aa62-dda90d9ac6a2");

            this.buttonExportToCsv.Text = this.resourceManager.GetString(
                    "Briririx.Fdh1.Shared.Strings",
                    "DocumentManager.HistoryViewer.ExportToCsv.ButtonText",
                    "d10f9191-6b97-4bd4-b2e7-1a0c5299a894",
                    "Export History Data as Comma Separated Values (CSV)",
                    "Text for button which triggers saving of history data as CSV.");

            this.buttonExportToHis.Image = (Image)this.resourceManager.GetImage(
                    "Briririx.Fdh1.Shared.Images",
                    "DocumentManager.HistoryViewer.ExportToHis.ButtonImage",
                    "53aebe42-0063-4b16-a096-871536493abd");

            this.buttonExportToHis.Text = this.resourceManager.GetString(
                    "Briririx.Fdh1.Shared.Strings",
                    "DocumentManager.HistoryViewer.ExportToHis.ButtonText",
                    "a345f2ca-08c5-48b2-a157-3c42e1181aff",
                    "Export History Data as Binary Data (HIS)",
                    "Text for button which triggers saving of history data as HIS file.");

            // The CSV dialog offers the CSV format first and an all-files entry second; the HIS
            // filter below follows the same pattern.
            exportCsvFilter = FileDialogFilterGenerator.Generate(
                                this.resourceManager,
                                new FilterItem(FileFormat.Csv),
                                new FilterItem(FileFormat.All));

            // The HIS entry pairs a localized caption with the literal *.his pattern, because no
            // predefined FileFormat is used for it.
            exportHisFilter = FileDialogFilterGenerator.Generate(
                                this.resourceManager,
                                new FilterItem(
                                    resourceManager.GetString(
                                        "Briririx.Fdh1.Shared.Strings",
                                        "DocumentManager.HistoryViewer.ExportToHis.FileDialog.Filter",
                                        "a6629059-15fe-4e77-9a42-241d0e579dc7",
                                        "Binary History File",
                                        "Text shown in File Type Combobox of File Open Dialog to filter the files in the current folder"),
                                    "*.his"),
                                new FilterItem(FileFormat.All));
        }

        /// <summary>
        /// read editoed content as byte array
        /// </summary>
        /// <param name="resetDirtyFlag">the flag to be set</param>
        /// <returns>buffer as byte array</returns>
        public byte[] GetData(bool resetDirtyFlag)
        {
            // Returns the stored array itself; resetDirtyFlag has no effect because the viewer
            // keeps no dirty state.
            return data;
        }

        /// <summary>
        /// Never sets e.Cancel, so this control does not hold up the host's closing.
        /// </summary>
        public void Closing(System.ComponentModel.CancelEventArgs e)
        {
            //nothing to do
        }

        /// <summary>
        /// Tells the document that it is closed in its container.
        /// </summary>
        public void Close()
        {
            // Disabling keeps the control on screen but stops further clicks from reaching the
            // handlers after the host has closed it.
            this.Enabled = false;
        }

        #endregion IInternalEditor members

        #region Private methods

        /// <summary>
        /// Checks for Excel first; if it is missing, shows an info box and returns before any file
        /// is written. Otherwise it writes the CSV to a temp file named from the label. It then
        /// asks Excel to open that file with TemplateHistory.xlt from the host's resources folder.
        /// </summary>
        private void OpenDocumentInExcel()
        {
            if (!ExcelApplication.IsInstalled)
            {
                System.Windows.Forms.MessageBox.Show(
                        this,
                        this.resourceManager.GetString(
                                "Briririx.Fdh1.Shared.Strings",
                                "DocumentManager.HistoryViewer.OpenExcelFile.ExcelNotInstalled.Message",
                                "f99c6201-d1a8-45ce-87b7-230fcec4216a",
                                "Excel is required to view this document. Please ensure that Excel is installed properly.",
                                "Message shown in messagebox, when user tries to view a history recording, but no excel is installed"),
                        this.resourceManager.GetString(
                                "Briririx.Fdh1.Shared.Strings",
                                "Fdh1MessageboxTitle",
                                "9bd414ff-6b81-44ec-8cc4-7f4af4aaebbe",
                                "FDH1",
                                "."),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);

                return;
            }

            // create filename for history data
            string tempHistoryFileName = DocumentManager.LabelToFilename(label, "csv");
            // The temp name must be non-empty before the host resolves it to a full path.
            DbC.Assert(this, !String.IsNullOrEmpty(tempHistoryFileName), "Unable to create non empty temp filename");

            // The host decides the directory; only the file name comes from the label.
            string tempHistoryFile = host.GetTempFile(tempHistoryFileName);

            string recordingAsCSV;
            // Same conversion as the CSV button, run over a new stream so the stored bytes stay
            // untouched.
            using (System.IO.MemoryStream dataStream = new System.IO.MemoryStream(this.data))
            {
                recordingAsCSV = ExportToCsv(dataStream);
            }
            // Unlike the CSV button, this write sits in no try block. Passing false for append
            // overwrites a file left by an earlier open that produced the same path.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(tempHistoryFile, false, Encoding.UTF8))
            {
                sw.Write(recordingAsCSV);
            }

            // The template is looked up under the host's resources path, not next to the temp data
            // file.
            string templateFile = System.IO.Path.Combine(host.HostResourcesPath, "TemplateHistory.xlt");
            DbC.Assert(this, System.IO.File.Exists(templateFile), "Excel template file not found!");

            // OpenExcel reports failure through its bool result; a false return only shows an info
            // box, and the temp file stays written.
            if (!CommonFunctions.OpenExcel(tempHistoryFile, templateFile))
                System.Windows.Forms.MessageBox.Show(
                        this,
                        this.resourceManager.GetString(
                                "Briririx.Fdh1.Shared.Strings",
                                "DocumentManager.HistoryViewer.OpenExcelFile.OpenExcelFailed.Message",
                                "b6c2b234-9626-4f32-865a-36a448d400e6",
                                "Opening Excel failed. Please ensure that Excel is installed properly.",
                                "Message shown in messagebox, when user tries to view a history recording, but startinge excel failed for unknown reasons."),
                                this.resourceManager.GetString(
                                        "Briririx.Fdh1.Shared.Strings",
                                        "Fdh1MessageboxTitle",
                                        "00deffd4-ac21-445d-9468-766896794cf8",
                                        "FDH1",
                                        "."),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Export the history to CSV format (RFC 4180)
        /// </summary>
        /// <param name="dataStream">Input stream</param>
        /// <returns>The history in CSV format</returns>
        private static string ExportToCsv(System.IO.Stream dataStream)
        {
            // Reads the recording from the stream through HistoryConverter and renders it with
            // three fixed column groups: common elements, board-conditioned elements and per-node
            // unique elements. The recording's own time-zone offset goes into C_ACTUAL_TIME, which
            // uses the ADM time converter. E_H1_BUS_TIME uses the sync-time converter and gets no
            // offset. The method is static, so the output depends only on the stream passed in.
            HistoryConverter converter = new HistoryConverter(dataStream);

            // Convert.ToInt32 throws if the offset cannot be turned into an int, which aborts the
            // whole export.
            int timeZone = Convert.ToInt32(converter.Info.TimeZoneOffset);
            HCDate.DateConverterDelegate convertFunc = new HCDate.DateConverterDelegate(HistoryConverter.ConvertADMTime2DateTime);
            HCDate.DateConverterDelegate convertSBC = new HCDate.DateConverterDelegate(HistoryConverter.ConvertSyncTime2DateTime);

            // Both entries carry Mask.Admlist, while every entry in the two groups below uses
            // Mask.AdmlistAdmInfo.
            HCComplexDataElement[] commonElements = new HCComplexDataElement[]
            {
                new HCComplexDataElement("H_REBOOT_FLAG",HCComplexDataElement.Mask.Admlist),	//show only for AML-List
                new HCDate("C_ACTUAL_TIME", HCComplexDataElement.Mask.Admlist, convertFunc, timeZone, CommonFunctions.EAdmTime.Local)
            };

            // The voltage and unbalance columns are computed by dedicated element types and get
            // only a caption, while the noise and jitter columns read named variables directly.
            HCComplexDataElement[] boardConditionedCommonElements = new HCComplexDataElement[]
            {				
                new HCDate("E_H1_BUS_TIME", HCComplexDataElement.Mask.Admlist, convertSBC),
                new Briririx.Services.History.Converter.BoardConditionedDataElements.HCSegmentVoltage("Voltage [V]", HCComplexDataElement.Mask.AdmlistAdmInfo),
                new Briririx.Services.History.Converter.BoardConditionedDataElements.HCUnbalance("Unbalance [%]", HCComplexDataElement.Mask.AdmlistAdmInfo),
                new HCComplexDataElement("D_H1_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.AdmlistAdmInfo),
                new HCComplexDataElement("D_H1_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.AdmlistAdmInfo)
            };


            // Same kinds of measurements as the H1 group, but read from D_NODE_ variables. The
            // captions "Jitter [us]" and "Noise [mV]" repeat, so those columns are told apart only
            // by their group.
            HCComplexDataElement[] uniqueElements = new HCComplexDataElement[]
            {
                new HCComplexDataElement("D_NODE_SIGNAL_LEVEL", "Signal Level [mV]", HCComplexDataElement.Mask.AdmlistAdmInfo),
                new HCComplexDataElement("D_NODE_JITTER_LEVEL", "Jitter [us]", HCComplexDataElement.Mask.AdmlistAdmInfo),
                new HCComplexDataElement("D_NODE_NOISE_LEVEL", "Noise [mV]", HCComplexDataElement.Mask.AdmlistAdmInfo)
            };

            // The local-time setting matches the one given to C_ACTUAL_TIME, and the three arrays
            // are passed in the same order they were built above.
            return converter.ConvertToCSV(1, 0, commonElements, boardConditionedCommonElements, uniqueElements, ";", CommonFunctions.EAdmTime.Local);
        }

        #endregion Private methods

        #region Dispose / Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                // The designer container may be null, so it is checked before disposing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Holds designer-created non-visual components; Dispose checks it for null before
        /// releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Docked toolbar that carries only the close button.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolstripMain;
        private System.Windows.Forms.ToolStripButton toolbuttonClose;

        /// <summary>
        /// One dialog shared by the CSV and HIS exports; its Filter is swapped before each use.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dialogSaveFile;

        /// <summary>
        /// Stacks the three export buttons with Dock Top. Docked controls added later are laid out
        /// first, so Excel, added last, sits at the top, matching the Locations 0, 22 and 44.
        /// </summary>
        private AdvancedPanel panelButtons;
        private AdvancedButton buttonExportToCsv;
        private AdvancedButton buttonExportToExcel;
        /// <summary>
        /// Shows the document label set in Initialize; the designer gives it no text.
        /// </summary>
        private AdvancedLabel labelDocumentLabel;
        /// <summary>
        /// It has no bottom margin, unlike the two buttons above it, so nothing pads the panel's
        /// lower edge.
        /// </summary>
        private AdvancedButton buttonExportToHis;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolstripMain = new System.Windows.Forms.ToolStrip();
            this.toolbuttonClose = new System.Windows.Forms.ToolStripButton();
            this.dialogSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.panelButtons = new AdvancedPanel();
            this.buttonExportToCsv = new AdvancedButton();
            this.buttonExportToExcel = new AdvancedButton();
            this.labelDocumentLabel = new AdvancedLabel();
            this.buttonExportToHis = new AdvancedButton();
            this.toolstripMain.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // toolstripMain
            //
            this.toolstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonClose});
            this.toolstripMain.Location = new System.Drawing.Point(0, 0);
            this.toolstripMain.Name = "toolstripMain";
            this.toolstripMain.Size = new System.Drawing.Size(720, 25);
            this.toolstripMain.TabIndex = 2;
            this.toolstripMain.Text = "toolStrip1";
            //
            // toolbuttonClose
            //
            this.toolbuttonClose.Name = "toolbuttonClose";
            this.toolbuttonClose.Size = new System.Drawing.Size(23, 22);
            this.toolbuttonClose.Click += new System.EventHandler(this.toolbuttonClose_Click);
            //
            // panelButtons
            //
            this.panelButtons.AutoSize = true;
            this.panelButtons.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.panelButtons.Controls.Add(this.buttonExportToHis);
            this.panelButtons.Controls.Add(this.buttonExportToCsv);
            this.panelButtons.Controls.Add(this.buttonExportToExcel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(16, 60);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(16, 16, 16, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(688, 50);
            this.panelButtons.TabIndex = 3;
            //
            // buttonExportToCsv
            //
            this.buttonExportToCsv.AutoSize = true;
            this.buttonExportToCsv.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonExportToCsv.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonExportToCsv.Location = new System.Drawing.Point(0, 22);
            this.buttonExportToCsv.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.buttonExportToCsv.MaximumSize = new System.Drawing.Size(350, 100);
            this.buttonExportToCsv.Name = "buttonExportToCsv";
            this.buttonExportToCsv.Size = new System.Drawing.Size(350, 6);
            this.buttonExportToCsv.TabIndex = 1;
            this.buttonExportToCsv.UseVisualStyleBackColor = true;
            this.buttonExportToCsv.Click += new System.EventHandler(this.buttonExportToCsv_Click);
            //
            // buttonExportToExcel
            //
            this.buttonExportToExcel.AutoSize = true;
            this.buttonExportToExcel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonExportToExcel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonExportToExcel.Location = new System.Drawing.Point(0, 0);
            this.buttonExportToExcel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 16);
            this.buttonExportToExcel.MaximumSize = new System.Drawing.Size(350, 100);
            this.buttonExportToExcel.Name = "buttonExportToExcel";
            this.buttonExportToExcel.Size = new System.Drawing.Size(350, 6);
            this.buttonExportToExcel.TabIndex = 0;
            this.buttonExportToExcel.UseVisualStyleBackColor = true;
            this.buttonExportToExcel.Click += new System.EventHandler(this.buttonExportToExcel_Click);
            //
            // labelDocumentLabel
            //
            this.labelDocumentLabel.AutoSize = true;
            this.labelDocumentLabel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelDocumentLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDocumentLabel.Location = new System.Drawing.Point(16, 41);
            this.labelDocumentLabel.Margin = new System.Windows.Forms.Padding(16, 16, 16, 0);
            this.labelDocumentLabel.Name = "labelDocumentLabel";
            this.labelDocumentLabel.Size = new System.Drawing.Size(688, 3);
            this.labelDocumentLabel.TabIndex = 0;
            //
            // buttonExportToHis
            //
            this.buttonExportToHis.AutoSize = true;
            this.buttonExportToHis.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonExportToHis.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonExportToHis.Location = new System.Drawing.Point(0, 44);
            this.buttonExportToHis.MaximumSize = new System.Drawing.Size(350, 100);
            this.buttonExportToHis.Name = "buttonExportToHis";
            this.buttonExportToHis.Size = new System.Drawing.Size(350, 6);
            this.buttonExportToHis.TabIndex = 2;
            this.buttonExportToHis.UseVisualStyleBackColor = true;
            this.buttonExportToHis.Click += new System.EventHandler(this.buttonExportToHis_Click);
            //
            // HistoryViewer
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelDocumentLabel);
            this.Controls.Add(this.toolstripMain);
            this.Name = "HistoryViewer";
            this.Size = new System.Drawing.Size(720, 490);
            this.toolstripMain.ResumeLayout(false);
            this.toolstripMain.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #endregion Dispose / Designer
    }
}
