/*
 * Modal dialog that offers two import sources as a pair of radio buttons, with the
 * maintenance-file option checked by default. The radio buttons are exposed through read-only
 * properties so the choice can be read after the dialog returns. The Import and Cancel buttons
 * only set DialogResult to OK or Cancel. They are also registered as the accept and cancel
 * buttons, so Enter and Escape give the same results.
 */
namespace Briririx.AlvatecForPrm.OfflineGui.Controls
{
	/// <summary>
	/// Dialog to display the device tag input method selection dialog.
	/// </summary>
    public class ImportTagDialog : PrireLin.Components.GUI.ShellControls.ModalDialogFramework.CustomDialogTemplate
    {
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel advancedLabel1;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonImport;
        private System.Windows.Forms.RadioButton radioFolder;
        private System.Windows.Forms.RadioButton radioMaintenanceFile;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonCancel;
        private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
        private System.ComponentModel.Container components;

        public ImportTagDialog()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Both radio buttons sit directly in the dialog's own control collection, so WinForms lets
        /// only one of them be checked at a time; the caller reads Checked here.
        /// </summary>
        public System.Windows.Forms.RadioButton RadioButtonFolder
        {
            get { return this.radioFolder; }
        }

        public System.Windows.Forms.RadioButton RadioButtonMaintenanceFile
        {
            get { return this.radioMaintenanceFile; }
        }

        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.advancedLabel1 = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.buttonImport = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.radioFolder = new System.Windows.Forms.RadioButton();
            this.radioMaintenanceFile = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.seperator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedLabel1
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.advancedLabel1, true);
            this.advancedLabel1.AutoSize = true;
            this.advancedLabel1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.advancedLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedLabel1.Location = new System.Drawing.Point(8, 8);
            this.advancedLabel1.Margin = new System.Windows.Forms.Padding(8);
            this.advancedLabel1.Name = "advancedLabel1";
            this.advancedLabel1.Size = new System.Drawing.Size(376, 29);
            this.advancedLabel1.TabIndex = 0;
            this.advancedLabel1.Text = "The device tag import can be either performed with a Maintenance export file from" +
    " PRM or with a set of HFS file generated from the Centum system.";
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonImport.AutoSize = true;
            this.buttonImport.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonImport.Location = new System.Drawing.Point(226, 8);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.TabIndex = 4;
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // radioFolder
            // 
            this.radioFolder.AutoSize = true;
            this.radioFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioFolder.Location = new System.Drawing.Point(16, 62);
            this.radioFolder.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this.radioFolder.Name = "radioFolder";
            this.radioFolder.Size = new System.Drawing.Size(368, 17);
            this.radioFolder.TabIndex = 6;
            this.radioFolder.Text = "Folder with Host files (*.hfs)";
            // 
            // radioMaintenanceFile
            // 
            this.radioMaintenanceFile.AutoSize = true;
            this.radioMaintenanceFile.Checked = true;
            this.radioMaintenanceFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioMaintenanceFile.Location = new System.Drawing.Point(16, 45);
            this.radioMaintenanceFile.Margin = new System.Windows.Forms.Padding(16, 0, 8, 0);
            this.radioMaintenanceFile.Name = "radioMaintenanceFile";
            this.radioMaintenanceFile.Size = new System.Drawing.Size(368, 17);
            this.radioMaintenanceFile.TabIndex = 7;
            this.radioMaintenanceFile.TabStop = true;
            this.radioMaintenanceFile.Text = "Maintenance export file (*.xml)";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonCancel.Location = new System.Drawing.Point(309, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // seperator1
            // 
            this.seperator1.AutoSize = true;
            this.seperator1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.seperator1.Controls.Add(this.buttonCancel);
            this.seperator1.Controls.Add(this.buttonImport);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 119);
            this.seperator1.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.seperator1.Name = "seperator1";
            this.seperator1.Padding = new System.Windows.Forms.Padding(8);
            this.seperator1.Size = new System.Drawing.Size(392, 39);
            this.seperator1.TabIndex = 9;
            this.seperator1.Text = "seperator1";
            // 
            // ImportTagDialog
            // 
            this.AcceptButton = this.buttonImport;
            this.AutoSize = true;
            this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.radioFolder);
            this.Controls.Add(this.seperator1);
            this.Controls.Add(this.radioMaintenanceFile);
            this.Controls.Add(this.advancedLabel1);
            this.Name = "ImportTagDialog";
            this.Size = new System.Drawing.Size(392, 158);
            this.Title = "Import Device Tags";
            this.seperator1.ResumeLayout(false);
            this.seperator1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Event handler

        private void buttonImport_Click(object sender, System.EventArgs e)
        {
            // OK is returned whichever radio button is checked; the radio buttons, not the result,
            // carry the choice.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion
    }
}
