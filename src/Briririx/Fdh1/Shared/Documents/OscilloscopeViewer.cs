/*
 * Shows oscilloscope data stored as XML bytes in a dialog with a toolbar, and acts as an editor
 * inside a host through the IInternalEditor members. The host must call Initialize first: it keeps
 * the host and resource manager, sets the toolbar captions and images, parses the bytes into the
 * data store the control shows, and starts watching that data for changes. The toolbar handlers
 * then use that shared state to save through the host, copy or export the view as an image, write
 * the data as an XML file, set up the page, print, or close. A change in the data sets a dirty
 * flag, and each flip of that flag raises DirtyChanged. GetData turns the current data back into
 * bytes and can clear the flag.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;

namespace Briririx.Fdh1.Shared.Documents
{
	public class OscilloscopeViewer : PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CustomDialogTemplate, IInternalEditor
	{
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolstripMain;
		private PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope oscilloscopeControl;
		private System.Windows.Forms.ToolStripButton toolbuttonSave;
		private System.Windows.Forms.ToolStripButton toolbuttonCopyToClipboard;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolbuttonPageSetup;
		private System.Windows.Forms.ToolStripButton toolbuttonPrint;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolbuttonClose;
		private System.Windows.Forms.ToolStripDropDownButton toolbuttonExport;
		private System.Windows.Forms.ToolStripMenuItem menuitemExportToImage;
		private System.Windows.Forms.ToolStripMenuItem menuitemExportToFile;
		private System.Windows.Forms.PageSetupDialog dialogPageSetup;
		private System.Windows.Forms.PrintDialog dialogPrint;
		private System.Windows.Forms.SaveFileDialog dialogSaveFile;
		private System.Drawing.Printing.PrintDocument printDocument;

		/// <summary>
		/// Backing field for IsDirty; only the IsDirty setter writes it, so DirtyChanged fires once
		/// per real change.
		/// </summary>
		bool isDirty = false;

		/// <summary>
		/// Both fields stay null until Initialize runs, so every toolbar handler that uses them
		/// needs Initialize to have been called first.
		/// </summary>
		private IResourceManager resourceManager = null;
		private IInternalEditorHost host = null;

		public OscilloscopeViewer()
		{
			InitializeComponent();
			// Printing defaults to landscape pages; a page setup made later through
			// dialogPageSetup can change this.
			printDocument.DefaultPageSettings.Landscape = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are disposed only on an explicit Dispose (disposing true), not from
			// a finalizer; the base class then does its own cleanup.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer Specific

		private void InitializeComponent()
		{
			this.toolstripMain = new System.Windows.Forms.ToolStrip();
			this.toolbuttonSave = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonExport = new System.Windows.Forms.ToolStripDropDownButton();
			this.menuitemExportToImage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemExportToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbuttonCopyToClipboard = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonPageSetup = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonClose = new System.Windows.Forms.ToolStripButton();
			this.oscilloscopeControl = new PrireLin.Components.GUI.NativeControls.Oscilloscope.Oscilloscope();
			this.dialogPageSetup = new System.Windows.Forms.PageSetupDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.dialogPrint = new System.Windows.Forms.PrintDialog();
			this.dialogSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.toolstripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolstripMain
			// 
			this.toolstripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbuttonSave,
            this.toolbuttonExport,
            this.toolbuttonCopyToClipboard,
            this.toolStripSeparator1,
            this.toolbuttonPageSetup,
            this.toolbuttonPrint,
            this.toolStripSeparator2,
            this.toolbuttonClose});
			this.toolstripMain.Location = new System.Drawing.Point(0, 0);
			this.toolstripMain.Name = "toolstripMain";
			this.toolstripMain.Size = new System.Drawing.Size(583, 25);
			this.toolstripMain.TabIndex = 0;
			// 
			// toolbuttonSave
			// 
			this.toolbuttonSave.Name = "toolbuttonSave";
			this.toolbuttonSave.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonSave.Click += new System.EventHandler(this.toolbuttonSave_Click);
			// 
			// toolbuttonExport
			// 
			this.toolbuttonExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemExportToImage,
            this.menuitemExportToFile});
			this.toolbuttonExport.Name = "toolbuttonExport";
			this.toolbuttonExport.Size = new System.Drawing.Size(13, 22);
			// 
			// menuitemExportToImage
			// 
			this.menuitemExportToImage.Name = "menuitemExportToImage";
			this.menuitemExportToImage.Size = new System.Drawing.Size(152, 22);
			this.menuitemExportToImage.Click += new System.EventHandler(this.menuitemExportToImage_Click);
			// 
			// menuitemExportToFile
			// 
			this.menuitemExportToFile.Name = "menuitemExportToFile";
			this.menuitemExportToFile.Size = new System.Drawing.Size(152, 22);
			this.menuitemExportToFile.Click += new System.EventHandler(this.menuitemExportToFile_Click);
			// 
			// toolbuttonCopyToClipboard
			// 
			this.toolbuttonCopyToClipboard.Name = "toolbuttonCopyToClipboard";
			this.toolbuttonCopyToClipboard.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonCopyToClipboard.Click += new System.EventHandler(this.toolbuttonCopyToClipboard_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbuttonPageSetup
			// 
			this.toolbuttonPageSetup.Name = "toolbuttonPageSetup";
			this.toolbuttonPageSetup.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonPageSetup.Click += new System.EventHandler(this.toolbuttonPageSetup_Click);
			// 
			// toolbuttonPrint
			// 
			this.toolbuttonPrint.Name = "toolbuttonPrint";
			this.toolbuttonPrint.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonPrint.Click += new System.EventHandler(this.toolbuttonPrint_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbuttonClose
			// 
			this.toolbuttonClose.Name = "toolbuttonClose";
			this.toolbuttonClose.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonClose.Click += new System.EventHandler(this.toolbuttonClose_Click);
			// 
			// oscilloscopeControl
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.oscilloscopeControl, true);
			this.oscilloscopeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oscilloscopeControl.Enabled = false;
			this.oscilloscopeControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.oscilloscopeControl.Location = new System.Drawing.Point(0, 25);
			this.oscilloscopeControl.Name = "oscilloscopeControl";
			this.oscilloscopeControl.Size = new System.Drawing.Size(583, 331);
			this.oscilloscopeControl.TabIndex = 1;
			// 
			// dialogPageSetup
			// 
			this.dialogPageSetup.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// dialogPrint
			// 
			this.dialogPrint.Document = this.printDocument;
			this.dialogPrint.UseEXDialog = true;
			// 
			// OscilloscopeViewer
			// 
			this.Controls.Add(this.oscilloscopeControl);
			this.Controls.Add(this.toolstripMain);
			this.Name = "OscilloscopeViewer";
			this.Size = new System.Drawing.Size(583, 356);
			this.toolstripMain.ResumeLayout(false);
			this.toolstripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void toolbuttonSave_Click(object sender, System.EventArgs e)
		{
			// The host decides how and where the editor is saved; it is expected to read the bytes
			// back through GetData.
			host.Save(this);
		}

		private void toolbuttonCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			// Copies every element of the oscilloscope view, as set by OscilloscopeElement.All.
			oscilloscopeControl.CopyToClipboard(
				System.Drawing.Size.Empty,
				PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeElement.All,
				null);
		}

		private void menuitemExportToImage_Click(object sender, System.EventArgs e)
		{
			dialogSaveFile.Title = resourceManager.GetString(
				"Briririx.Fdh1.Shared.Strings",
				"DocumentManager.OscilloscopeViewer.ImageExport.Title",
				"fe1eabc2-6d06-4ace-8fc7-c97a76a0d59e",
				"Export to Image",
				"Title of the SaveAs dialog shown when the user wants to save current view as image");
			// The order of the filter items sets the FilterIndex values read in the switch below:
			// Bitmap 1, Gif 2, Jpeg 3, Png 4.
			dialogSaveFile.Filter = FileDialogFilterGenerator.Generate(resourceManager, 
				new FilterItem(FileFormat.Bitmap),
				new FilterItem(FileFormat.Gif),
				new FilterItem(FileFormat.Jpeg),
				new FilterItem(FileFormat.Png));
			// FilterIndex is 1-based in WinForms, so this preselects the Gif entry.
			dialogSaveFile.FilterIndex = 2;

			if(dialogSaveFile.ShowDialog() == DialogResult.OK)
			{
				try
				{
					Bitmap bitmap = oscilloscopeControl.CreateImage(
						Size.Empty,
						OscilloscopeElement.All,
						null);

					// The format comes from the chosen filter entry, not from the file name's
					// extension. For example, choosing the third entry and typing "trace.png"
					// still writes JPEG data. An index outside 1 to 4 writes no file.
					switch(dialogSaveFile.FilterIndex) {
						case 1: bitmap.Save(dialogSaveFile.FileName, ImageFormat.Bmp); break;
						case 2: bitmap.Save(dialogSaveFile.FileName, ImageFormat.Gif); break;
						case 3: bitmap.Save(dialogSaveFile.FileName, ImageFormat.Jpeg); break;
						case 4: bitmap.Save(dialogSaveFile.FileName, ImageFormat.Png); break;
					}
					bitmap.Dispose();
				}
				catch(Exception ex)
				{
					// Any failure, such as a write-protected target, is shown in a warning box
					// with ex.Message filled into the {0} placeholder; the dialog stays open.
					MessageBox.Show(
						this,
						resourceManager.GetString(
							"Briririx.Fdh1.Shared.Strings",
							"DocumentManager.OscilloscopeViewer.ImageExport.GenericFailed",
							"1188a5a5-c76b-4285-8874-66577c6b3353",
							"Image export failed for the following reason:\r\n{0}",
							"message shown when the image export failed because of an unexpected exception (e.g. file to save to is write protected)", ex.Message),
						resourceManager.GetString(
							"Briririx.Fdh1.Shared.Strings",
							"Fdh1MessageboxTitle",
							"4c0a2ee8-85e2-4d82-b2ee-198155282437",
							"FDH1",
							"."),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				}
			}
		}

		private void menuitemExportToFile_Click(object sender, System.EventArgs e)
		{
			dialogSaveFile.Title = resourceManager.GetString(
				"Briririx.Fdh1.Shared.Strings",
				"DocumentManager.OscilloscopeViewer.XmlExport.Title",
				"ffbc3ad4-cac8-4422-9416-6077f9836fd9",
				"Export to File",
				"Title of the SaveAs dialog shown when the user wants to save current osci as xml file");
			// Builds a single filter entry from a localized description and the pattern "*." plus
			// the data's default extension.
			dialogSaveFile.Filter = FileDialogFilterGenerator.Generate(resourceManager, 
				new FilterItem(
					resourceManager.GetString(
						"Briririx.Fdh1.Shared.Strings",
						"DocumentManager.OscilloscopeViewer.XmlExport.FileDescription",
						"b37e357d-d218-418c-8cf0-7437f4b25e55",
						"Oscilloscope Data Files",
						"Description shown in File Format Combobox in Export Dialog"), "*." + OscilloscopeData.DefaultFileExtension));
			dialogSaveFile.FilterIndex = 0;

			if(dialogSaveFile.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Writes the full data set held by the control, not a picture of the view,
					// using the same SaveToXml call that GetData uses.
					XmlDocument doc =  oscilloscopeControl.DataStore.Data.SaveToXml();
					doc.Save(dialogSaveFile.FileName);
				}
				catch(Exception ex)
				{
					MessageBox.Show(
						this,
						resourceManager.GetString(
							"Briririx.Fdh1.Shared.Strings",
							"DocumentManager.OscilloscopeViewer.FileExport.GenericFailed",
							"e43bec0a-819f-4fc8-a3a1-d78d084b72b4",
							"File export failed for the following reason:\r\n{0}",
							"message shown when the image export failed because of an unexpected exception (e.g. file to save to is write protected)", ex.Message),
						resourceManager.GetString(
							"Briririx.Fdh1.Shared.Strings",
							"Fdh1MessageboxTitle",
							"6dedf387-ee34-4262-8e2c-941a27f18681",
							"FDH1",
							"."),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				}
			}
		}

		private void toolbuttonPageSetup_Click(object sender, System.EventArgs e)
		{
			PageSetupDialogHelper.ShowDialog(dialogPageSetup);
		}

		private void toolbuttonPrint_Click(object sender, System.EventArgs e)
		{
			// BeginInvoke posts the print dialog to the UI thread's message queue, so it opens
			// after the toolbar click handling has returned.
			this.BeginInvoke(new PrintDelegate(toolbuttonPrint_Click_Invoked));
		}

		private delegate void PrintDelegate();

		private void toolbuttonPrint_Click_Invoked()
		{
			if(dialogPrint.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Print raises PrintPage for each page. Any exception it throws is dropped, so
					// the user sees no message on a failed print.
					printDocument.Print();
				}
				catch
				{
					// intentionally ignored
				}
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			oscilloscopeControl.Print(e, OscilloscopeElement.All, 300, 300);
			// The whole printout fits on one page, so printing stops after the first PrintPage
			// call.
			e.HasMorePages = false;
		}

		private void toolbuttonClose_Click(object sender, System.EventArgs e)
		{
			host.Close(this);
		}

		/// <summary>
		/// Sets the flag whatever the sender or arguments. Once the data changes, the editor stays
		/// dirty until GetData(true) clears it.
		/// </summary>
		private void osciData_DirtyChanged(object sender, EventArgs e)
		{
			IsDirty = true;
		}
		#region IInternalEditor Members

		public event EventHandler DirtyChanged;

		/// <summary>
		/// Must run once before the dialog is used. A null data array makes the MemoryStream
		/// constructor throw, and bytes that are not well-formed XML make Load throw. Either way
		/// the control gets no data store.
		/// </summary>
		public void Initialize(IInternalEditorHost host, IResourceManager resourceManager, string label, byte[] data)
		{
			this.host = host;
			this.resourceManager = resourceManager;

			toolbuttonSave.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.SaveToDatabase.Image", "382e6af7-40c0-40f1-8d5c-ab2032891a3f"));
			toolbuttonSave.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.SaveToDatabase.Text", "d81dcdd7-eed7-4bae-a0b0-eaf5bfa4b9e7", "Save", ".");

			toolbuttonExport.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.OscilloscopeViewer.Toolbar.Export.Image", "40dd525c-c334-4f4c-b867-38103a0f0bbc"));
			toolbuttonExport.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.OscilloscopeViewer.Toolbar.Export.Text", "72848d93-c849-43f6-8a8b-c70fc997cb6e", "Export", ".");
			menuitemExportToFile.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.OscilloscopeViewer.Toolbar.ExportFile.Image", "47a5c1a4-f890-40cd-8366-f446d99e3a32"));
			menuitemExportToFile.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.OscilloscopeViewer.Toolbar.ExportFile.Text", "689a3d53-564f-4a11-8f44-fd2de191e684", "Export to File", ".") + "...";
			menuitemExportToImage.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.OscilloscopeViewer.Toolbar.ExportImage.Image", "d7b7b4e0-450f-45a9-99bd-12b5f975b5ef"));
			menuitemExportToImage.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.OscilloscopeViewer.Toolbar.ExportImage.Text", "39d22427-58ef-4ba9-8b3b-a1db7c6dbfc2", "Export to Image", ".") + "...";
			toolbuttonCopyToClipboard.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.OscilloscopeViewer.Toolbar.CopyClipBoard.Image", "e97c513d-cd14-41bd-ba97-899501dacf99"));
			toolbuttonCopyToClipboard.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.OscilloscopeViewer.Toolbar.CopyClipBoard.Text", "887aee1f-94b4-4842-a399-9c81df872a52", "Copy to Clipboard", ".");

			toolbuttonPageSetup.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.PageSetup.Image", "c7a73315-c48a-43b9-939f-7bd4b5773e78"));
			toolbuttonPageSetup.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.PageSetup.Text", "e99eaf46-7978-41af-a54c-63f42f6edc49", "Page Setup", ".") + "...";
			toolbuttonPrint.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.Print.Image", "8577b50e-deba-4fee-bf1e-ea5c438f8434"));
			toolbuttonPrint.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.Print.Text", "fe961ca6-fe33-4da8-89f5-16f0ceb4678b", "Print", ".") + "...";
			toolbuttonClose.Image = (global::System.Drawing.Image)(resourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DocumentManager.Editors.Toolbar.Close.Image", "ef180763-ba3b-4227-8e13-fee9f0cb8608", "."));
			toolbuttonClose.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DocumentManager.Editors.Toolbar.Close.Text", "2ccc83bf-2bf5-4972-9e31-4c2b2b38dcc9", "Close", ".");

			XmlDocument doc = null;
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
			{
				doc = new XmlDocument();
				// With no resolver, the parser fetches no external DTDs or entities named in the
				// document's bytes.
				doc.XmlResolver = null;
				doc.Load(ms);
			}
			OscilloscopeDataStore ds = new OscilloscopeDataStore(new OscilloscopeData(doc));
			oscilloscopeControl.DataStore = ds;
			oscilloscopeControl.AnalyzeData();
			// The handler is attached after AnalyzeData, so any DirtyChanged raised while the data
			// is analyzed does not mark the editor dirty.
			ds.Data.DirtyChanged +=new EventHandler(this.osciData_DirtyChanged);
		}

		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			// The private setter ignores a write of the current value. For example, setting false
			// while already clean raises nothing.
			private set
			{
				if (value != this.isDirty)
				{
					this.isDirty = value;
					if (this.DirtyChanged != null)
					{
						this.DirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public byte[] GetData(bool resetDirtyFlag)
		{
			// The flag is cleared before the data is serialized, so if SaveToXml or Save throws,
			// the editor is already marked clean.
			if (resetDirtyFlag)
				this.IsDirty = false;
			XmlDocument doc = oscilloscopeControl.DataStore.Data.SaveToXml();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				doc.Save(ms);
				// ToArray copies the stream's contents, so the returned array stays valid after
				// the using block disposes the stream.
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Never sets e.Cancel, so this editor never blocks the host from closing.
		/// </summary>
		public void Closing(System.ComponentModel.CancelEventArgs e)
		{
		}

		public void Close()
		{
			// Closing only disables this control; disposing it is left to its owner.
			this.Enabled = false;
		}
		#endregion
	}
}
