using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using Briririx.Fdh1.Shared.Database;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using WinReg = Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Infrastructure.Helper;
using PrireLin.Components.StandAloneHost;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Services;
using static Briririx.Fdh1.Shared.Database.SqlDatabaseDef;
using Briririx.Fdh1.Shared.Controls;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Fdh1.Shared.Documents
{
    using Documents = Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents;

    public class DocumentManager : IDocumentManager, IInternalEditorHost
    {
        #region Subtypes

        /// <summary>
        /// File type information used to handle documents.
        /// </summary>
        public class FileTypeInfo
        {
            /// <summary>
            /// Gets the extension which is associated with document type.
            /// </summary>
            public string Extension { get; private set; }

            /// <summary>
            /// Gets the icon which represents this document type.
            /// </summary>
            public Image Icon { get; private set; }

            /// <summary>
            /// Gets the user-friendly description text for the document type.
            /// </summary>
            public string Description { get; private set; }

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="extension">File extension _without_ leading dot '.' or internal representation like "\document".</param>
            /// <param name="icon">Icon for file type.</param>
            /// <param name="description">Description of file type.</param>
            public FileTypeInfo(string extension, Image icon, string description)
            {
                this.Extension = extension;
                this.Icon = icon;
                this.Description = description;
            }

        }

        #endregion

        #region Constants

        private const string VirtFileExtDefault = "\\default";
        private const string VirtFileExtOscilloscope = "\\oscilloscope";
        private const string VirtFileExtSegmentChecker = "\\segmentchecker";
        private const string VirtFileExtNote = "\\note";
        private const string VirtFileExtHistoryRecording = "\\historyrecording";
        private const string VirtFileExtFailureMarginReport = "\\failuremarginreport";
        private const string VirtFileExtFolder = "\\genericFolder";
        private const string VirtFileExtSegment = "\\segment";
        private const string VirtFileExtSegmentUncommissioned = "\\segmentUncommissioned";
        private const string VirtFileExtCommissioningWizardReport = "\\commissioningwizardreport";
        private const string VirtFileExtSnapshotReport = "\\snapshotreport";
        #endregion

        #region Fields

        private readonly AdvancedTabControlBase tabControl;
        private readonly IResourceManager resourceManager;
        private readonly string hostResourcesPath;
        private readonly Dictionary<string, FileTypeInfo> fileTypeInfos = new Dictionary<string, FileTypeInfo>();
        private readonly List<string> tempFiles = new List<string>();

        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="tabControl">Tabcontrol that represents the document manager.</param>
        /// <param name="resourceManager">Resource manager to use for file type description localization.</param>
        /// <param name="hostResourcesPath">Path to internal resources used by document classes.</param>
        public DocumentManager(AdvancedTabControlBase tabControl, IResourceManager resourceManager, string hostResourcesPath)
        {
            DbC.RequireParameterNotNull(this, tabControl, resourceManager, hostResourcesPath);
            this.resourceManager = resourceManager;
            this.tabControl = tabControl;
            this.hostResourcesPath = hostResourcesPath;
            this.InitializeInternalFileTypeInfos();
        }
        #endregion

        #region Documents

        private void InitializeInternalFileTypeInfos()
        {
            // The default entry uses the empty key, which is the same key the string lookup
            // produces for files without an extension. Removing it would break every fallback path
            // that indexes this entry directly.
            this.fileTypeInfos.Add(VirtFileExtDefault, new FileTypeInfo("", resourceManager.GetImage(Strings.IMAGES, "FileIcon.Default"), ""));
            // internal documents //
            this.fileTypeInfos.Add(VirtFileExtHistoryRecording, new FileTypeInfo(VirtFileExtHistoryRecording, resourceManager.GetImage(Strings.IMAGES, "FileIcon.HistoryRecording"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.HistoryRecording.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtOscilloscope, new FileTypeInfo(VirtFileExtOscilloscope, resourceManager.GetImage(Strings.IMAGES, "FileIcon.Oscilloscope"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.OscilloscopeRecording.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtSegmentChecker, new FileTypeInfo(VirtFileExtSegmentChecker, resourceManager.GetImage(Strings.IMAGES, "FileIcon.Default"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.SegmentCheckerFile.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtSnapshotReport, new FileTypeInfo(VirtFileExtSnapshotReport, resourceManager.GetImage(Strings.IMAGES, "FileIcon.SnapshotReport"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.SnapshotReport.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtFailureMarginReport, new FileTypeInfo(VirtFileExtFailureMarginReport, resourceManager.GetImage(Strings.IMAGES, "FileIcon.FailureMarginReport"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.FailureMargingReport.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtCommissioningWizardReport, new FileTypeInfo(VirtFileExtCommissioningWizardReport, resourceManager.GetImage(Strings.IMAGES, "FileIcon.CommissioningWizardReport"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.CommWizardReport.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtNote, new FileTypeInfo(VirtFileExtNote, resourceManager.GetImage(Strings.IMAGES, "FileIcon.Note"), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.Note.Description", "File description shown in document listview.")));
            this.fileTypeInfos.Add(VirtFileExtFolder, new FileTypeInfo(VirtFileExtFolder, resourceManager.GetImage(Strings.IMAGES, "FileIcon.Folder"), ""));
            this.fileTypeInfos.Add(VirtFileExtSegment, new FileTypeInfo(VirtFileExtSegment, resourceManager.GetImage(Strings.IMAGES, "FileIcon.Segment"), ""));
            this.fileTypeInfos.Add(VirtFileExtSegmentUncommissioned, new FileTypeInfo(VirtFileExtSegmentUncommissioned, resourceManager.GetImage(Strings.IMAGES, "FileIcon.SegmentUncommissioned"), ""));
        }

        private Image GetFileTypeInfoIcon(Fdh1DataBaseItem item)
        {
            var info = GetFileTypeInfo(item);
            return info == null ? null : info.Icon;
        }

        /// <summary>
        /// Gets file info for the given internal document type.
        /// </summary>
        /// <param name="internalDocumentType">Internal.</param>
        public FileTypeInfo GetFileTypeInfo(Documents.Type_Values internalDocumentType)
        {
            switch (internalDocumentType)
            {
                case Documents.Type_Values.Oscilloscope: return this.GetFileTypeInfo(VirtFileExtOscilloscope);
                case Documents.Type_Values.Note: return this.GetFileTypeInfo(VirtFileExtNote);
                case Documents.Type_Values.FailureMarginReport: return this.GetFileTypeInfo(VirtFileExtFailureMarginReport);
                case Documents.Type_Values.CommissioningWizardReport: return this.GetFileTypeInfo(VirtFileExtCommissioningWizardReport);
                case Documents.Type_Values.SnapshotReport: return this.GetFileTypeInfo(VirtFileExtSnapshotReport);
                case Documents.Type_Values.HistoryRecording: return this.GetFileTypeInfo(VirtFileExtHistoryRecording);
                case Documents.Type_Values.SegmentChecker: return this.GetFileTypeInfo(VirtFileExtSegmentChecker);
                // Returns null for types without an internal entry, unlike the item overload,
                // which falls back to the default entry.
                default: return null;
            }
        }


        /// <summary>
        /// Gets information about file type of specified item.
        /// </summary>
        /// <param name="item">Item to get file info for.</param>
        /// <returns>File type information. Returns default information for unknown file types, never returns null.</returns>
        public FileTypeInfo GetFileTypeInfo(Fdh1DataBaseItem item)
        {
            if (item is Document)
            {
                switch ((item as Document).Type)
                {
                    case Documents.Type_Values.Oscilloscope: return this.GetFileTypeInfo(VirtFileExtOscilloscope);
                    case Documents.Type_Values.Note: return this.GetFileTypeInfo(VirtFileExtNote);
                    case Documents.Type_Values.HistoryRecording: return this.GetFileTypeInfo(VirtFileExtHistoryRecording);
                    case Documents.Type_Values.SegmentChecker: return this.GetFileTypeInfo(VirtFileExtSegmentChecker);
                    case Documents.Type_Values.FailureMarginReport: return this.GetFileTypeInfo(VirtFileExtFailureMarginReport);
                    case Documents.Type_Values.SnapshotReport: return this.GetFileTypeInfo(GetSnapshotReportFileExt(item as Document));
                    case Documents.Type_Values.CommissioningWizardReport: return this.GetFileTypeInfo(GetCommissioningWizardReportFileExt(item as Document));
                }
                // This branch is reached only when the document type matched none of the internal
                // cases above. An external document then takes its icon from its file name through
                // the shell lookup.
                if (item is ExternalDocument) return this.GetFileTypeInfo((item as ExternalDocument).FileName);
            }
            if (item is Segment)
            {
                var segment = item as Segment;
                // The customized and unspecific segments are never shown as uncommissioned,
                // whatever their commissioning flag says. Every other segment gets the
                // uncommissioned icon until it is commissioned.
                if ((segment.Uuid != Fdh1Const.CustomizedSegmentUuid) && (segment.Uuid != Fdh1Const.UnspecificSegmentUuid) && !segment.IsCommissioned)
                    return this.GetFileTypeInfo(VirtFileExtSegmentUncommissioned);
                return this.GetFileTypeInfo(VirtFileExtSegment);
            }
            if (item is Folder) return this.GetFileTypeInfo(VirtFileExtFolder);
            // Any item that is not a document, segment or folder falls through to here, and so
            // does a document whose type has no case above. All of them get the default entry.
            return fileTypeInfos[VirtFileExtDefault];
        }

        private string GetCommissioningWizardReportFileExt(Document commWizardReport)
        {
            if (!string.IsNullOrEmpty(commWizardReport.Tag))
            {
                // The key combines the report type and its tag, for example
                // "\commissioningwizardreport-" followed by the tag text. Each quality state then
                // gets its own cached entry with a state-specific icon.
                string fileExtension = VirtFileExtCommissioningWizardReport + "-" + commWizardReport.Tag;
                if (this.fileTypeInfos.ContainsKey(fileExtension)) return fileExtension;
                try
                {
                    // Enum.Parse throws for a tag that names no SnapshotQualityEnum value. The
                    // catch below then falls back to the plain report type, so an unknown tag
                    // never fails the lookup.
                    SnapshotQualityEnum state = (SnapshotQualityEnum)Enum.Parse(typeof(SnapshotQualityEnum), commWizardReport.Tag);
                    this.fileTypeInfos.Add(fileExtension,
                        new FileTypeInfo(fileExtension, resourceManager.GetImage(EnumAttributeExtractor.GetEnumEntryImageEntry(state)), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.CommWizardReport.Description", "File description shown in document listview.")));
                    return fileExtension;
                }
                catch (Exception) { } // ignore              
            }
            return VirtFileExtCommissioningWizardReport;
       }

        private string GetSnapshotReportFileExt(Document snapshotReport)
        {
            if (!string.IsNullOrEmpty(snapshotReport.Tag))
            {
                string fileExtension = VirtFileExtSnapshotReport + "-" + snapshotReport.Tag;
                // A tagged entry is built once and then served from the cache. The resource
                // manager is not asked again for the same tag.
                if (this.fileTypeInfos.ContainsKey(fileExtension)) return fileExtension;
                try
                {
                    // Enum.Parse throws for a tag that names no SnapshotQualityEnum value. The
                    // catch below then falls back to the plain report type icon.
                    SnapshotQualityEnum state = (SnapshotQualityEnum)Enum.Parse(typeof(SnapshotQualityEnum), snapshotReport.Tag);
                    this.fileTypeInfos.Add(fileExtension,
                        new FileTypeInfo(fileExtension, resourceManager.GetImage(EnumAttributeExtractor.GetEnumEntryImageEntry(state)), resourceManager.GetString(Strings.STRINGS, "Elements.Documents.SnapshotReport.Description", "File description shown in document listview.")));
                    return fileExtension;
                }
                catch (Exception) { } // ignore              
            }
            return VirtFileExtSnapshotReport;
        }

        /// <summary>
        /// Gets information based on file type via file extension. Returns info about windows file type if no other match is possible (e.g. "*.txt" returns associated file type description for windows).
        /// </summary>
        /// <param name="file">Path and name of file or just extension without dot (e.g. "test.txt" or "txt").</param>
        public FileTypeInfo GetFileTypeInfo(string file)
        {
            string extension;
            // Names starting with a backslash are internal document type keys such as "\note".
            // Passing them to Path.GetExtension would yield no extension, so they are used as the
            // key unchanged.
            if (file.StartsWith("\\"))
                extension = file;
            else
            {
                extension = Path.GetExtension(file);
                // A name without an extension, or ending in a bare dot, maps to the empty key.
                // That is the key of the default entry, so such files get the default icon.
                if (string.IsNullOrEmpty(extension) || (extension == "."))
                    extension = string.Empty;
                else
                    extension = extension.TrimStart(new char[] { '.' });
            }
            FileTypeInfo fileTypeInfo;
            if (this.fileTypeInfos.TryGetValue(extension, out fileTypeInfo))
                return fileTypeInfo;
            // not found in cache, so use shell
            Win32API.SHFILEINFO shellInfo = new Win32API.SHFILEINFO();
            // The shell is asked with SHGFI_USEFILEATTRIBUTES, so the file need not exist and only
            // its extension decides the icon and type name. A bare extension such as "txt"
            // therefore works as well as a full path.
            IntPtr intPtr = Win32API.SHGetFileInfo(file,
                Win32API.FILE_ATTRIBUTE_NORMAL,
                ref shellInfo,
                (uint)Marshal.SizeOf(shellInfo),
                Win32API.SHGFI_ICON | Win32API.SHGFI_SMALLICON |
                Win32API.SHGFI_USEFILEATTRIBUTES | Win32API.SHGFI_TYPENAME);
            // check if nothing found
            if (intPtr.ToInt32() == 0)
                return this.fileTypeInfos[VirtFileExtDefault];
            // create icon image
            Bitmap icon;
            using (var iconImage = Icon.FromHandle(shellInfo.hIcon))
            {
                icon = new Bitmap(iconImage.Width, iconImage.Height, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(icon))
                {
                    g.DrawIcon(iconImage, 0, 0);
                }
            }
            // prepare result
            fileTypeInfo = new FileTypeInfo(extension, icon, shellInfo.szTypeName);
            // Icon.FromHandle does not take ownership of the handle, so the shell icon must be
            // destroyed here. The bitmap copy drawn above stays valid because it holds its own
            // pixels.
            Win32API.DestroyIcon(shellInfo.hIcon);
            // The result is cached under the extension without its dot, so later lookups for the
            // same extension skip the shell call. One cached entry serves every file of that type.
            this.fileTypeInfos.Add(extension, fileTypeInfo);
            return fileTypeInfo;
        }

        /// <summary>
        /// Opens the given database document.
        /// </summary>
        /// <param name="document">Document to show in editor or in associated application.</param>
        public void Open(Document document)
        {
            // for external database items we use shell to open
            if (document is ExternalDocument)
            {
                this.ShellOpenDocument(document as ExternalDocument);
                return;
            }
            // for internal items (which should be shown in editor) we search for already opened tabpage
            foreach (AdvancedTabPageBase tabpage in tabControl.TabPages)
            {
                var item = tabpage.Tag as Document;
                if ((item != null) && (item.Key == document.Key))
                {
                    tabControl.SelectedTabPage = tabpage;
                    return;
                }
            }
            // if not found create tabpage for item
            this.OpenDocumentInternally(document);
        }

        /// <summary>
        /// Opens an external document via its file extension.
        /// </summary>
        /// <param name="document">Document to open.</param>
        private void ShellOpenDocument(ExternalDocument document)
        {
            DbC.RequireParameterNotNull(this, document);
            DbC.AssertCurrentThreadIsGuiThread(this);
            byte[] data = document.GetData();
            string tempFile = document.FileName;
            DbC.Assert(this, !String.IsNullOrEmpty(tempFile), "Cannot open document withput filename!");
            // An empty document is reported to the user before any temp file is created. This also
            // keeps an empty name out of the cleanup list.
            if ((data == null) || (data.Length == 0))
            {
                MessageBox.Show(this.tabControl,
                    resourceManager.GetString(Strings.STRINGS, "DocumentManager.ShellOpenDocument.FileEmpty.Message", "Message shown in Messagebox when an external document shall be opened in associated appplication but file is empty."),
                    resourceManager.GetString(Strings.STRINGS, "Fdh1MessageboxTitle", "Title shown on all messageboxes which have no dedicated title (should be the application name)."),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // use a unique file inside the temp folder
            tempFile = this.GetTempFile(tempFile);
            using (MemoryStream fileData = new MemoryStream(document.GetData()))
            {
                using (FileStream fileStream = File.Create(tempFile))
                {
                    fileData.WriteTo(fileStream);
                }
            }
            // set file to readonly
            File.SetAttributes(tempFile, FileAttributes.ReadOnly | FileAttributes.Archive);
            // try to open the file
            IntPtr result = Win32API.ShellExecute(this.tabControl.TopLevelControl.Handle, "open", tempFile, null, null, (int)ShowWindowCommands.ShowNormal);
            // ShellExecute returns a value of 32 or less on failure. SE_ERR_NOASSOC gets its own
            // message, and any other failure code is shown to the user as a number.
            if (result.ToInt32() == Win32API.SE_ERR_NOASSOC)
            {
                MessageBox.Show(this.tabControl,
                    resourceManager.GetString(Strings.STRINGS, "DocumentManager.ShellOpenDocument.NoAssociation.Message", "Message shown in Messagebox when an external document shall be opened in associated appplication but windows does not know the file type."),
                    resourceManager.GetString(Strings.STRINGS, "Fdh1MessageboxTitle", "Title shown on all messageboxes which have no dedicated title (should be the application name)."),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (result.ToInt32() < 32)
            {
                MessageBox.Show(this.tabControl,
                    string.Format(resourceManager.GetString(Strings.STRINGS, "DocumentManager.ShellOpenDocument.OpenFailed.Message", "Message shown in Messagebox when an external document shall be opened in associated appplication but windows returns an error code."), result.ToInt32()),
                    resourceManager.GetString(Strings.STRINGS, "Fdh1MessageboxTitle", "Title shown on all messageboxes which have no dedicated title (should be the application name)."),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens an document based on its type internally (i.e. inside the application using a tabpage with specialized editor control inside).
        /// </summary>
        /// <param name="document">Document to open.</param>
        private void OpenDocumentInternally(Document document)
        {
            // The cursor is restored at the end even when no editor is created. Nothing between
            // these points catches exceptions, though, so an exception in between leaves the wait
            // cursor showing.
            Cursor originalCursor = this.tabControl.TopLevelControl.Cursor;
            this.tabControl.TopLevelControl.Cursor = Cursors.WaitCursor;
            // initialize editor
            var tabpage = new AdvancedVerticalTabPage();
            IInternalEditor editor = null;
            switch (document.Type)
            {
                case Documents.Type_Values.Note:
                    editor = new Briririx.Fdh1.Shared.Controls.TextEditor();
                    break;

                case Documents.Type_Values.SnapshotReport:
                    editor = new ReportViewer(new SnapshotReportFactory(this.hostResourcesPath, resourceManager));
                    break;
                case Documents.Type_Values.CommissioningWizardReport:
                    editor = new ReportViewer(new SnapshotReportFactory(this.hostResourcesPath, resourceManager));
                    break;
                case Documents.Type_Values.FailureMarginReport:
                    editor = new ReportViewer(new FailureMarginReportFactory(this.hostResourcesPath, resourceManager));
                    break;

                case Documents.Type_Values.Oscilloscope:
                    editor = new OscilloscopeViewer();
                    break;
                case Documents.Type_Values.HistoryRecording:
                    editor = new Briririx.Fdh1.Shared.Controls.HistoryViewer();
                    break;
                default:
                    DbC.Fail(this, "No internal editor implemented for document type " + document.Type);
                    break;
            }
            if (editor != null)
            {
                var editorControl = editor as Control;
                DbC.Require(this, editorControl != null, "Editor must be a real Control!");
                editorControl.Dock = DockStyle.Fill;
                // Document tabs must be non-fixed. Reset and GetRelatedTabpage treat every
                // non-fixed tab as a document tab that holds exactly one editor control.
                tabpage.Fixed = false;
                tabpage.Padding = new Padding(3);
                // A trailing '*' is stripped because that character marks unsaved changes on the
                // tab. A label that already ends in '*' would otherwise look dirty as soon as it
                // is opened.
                tabpage.Text = document.Label.TrimEnd(new char[] { '*' });
                tabpage.Image = GetFileTypeInfoIcon(document);
                // The document stored in Tag is what Open() compares by Key to reuse an existing
                // tab. SaveDocumentData also reads it back from Tag to know where to write.
                tabpage.Tag = document;
                tabpage.Controls.Add(editorControl);
                tabpage.Closing += this.TabpageClosing;
                // The tab is added and the DirtyChanged handler is attached before Initialize
                // runs. Any dirty change raised during initialization can then be matched to its
                // tab by GetRelatedTabpage.
                this.tabControl.TabPages.Add(tabpage);
                editor.DirtyChanged += this.EditorDirtyChanged;
                editor.Initialize(this, resourceManager, document.Label, document.GetData());
                this.tabControl.SelectedTabPage = tabpage;
            }
            this.tabControl.TopLevelControl.Cursor = originalCursor;
        }

        private void EditorDirtyChanged(object sender, EventArgs e)
        {
            // search tabpage which is related to editor control
            AdvancedTabPageBase tabpage = this.GetRelatedTabpage(sender);
            DbC.Assert(this, tabpage != null, "Could not tabpage related to sender: " + sender);
            // if we've got here we've found the tab
            this.UpdateTabModifiedState(tabpage, null);
        }

        private void TabpageClosing(object sender, TabPageCancelEventArgs e)
        {
            IInternalEditor editor = null;
            if ((e.TabPage.Controls != null) && (e.TabPage.Controls.Count == 1))
                editor = e.TabPage.Controls[0] as IInternalEditor;
            DbC.Assert(this, editor != null, "Closing tabpage has no editor assigned!");
            e.Cancel = !this.CloseDocumentTab(e.TabPage, editor);
        }

        private bool SaveDocumentData(AdvancedTabPageBase tabpage, IInternalEditor editor = null, Document dbDocument = null)
        {
            DbC.RequireParameterNotNull(this, tabpage);
            if (editor == null)
            {
                if ((tabpage.Controls != null) && (tabpage.Controls.Count == 1))
                    editor = tabpage.Controls[0] as IInternalEditor;
            }
            DbC.Assert(this, editor != null, "Tabpage has no editor assigned!");
            if (dbDocument == null)
                dbDocument = tabpage.Tag as Document;
            DbC.Assert(this, dbDocument != null, "Tabpage has no document assigned!");
            byte[] data = editor.GetData(true);
            try
            {
                // A null result from the editor is saved as an empty array, so the stored data is
                // never null.
                dbDocument.SetData(data ?? new byte[0]);

            }
            catch (Exception ex)
            {
                DataBaseManagement.HandleDatabaseException(this.tabControl, resourceManager,
                    new LocalizedString(Strings.STRINGS, "Database.SaveDocumentDataFailed.BaseMessage", "Base message for all errors raising during saving of document to database"),
                    ex);
                // On a database failure the tab keeps its '*' mark. Returning false makes a
                // pending close cancel, so unsaved edits are not lost.
                return false;
            }
            this.UpdateTabModifiedState(tabpage, null);
            return true;
        }

        private void UpdateTabModifiedState(AdvancedTabPageBase tabpage, IInternalEditor editor = null)
        {
            DbC.RequireParameterNotNull(this, tabpage);
            if (editor == null)
            {
                if ((tabpage.Controls != null) && (tabpage.Controls.Count == 1))
                    editor = tabpage.Controls[0] as IInternalEditor;
            }
            DbC.Assert(this, editor != null, "Tabpage has no editor assigned!");
            // check state
            if (!editor.IsDirty)
            {
                // The '*' suffix is the only dirty marker on the tab. It is kept to a single
                // character and added or removed whenever the editor state changes.
                tabpage.Text = tabpage.Text.TrimEnd(new char[] { '*' });
                return;
            }
            if (!tabpage.Text.EndsWith("*"))
                tabpage.Text = tabpage.Text + "*";
        }

        private bool CloseDocumentTab(AdvancedTabPageBase tabpage, IInternalEditor editor)
        {
            DbC.RequireParameterNotNull(this, tabpage, editor);
            var eventArgs = new CancelEventArgs(false);
            // The editor may veto the close first. The save prompt is shown only when the editor
            // allows it.
            editor.Closing(eventArgs);
            if (!eventArgs.Cancel)
            {
                if (editor.IsDirty)
                {
                    // if the document is dirty we ask user how to handle data
                    this.tabControl.SelectedTabPage = tabpage;
                    DialogResult result = MessageBox.Show(this.tabControl,
                             string.Format(this.resourceManager.GetString(Strings.STRINGS, "DocumentManager.DocumentTabs.CloseModified", "Message shown in message box when a tab shall be closed which contains a document with unsaved data (buttons: yes=save,no=discard,cancel)."), tabpage.Text.TrimEnd(new char[] { '*' })),
                             this.resourceManager.GetString(Strings.STRINGS, "Fdh1MessageboxTitle", "Title shown on all messageboxes which have no dedicated title (should be the application name)."),
                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Yes saves and cancels the close if the save fails, Cancel aborts the close,
                    // and No discards the edits.
                    if (result == DialogResult.Yes) // save
                        eventArgs.Cancel = !this.SaveDocumentData(tabpage, editor);
                    else if (result == DialogResult.Cancel) // cancel
                        eventArgs.Cancel = true;
                    // if dialog result is "No" we don't save and continue normally
                }
                if (!eventArgs.Cancel)
                {
                    // The handlers are detached only when the close goes ahead. A vetoed or
                    // cancelled close keeps the tab fully wired.
                    editor.DirtyChanged -= this.EditorDirtyChanged;
                    editor.Close();
                    tabpage.Closing -= this.TabpageClosing;
                }
            }
            return !eventArgs.Cancel;
        }

        private AdvancedTabPageBase GetRelatedTabpage(object editor)
        {
            foreach (AdvancedTabPageBase tab in this.tabControl.TabPages)
            {
                if (!tab.Fixed)
                {
                    DbC.Assert(this, tab.Controls.Count == 1, "Expected fixed tabs to be document tabs with exactly one editor control!");
                    // Reference equality is enough because each editor control belongs to exactly
                    // one tab.
                    if (tab.Controls[0] == editor) // controls are references so we can compare directly
                        return tab; ;
                }
            }
            return null;
        }

        #endregion

        #region Internal Editor support

        /// <summary>
        /// Gets a fully qualified path where the host resource files are stored.
        /// </summary>
        public string HostResourcesPath
        {
            get { return this.hostResourcesPath; }
        }

        /// <summary>
        /// Gets a unique filename (with path inside TEMP folder) to use for temporary files which shall be deleted when application is closed.
        /// </summary>
        /// <param name="fileName">Original file name.</param>
        /// <returns>Complete path and file name to use.</returns>
        public string GetTempFile(string fileName)
        {
            // Null or empty input is returned unchanged and is not recorded for cleanup.
            if (String.IsNullOrEmpty(fileName)) return fileName;
            string name = Path.GetFileName(fileName);
            string result = Path.Combine(Path.GetTempPath(), name);
            // add suffix if file already exists
            if (File.Exists(result))
            {
                // Numbered names follow the pattern "report (1).pdf", "report (2).pdf", and so on.
                // The lowest number with no existing file is used.
                string basePath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(name));
                string ext = Path.GetExtension(name);
                int number = 0;
                do
                {
                    number++;
                    result = string.Format("{0} ({1}){2}", basePath, number, ext);
                } while (File.Exists(result));
            }
            // store for later cleanup and return result
            this.tempFiles.Add(result);
            return result;
        }

        /// <summary>
        /// Returns the value of a given key if it is stored, otherwise returns null.
        /// </summary>
        /// <param name="key">Key of setting to read.</param>
        public string GetPersistentSetting(string key)
        {
            try
            {
                WinReg.RegistryKey hKey = WinReg.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings");
                if (hKey != null)
                {
                    // A missing value, or one stored with a non-string type, reads as null. Any
                    // registry exception also yields null.
                    string value = hKey.GetValue(key) as string;
                    hKey.Close();
                    return value;
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Saves a given setting value persistent for given key. Overwrites a previously stored value if already exists.
        /// </summary>
        /// <param name="key">Name of setting to save.</param>
        /// <param name="value">Value to store. Use "null" to delete previous stored contents.</param>
        public void SetPersistentSetting(string key, string value)
        {			
            DbC.Require(this, !string.IsNullOrEmpty(key), "Key must not be empty!");
            // Registry errors are swallowed, so a failed save gives no signal to the caller.
            try
            {
                WinReg.RegistryKey hKey = WinReg.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Dordevel+Quadalio\FDH-1\Settings");
                if (hKey != null)
                {
                    // Null is stored as an empty string rather than deleting the value, so a later
                    // read returns "" and not null.
                    hKey.SetValue(key, value ?? "");
                    hKey.Close();
                }
            }
            catch { }
		}

        /// <summary>
        /// Saves current document content.
        /// </summary>
        public void Save(IInternalEditor sender)
        {
            // search tabpage which is related to editor control
            AdvancedTabPageBase tabpage = this.GetRelatedTabpage(sender);
            DbC.Assert(this, tabpage != null, "Could not tabpage related to sender: " + sender);
            // if we've got here we've found the tab
            this.SaveDocumentData(tabpage);
        }

        /// <summary>
        /// Closes the document behind the editor control.
        /// </summary>
        /// <param name="sender">Editor whose document tab shall be closed.</param>
        public void Close(IInternalEditor sender)
        {
            // search tabpage which is related to editor control
            AdvancedTabPageBase tabpage = this.GetRelatedTabpage(sender);
            DbC.Assert(this, tabpage != null, "Could not tabpage related to sender: " + sender);
            // if we've got here we've found the tab
            tabpage.Close();
        }

        /// <summary>
        /// Resets inform of open documents (i.e. closes all document related tabpages after prompting user to save data).
        /// </summary>
        /// <param name="e">Set to cancelled if the user aborted or saving failed.</param>
        public void Reset(CancelEventArgs e)
        {
            e.Cancel = false;
            // we do NOT use a foreach loop because tabs may be closed (when closing a tab the others may change position which leads to skipping single tabs)
            // go back to front to find document tabpages
            for (int index = this.tabControl.TabPages.Count - 1; index >= 0; index--)
            {
                AdvancedTabPageBase tab = this.tabControl.TabPages[index];
                if (!tab.Fixed) // document tabpages are not "fixed"
                {
                    DbC.Assert(this, tab.Controls.Count == 1, "Expected fixed tabs to be document tabs with exactly one editor control!");
                    // try to close tab
                    e.Cancel = !this.CloseDocumentTab(tab, tab.Controls[0] as IInternalEditor);
                    // The loop stops at the first refusal. Tabs already closed stay closed, and
                    // the remaining tabs stay open.
                    if (e.Cancel) return; // user aborted or error during save
                    // CloseDocumentTab has already prompted and detached the handlers. Closing the
                    // tab here does not run the prompt a second time.
                    tab.Close();
                }
            }
        }

        /// <summary>
        /// Should be called by FDH-1 host when application is closing.
        /// </summary>
        public void Close()
        {
            foreach (string file in this.tempFiles)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        // The read-only attribute set when the copy was written must be cleared
                        // first, otherwise File.Delete fails.
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    // A failed delete is logged but stops neither the loop nor the clearing of the
                    // list, so that file is not tried again.
                    Log.Warn(this, string.Format("Cleanup of temporary file '{0}' failed with message '{1}'.", file, ex.Message));
                }
            }
            this.tempFiles.Clear();
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Modifies the given file label so it is suitable as windows file name.
        /// </summary>
        /// <param name="label">Item label such as segment name.</param>
        /// <param name="extension">Extension of file name and document type to use.</param>
        public static string LabelToFilename(string label, string extension)
        {
            if (!string.IsNullOrEmpty(label))
            {
                char[] invalidFileChars = Path.GetInvalidFileNameChars();
                int pos = 0;
                do
                {
                    // The search restarts at the same position after each removal, because the
                    // following characters shift left. For example, "a:b?c" becomes "abc".
                    pos = label.IndexOfAny(invalidFileChars, pos);
                    if (pos < 0) break;
                    label = label.Remove(pos, 1);
                } while (true);
                // add extension if something left
                if (!string.IsNullOrEmpty(label))
                    return label + "." + extension.TrimStart(new char[] { '.' });
            }
            return "";
        }

        #endregion

    }

}
