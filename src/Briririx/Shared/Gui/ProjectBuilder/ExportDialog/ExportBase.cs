/*
 * Base dialog for exporting files. The user picks an output folder, which is kept in the registry
 * under Export\ExportFolder, and a BuilderCollection that a derived class supplies then writes
 * into it. Clicking Export starts a chain of steps: save settings, confirm or create the folder,
 * confirm overwrite, then run the build on a thread-pool thread. When the build ends, CloseDialog
 * moves back to the UI thread and sets DialogResult. A volatile flag, closeDialogAllowed, blocks
 * closing the dialog while the build thread runs. Derived classes can add pages through the
 * protected tabControl1.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.IO;
using BrinoLin.Infrastructure.DesignByContract;

using Microsoft.Win32;
using Briririx.Shared.Gui.ProjectBuilder.Builder;
using BrinoLin.Infrastructure.Localization;
using Briririx.Shared.Gui.ProjectBuilder.Settings;
using System.Threading;

namespace Briririx.Shared.Gui.ProjectBuilder.ExportDialog
{
    public class ExportBase : PrireLin.Frameworks.GUIBase.BaseControls.CustomManagedDialogTemplate
    {
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnOK;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnCancel;
        private FolderBrowserDialog folderBrowserDialogOutput;
        protected TabControl tabControl1;
        private TabPage tpGeneral;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel label1;
        private PrireLin.Components.GUI.NativeControls.FileTextbox txtBoxFolder;
        private Button btnSelectFolder;
        protected PrireLin.Components.GUI.NativeControls.AdvancedProgressBar progressBar1;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelActionArea;
        /// <summary>
        /// Must be set by the derived class before Load, which checks it is not null. It provides
        /// LoadProperties, SaveProperties, CheckFileExists and Execute.
        /// </summary>
        protected BuilderCollection builder;  


        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. Setting both btnCancel.DialogResult and CancelButton lets Escape cancel
        /// the dialog. The marquee progress bar stays hidden until StartBuild shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.btnCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.folderBrowserDialogOutput = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.label1 = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.txtBoxFolder = new PrireLin.Components.GUI.NativeControls.FileTextbox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.progressBar1 = new PrireLin.Components.GUI.NativeControls.AdvancedProgressBar();
            this.panelActionArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            this.tabControl1.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.panelActionArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.AutoSize = true;
            this.btnOK.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.btnOK.Location = new System.Drawing.Point(258, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Export";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(341, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(416, 304);
            this.tabControl1.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.txtBoxFolder);
            this.tpGeneral.Controls.Add(this.btnSelectFolder);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(408, 278);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General Settings";
            // 
            // label1
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected((System.ComponentModel.Component)(this.label1), true);
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(384, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Output folder:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtBoxFolder
            // 
            this.txtBoxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxFolder.Location = new System.Drawing.Point(8, 32);
            this.txtBoxFolder.Name = "txtBoxFolder";
            this.txtBoxFolder.ShowFilenames = false;
            this.txtBoxFolder.Size = new System.Drawing.Size(349, 20);
            this.txtBoxFolder.TabIndex = 1;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFolder.CausesValidation = false;
            this.btnSelectFolder.Location = new System.Drawing.Point(360, 32);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(32, 20);
            this.btnSelectFolder.TabIndex = 2;
            this.btnSelectFolder.Text = "..";
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(8, 10);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0, 2, 168, 2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.ProgressBarType = PrireLin.Components.GUI.NativeControls.ProgressBarType.Marquee;
            this.progressBar1.Size = new System.Drawing.Size(240, 19);
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Visible = false;
            // 
            // panelActionArea
            // 
            this.panelActionArea.AutoSize = true;
            this.panelActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.panelActionArea.Controls.Add(this.progressBar1);
            this.panelActionArea.Controls.Add(this.btnOK);
            this.panelActionArea.Controls.Add(this.btnCancel);
            this.panelActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelActionArea.Location = new System.Drawing.Point(0, 308);
            this.panelActionArea.Name = "panelActionArea";
            this.panelActionArea.Padding = new System.Windows.Forms.Padding(8);
            this.panelActionArea.Size = new System.Drawing.Size(424, 39);
            this.panelActionArea.TabIndex = 1;
            // 
            // ExportBase
            // 
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelActionArea);
            this.Name = "ExportBase";
            this.Size = new System.Drawing.Size(424, 347);
            this.Load += new System.EventHandler(this.ExportBase_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.panelActionArea.ResumeLayout(false);
            this.panelActionArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Events

        /// <summary>
        /// Volatile because the build thread writes it and the Closing handler reads it on the UI
        /// thread.
        /// </summary>
        volatile bool closeDialogAllowed = true;
        public ExportBase() : base()
        {
            InitializeComponent();

            Closing += new System.ComponentModel.CancelEventHandler(ExportBase_Closing);
        }

        void ExportBase_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where no builder is set.
            if (!DesignMode)
            {
                DbC.RequireMemberNotNull(this, builder);
                
                // When modal dialogs are not allowed, the browse button is hidden but the folder
                // can still be typed.
                btnSelectFolder.Visible = InteractionManager.ModalDialogsAllowed;
                closeDialogAllowed = true;

                string folderName = string.Empty;
                // Loaded before the folder is filled in; SaveAndCheckFolder saves them back before any
                // export starts.
                builder.LoadProperties();

                RegistryKey regKey = Settings.Settings.RegistryPath;
                // OpenSubKey opens the key read-only and returns null if it does not exist; the
                // cast below throws if the stored value is not a string.
                regKey = regKey.OpenSubKey("Export");
                if (regKey != null)
                {
                    object valueObj = regKey.GetValue("ExportFolder");
                    if (valueObj != null)
                    {
                        folderName = (string)valueObj;
                    }
                }

                // An empty or missing saved folder falls back to the user's Personal (Documents)
                // folder.
                if (folderName.Length == 0)
                {
                    folderName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                txtBoxFolder.Text = folderName;
            }
        }

        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            // The browser opens at the folder currently typed, and FolderBrowser_Closed receives
            // the result.
            folderBrowserDialogOutput.SelectedPath = txtBoxFolder.Text;
            InteractionManager.ShowCommonDialog(folderBrowserDialogOutput,
                new PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CommonDialogClosedEventHandler(FolderBrowser_Closed));
        }

        private void FolderBrowser_Closed(object sender, PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CommonDialogClosedEventArgs e)
        {
            // Cancelling the browser leaves the typed folder unchanged.
            if (e.DialogResult == DialogResult.OK)
            {
                txtBoxFolder.Text = folderBrowserDialogOutput.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OnExecuteExport();
        }

        /// <summary>
        /// Export runs as a chain of message box callbacks: SaveAndCheckFolder checks the folder,
        /// CheckExistingFiles checks existing files, StartBuild starts the worker. Only the synchronous
        /// part up to the first prompt or the worker start is covered by this catch.
        /// </summary>
        private void OnExecuteExport()
        {
            try
            {
                SaveAndCheckFolder();
            }
            catch (Exception ex)
            {
                InteractionManager.ShowFdtMessageBox( new LocalizedString( "ProjectBuilder.Strings"
                                                                         , "MessageBox.ExportErrorTitle"
                                                                         , "cb67b5c8-ac3d-4f5c-b7fc-2d1720049c35"
                                                                         , "Error"
                                                                         , "Dialog title Export failed"
                                                                         )
                                                    , new LocalizedString( "ProjectBuilder.Strings"
                                                                         , "MessageBox.ExportErrorText"
                                                                         , "6b93dedc-6cfd-4784-b20c-c16dc847332e"
                                                                         , "Error exporting files!\r\n{0}"
                                                                         , "Dialog text Export failed"
                                                                         , ex.Message
                                                                         )
                                                    , MessageBoxIcon.Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);

            }
        }


        private void SaveAndCheckFolder()
        {
            // Settings and the folder are saved before the folder is checked, so a path the user
            // then declines to create is still remembered.
            builder.SaveProperties();
            // Store last output folder.
            RegistryKey regKey = Settings.Settings.RegistryPath;
            // CreateSubKey opens the key for writing and creates it if it does not exist.
            regKey = regKey.CreateSubKey("Export");
            regKey.SetValue("ExportFolder", txtBoxFolder.Text);

            DirectoryInfo destFolder = new DirectoryInfo(txtBoxFolder.Text);
            
            // Only Yes continues, through CreateFolderDialog_Closed; No and Cancel end the export
            // and leave the dialog open.
            if (!destFolder.Exists)
            {
                // Create the export folder
                InteractionManager.ShowFdtMessageBox( new LocalizedString( "ProjectBuilder.Strings"
                                                                         , "MessageBox.ExportFolderMissingTitle"
                                                                         , "3b20c73a-4888-4563-9f07-72fb2d4d108c"
                                                                         , "Folder missing"
                                                                         , "Messagebox title export folder missing"
                                                                         )
                                                    , new LocalizedString( "ProjectBuilder.Strings"
                                                                         , "MessageBox.ExportFolderMissingText"
                                                                         , "f1d0ef45-046e-4efe-b9d2-d743d89551e6"
                                                                         , "Folder {0} does not exist.\r\nDo you want to create folder?"
                                                                         , "Messagebox text export folder missing"
                                                                         , destFolder.FullName
                                                                         )
                                                    , MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1,
                    new PrireLin.Components.GUI.NativeControls.DialogClosedEventHandler(this.CreateFolderDialog_Closed));
            }
            else
            {
                CheckExistingFiles(destFolder);
            }
        }

        private void CheckExistingFiles(DirectoryInfo destFolder)
        {
            // The default button is Button2, the No button. Yes exports with overwrite, No exports
            // without overwrite, and Cancel stops.
            if (builder.CheckFileExists(destFolder.FullName))
            {
                InteractionManager.ShowFdtMessageBox(
                              new LocalizedString("ProjectBuilder.Strings"
                                                  , "MessageBox.ExportFileExistsTitle"
                                                  , "9097b311-3e30-465e-97b9-72b7ccd9ea99"
                                                  , "Export"
                                                  , "Messagebox title export file exisits"
                                                  )
                                                , new LocalizedString("ProjectBuilder.Strings"
                                                  , "MessageBox.ExportFileExistsText"
                                                  , "b36de752-45cb-4bb2-8cdf-11086afa1ce0"
                                                  , "At least one export file already exists.\r\nDo you want to overwrite existing file?"
                                                  , "Messagebox text export file exists"
                                                  )
                                                  , MessageBoxIcon.Exclamation
                                                  , MessageBoxButtons.YesNoCancel
                                                  , MessageBoxDefaultButton.Button2,
                    new PrireLin.Components.GUI.NativeControls.DialogClosedEventHandler(this.OverrideFilesDialog_Closed));
            }
            else
            {
                // Nothing exists yet to overwrite, so passing true has no effect on existing
                // files.
                StartBuild(true);
            }
        }

        private void StartBuild(bool overwrite)
        {
            // Disabling the control blocks a second Export click while the worker runs.
            Enabled = false;
            progressBar1.Visible = true;
            progressBar1.Start();

            WaitCallback runBuild = new WaitCallback( BuildThread);
            // The overwrite flag is boxed as the work item state, and BuildThread unboxes it.
            ThreadPool.QueueUserWorkItem(runBuild, overwrite);
        }
        #endregion

        /// <summary>
        /// The path is read from the text box again, not taken from SaveAndCheckFolder; creation errors
        /// here are not caught by OnExecuteExport because this runs in the message box callback.
        /// </summary>
        private void CreateFolderDialog_Closed(object sender, PrireLin.Components.GUI.NativeControls.DialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.Yes)
            {
                DirectoryInfo destFolder = new DirectoryInfo(txtBoxFolder.Text);
                destFolder.Create();
                CheckExistingFiles(destFolder);
            }
        }
        
        private void OverrideFilesDialog_Closed(object sender, PrireLin.Components.GUI.NativeControls.DialogClosedEventArgs e)
        {
            if (e.DialogResult == DialogResult.Yes)
            {
                StartBuild(true);
            }
            else if (e.DialogResult == DialogResult.No)
            {
                StartBuild(false);
            }
        }

        private void BuildThread(Object o)
        {
            try
            {
                DirectoryInfo destFolder = new DirectoryInfo(txtBoxFolder.Text);

                // Set inside the try, so the finally block always resets it, even if reading the
                // path throws.
                closeDialogAllowed = false;
                bool overwrite = (bool)o;
                builder.Execute(destFolder.FullName, overwrite);
            }
            catch (Exception ex)
            {
                // Execute errors are reported from the worker thread, and no exception leaves this
                // method.
                InteractionManager.ShowFdtMessageBox( new LocalizedString("ProjectBuilder.Strings"
                                                           , "MessageBox.ExportErrorTitle"
                                                           , "430b9abb-c2e2-4a2f-8180-175d0e14227a"
                                                           , "Error"
                                                           , "Messagebox title export failed"
                                                           )
                                                    , new LocalizedString("ProjectBuilder.Strings"
                                                           , "MessageBox.ExportErrorText"
                                                           , "30f26b94-4170-42ba-baff-eaebcd582050"
                                                           , "Error exporting files!\r\n{0}"
                                                           , "Messagebox text export failed"
                                                           , ex.Message 
                                                           )                                                    
                                                    , MessageBoxIcon.Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
            }
            finally
            {
                closeDialogAllowed = true;
                // Runs on success and on failure, so the dialog closes with DialogResult.OK in
                // both cases.
                CloseDialog();
            }
        }

        delegate void CloseDelegate();
        private void CloseDialog()
        {
            // Calls from the build thread are re-posted to the UI thread and return immediately;
            // the re-posted call then takes the UI path below.
            if (InvokeRequired)
            {
                BeginInvoke(new CloseDelegate(CloseDialog));
                return;
            }

            progressBar1.Stop();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Protected so a derived class can attach it to the builder's error event. Title and
        /// message are shown as they are, without localization.
        /// </summary>
        protected void builder_Error(object sender, BuilderCollection.ErrorEventArgs args)
        {
            InteractionManager.ShowFdtMessageBox( new UnlocalizedString(args.Title),
                                                  new UnlocalizedString(args.Message),
                                                  MessageBoxIcon.Error, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
        }

        private void ExportBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Vetoes closing while a build runs. Once closing is allowed, the handler unsubscribes
            // itself, so later close attempts are no longer checked.
            if (!closeDialogAllowed)
            {
                e.Cancel = true;
            }
            else
            {
                this.Closing -= new System.ComponentModel.CancelEventHandler(ExportBase_Closing);
            }
        }
    }
}
