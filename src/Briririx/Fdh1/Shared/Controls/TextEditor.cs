/*
 * A WinForms user control that edits a byte array as Unicode text in a multiline text box, with a
 * toolbar to save through a host, export to a UTF-8 file, set up pages, print and close.
 * Initialize must run first: it stores the host and resource manager, localizes the toolbar, loads
 * the text, and only then hooks TextChanged so that loading does not mark the editor dirty. Edits
 * set IsDirty, which raises DirtyChanged, and GetData re-encodes the current text and can clear
 * the flag. Printing copies the text at BeginPrint, then each PrintPage draws a header and as much
 * of the remaining text as fits, removing what was drawn until nothing is left.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Briririx.Fdh1.Shared.Documents;
using PrireLin.Components.GUI.NativeControls.BaseControls;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.Fdh1.Shared.Controls
{
    public class TextEditor : ContainerUserControl, IInternalEditor
    {
        /// <summary>
        /// Target for BeginInvoke, so the print dialog opens after the toolbar click has finished
        /// being handled.
        /// </summary>
        private delegate void PrintDelegate();

        private IContainer components;
        private PrintDocument printDocument;
        private ToolStrip toolstripMain;
        private TextBox textboxContent;
        private ToolStripButton toolbuttonSaveToDatabase;
        private ToolStripButton toolbuttonPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolbuttonExport;
        private ToolStripButton toolbuttonPageSetup;
        private PrintDialog dialogPrint;
        private PageSetupDialog dialogPageSetup;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolbuttonClose;
        private SaveFileDialog dialogSaveFile;

        /// <summary>
        /// Title shown in every printed page header; assigned at the end of Initialize.
        /// </summary>
        private string label;
        private bool isDirty;
        /// <summary>
        /// Text still waiting to be printed: copied at BeginPrint and shortened after each page.
        /// </summary>
        private string printOutput;
        /// <summary>
        /// Page number of the page being printed; reset to 0 at BeginPrint and incremented before
        /// drawing, so the first page is 1.
        /// </summary>
        private int printIndex;
        private IResourceManager resourceManager;
        /// <summary>
        /// Set in Initialize; the save and close buttons both call into it.
        /// </summary>
        private IInternalEditorHost host;

        public TextEditor()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textboxContent = new TextBox();
            this.printDocument = new PrintDocument();
            this.toolstripMain = new ToolStrip();
            this.toolbuttonSaveToDatabase = new ToolStripButton();
            this.toolbuttonExport = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolbuttonPageSetup = new ToolStripButton();
            this.toolbuttonPrint = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolbuttonClose = new ToolStripButton();
            this.dialogPrint = new PrintDialog();
            this.dialogPageSetup = new PageSetupDialog();
            this.dialogSaveFile = new SaveFileDialog();
            this.toolstripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // textboxContent
            // 
            this.textboxContent.Dock = DockStyle.Fill;
            this.textboxContent.Location = new Point(0, 25);
            this.textboxContent.Margin = new Padding(0);
            this.textboxContent.Multiline = true;
            this.textboxContent.Name = "textboxContent";
            this.textboxContent.ScrollBars = ScrollBars.Both;
            this.textboxContent.Size = new Size(720, 465);
            this.textboxContent.TabIndex = 1;
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);
            this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // toolstripMain
            // 
            this.toolstripMain.Items.AddRange(new ToolStripItem[] {
                this.toolbuttonSaveToDatabase,
                this.toolbuttonExport,
                this.toolStripSeparator1,
                this.toolbuttonPageSetup,
                this.toolbuttonPrint,
                this.toolStripSeparator2,
                this.toolbuttonClose});
            this.toolstripMain.Location = new Point(0, 0);
            this.toolstripMain.Name = "toolstripMain";
            this.toolstripMain.Size = new Size(720, 25);
            this.toolstripMain.TabIndex = 2;
            this.toolstripMain.Text = "toolStrip1";
            // 
            // toolbuttonSaveToDatabase
            // 
            this.toolbuttonSaveToDatabase.Name = "toolbuttonSaveToDatabase";
            this.toolbuttonSaveToDatabase.Size = new Size(23, 22);
            this.toolbuttonSaveToDatabase.Click += new EventHandler(this.toolbuttonSaveToDatabase_Click);
            // 
            // toolbuttonExport
            // 
            this.toolbuttonExport.Name = "toolbuttonExport";
            this.toolbuttonExport.Size = new Size(23, 22);
            this.toolbuttonExport.Click += new EventHandler(this.toolbuttonExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolbuttonPageSetup
            // 
            this.toolbuttonPageSetup.Name = "toolbuttonPageSetup";
            this.toolbuttonPageSetup.Size = new Size(23, 22);
            this.toolbuttonPageSetup.Click += new EventHandler(this.toolbuttonPageSetup_Click);
            // 
            // toolbuttonPrint
            // 
            this.toolbuttonPrint.Name = "toolbuttonPrint";
            this.toolbuttonPrint.Size = new Size(23, 22);
            this.toolbuttonPrint.Click += new EventHandler(this.toolbuttonPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolbuttonClose
            // 
            this.toolbuttonClose.Name = "toolbuttonClose";
            this.toolbuttonClose.Size = new Size(23, 22);
            this.toolbuttonClose.Click += new EventHandler(this.toolbuttonClose_Click);
            // 
            // dialogPrint
            // 
            this.dialogPrint.Document = this.printDocument;
            this.dialogPrint.UseEXDialog = true;
            // 
            // dialogPageSetup
            // 
            this.dialogPageSetup.Document = this.printDocument;
            // 
            // TextEditor
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.textboxContent);
            this.Controls.Add(this.toolstripMain);
            this.Name = "TextEditor";
            this.Size = new Size(720, 490);
            this.toolstripMain.ResumeLayout(false);
            this.toolstripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #region Properties

        public bool IsDirty
        {
            get { return this.isDirty; }
            // DirtyChanged fires only when the value actually changes, so a run of edits raises it
            // once until the flag is cleared again.
            private set 
            {
                if (value != this.isDirty)
                {
                    this.isDirty = value;

                    // Raise the event.
                    if (DirtyChanged != null)
                        DirtyChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Attached at the end of Initialize and detached in Close, so only user edits in between
        /// mark the editor dirty.
        /// </summary>
        private void textboxContent_TextChanged(object sender, EventArgs e)
        {
            this.IsDirty = true;
        }

        private void toolbuttonSaveToDatabase_Click(object sender, EventArgs e)
        {
            this.host.Save(this);
        }

        private void toolbuttonExport_Click(object sender, EventArgs e)
        {
            if (this.dialogSaveFile.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The second argument false overwrites any existing file; the export is UTF-8
                    // even though GetData returns UTF-16.
                    StreamWriter output = new StreamWriter(this.dialogSaveFile.FileName, false, Encoding.UTF8);
                    output.Write(this.textboxContent.Text);
                    output.Close();
                }
                catch (Exception write_ex)
                {
                    // The exception message fills the {0} placeholder of the localized text; the
                    // caption comes from a shared title string.
                    MessageBox.Show(this,
                                    this.resourceManager.GetString(
                                        "Briririx.Fdh1.Shared.Strings",
                                        "DocumentManager.NoteEditor.Export.GenericFailed",
                                        "64d70f23-e708-4386-99bc-88e45ebcd779",
                                        "Export failed for the following reason:\r\n{0}",
                                        "Message shown when writing text to file throws an exception",
                                        write_ex.Message),
                                    this.resourceManager.GetString(
                                        "Briririx.Fdh1.Shared.Strings",
                                        "Fdh1MessageboxTitle",
                                        "3441c78c-7bf4-4038-9d6a-59ffb2eeee34",
                                        "FDH1",
                                        "."),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        private void toolbuttonClose_Click(object sender, EventArgs e)
        {
            host.Close(this);
        }

        private void toolbuttonPageSetup_Click(object sender, EventArgs e)
        {
            // The dialog's Document is printDocument, so margins and paper chosen here are used by
            // the next print.
            PageSetupDialogHelper.ShowDialog(this.dialogPageSetup);
        }

        private void toolbuttonPrint_Click(object sender, EventArgs e)
        {
            // Using BeginInvoke ensures that we don't get the mouse move event of the print dialog stolen.
            BeginInvoke(new PrintDelegate(toolbuttonPrint_Click_Invoked));
        }

        private void toolbuttonPrint_Click_Invoked()
        {
            // Print raises BeginPrint once and then PrintPage until HasMorePages is false; any
            // failure is only logged as a warning, and the user sees no message.
            if (this.dialogPrint.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    this.printDocument.Print();
                }
                catch (Exception ex)
                {
                    Log.Warn(this, "Printing failed.", ex);
                }
            }
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Snapshot of the text, so edits made while pages are being produced do not shift the
            // page breaks.
            this.printOutput = this.textboxContent.Text;
            this.printIndex = 0;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.printIndex++;

            // Body area, which starts as the full margin rectangle and is shrunk below by the
            // header height.
            RectangleF rect = (RectangleF)e.MarginBounds;

            // Draw header
            string header = string.Format("{0} [Page {1}]{2}{2}", this.label, this.printIndex, Environment.NewLine);

            SizeF measured;
            using (Font bold = new Font(this.textboxContent.Font, FontStyle.Bold))
            {
                // The header ends with two line breaks, so its measured height includes a blank
                // line that separates it from the body.
                measured = e.Graphics.MeasureString(header, bold, e.MarginBounds.Size, StringFormat.GenericTypographic);

                // Moving Y down and reducing Height by the same amount keeps the body's bottom
                // edge on the bottom margin.
                rect.Y += measured.Height;
                rect.Height -= measured.Height;

                e.Graphics.DrawString(header, bold, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

                // The rule sits at 75% of the header height, rounded down: a measured height of 50
                // puts it 37 units below the top margin, inside the blank space after the title.
                e.Graphics.DrawLine(Pens.Black,
                                    new Point(e.MarginBounds.Left, e.MarginBounds.Top + Convert.ToInt32(Math.Floor(measured.Height * 0.75))),
                                    new Point(e.MarginBounds.Right, e.MarginBounds.Top + Convert.ToInt32(Math.Floor(measured.Height * 0.75))));
            }

            int charactersOnPage;
            int linesPerPage;

            // charactersOnPage reports how many characters of the remaining text fit in the body
            // area; this count decides where the next page begins.
            e.Graphics.MeasureString(this.printOutput, this.textboxContent.Font, rect.Size, StringFormat.GenericTypographic, out charactersOnPage, out linesPerPage);
            e.Graphics.DrawString(this.printOutput, this.textboxContent.Font, Brushes.Black, rect, StringFormat.GenericTypographic);

            // Drops the characters just drawn. With empty text the count is 0, the remainder stays
            // empty, and exactly one page is printed with only its header.
            this.printOutput = this.printOutput.Substring(charactersOnPage);
            e.HasMorePages = this.printOutput.Length > 0;
        }

        #endregion


        public void Initialize(IInternalEditorHost host, IResourceManager resourceManager, string label, byte[] data)
        {
            this.host = host;

            this.resourceManager = resourceManager;

            // Setup the toolbar
            this.toolbuttonSaveToDatabase.Image = (Image)this.resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.SaveToDatabase.Image", "dc729120-10e5-44de-a9cd-09093ed7c62f");
            this.toolbuttonSaveToDatabase.Text = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.SaveToDatabase.Text", "75d71013-1266-4614-aeca-9f9ed2f855fe", "Save", ".");

            this.toolbuttonExport.Image = (Image)this.resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.NoteEditor.Toolbar.Export.Image", "a5782f5a-4ac9-49ad-96c1-59e62d747d8f");
            this.toolbuttonExport.Text = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.NoteEditor.Toolbar.Export.Text", "e5888075-6060-4ec5-80ab-337a6187db0b", "Export", ".") + "...";

            this.toolbuttonPageSetup.Image = (Image)this.resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.PageSetup.Image", "e51273bc-f644-4af6-819c-d54ef15bdae9");
            this.toolbuttonPageSetup.Text = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.PageSetup.Text", "a029f469-fc78-48e3-bf51-de12a53e7bde", "Page Setup", ".") + "...";

            this.toolbuttonPrint.Image = (Image)this.resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.Print.Image", "be7be939-68fe-42f8-8f1f-866e1bd08a09");
            this.toolbuttonPrint.Text = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.Print.Text", "ae0cc030-deaf-4658-ba78-0644c9437612", "Print", ".") + "...";

            this.toolbuttonClose.Image = (Image)this.resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.Close.Image", "b8c4db21-b10d-479e-8351-f6053a01f76b", ".");
            this.toolbuttonClose.Text = this.resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.Close.Text", "564d205b-5a31-4dd4-8940-2be82e9bab05", "Close", ".");

            this.dialogSaveFile.Filter = FileDialogFilterGenerator.Generate(this.resourceManager, new[] { new FilterItem(FileFormat.Text), new FilterItem(FileFormat.All) });


            // Initialize document-specific stuff.
            this.IsDirty = false;
            // The bytes are decoded as UTF-16 little-endian; since TextChanged is not yet hooked,
            // setting the text leaves IsDirty false.
            this.textboxContent.Text = Encoding.Unicode.GetString(data);

            this.textboxContent.TextChanged += new EventHandler(this.textboxContent_TextChanged);

            // Reset selection.
            this.textboxContent.SelectionStart = 0;
            this.textboxContent.SelectionLength = 0;

            this.label = label;
        }


        /// <summary>
        /// Re-encodes the text as UTF-16, the same encoding Initialize reads, so the bytes
        /// round-trip; passing true also clears the dirty flag, which raises DirtyChanged if it was
        /// set.
        /// </summary>
        public byte[] GetData(bool resetDirtyFlag)
        {
            if (resetDirtyFlag)
                this.IsDirty = false;

            return Encoding.Unicode.GetBytes(this.textboxContent.Text);
        }


        /// <summary>
        /// Empty, so this editor never cancels a close request.
        /// </summary>
        public void Closing(System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Unhooking TextChanged stops later text changes from setting IsDirty, and disabling the
        /// control blocks further input and toolbar clicks.
        /// </summary>
        public void Close()
        {
            this.textboxContent.TextChanged -= new EventHandler(textboxContent_TextChanged);
            this.Enabled = false;
        }


        #region IInternalEditor Members

        /// <summary>
        /// Raised only by the IsDirty setter, with the editor as sender.
        /// </summary>
        public event EventHandler DirtyChanged;

        #endregion
    }
}
