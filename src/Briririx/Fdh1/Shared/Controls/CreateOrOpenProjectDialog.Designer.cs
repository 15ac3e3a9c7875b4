using System;

namespace Briririx.Fdh1.Shared.Controls
{
    partial class CreateOrOpenProjectDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radiobuttonNew = new PrireLin.Components.GUI.NativeControls.AdvancedRadioButton();
            this.radiobuttonOpen = new PrireLin.Components.GUI.NativeControls.AdvancedRadioButton();
            this.listboxRecent = new PrireLin.Components.GUI.NativeControls.AdvancedListBox();
            this.radiobuttonRecent = new PrireLin.Components.GUI.NativeControls.AdvancedRadioButton();
            this.seperatorActionArea = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.buttonCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.buttonOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.seperatorActionArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // radiobuttonNew
            // 
            this.radiobuttonNew.AutoSize = true;
            this.radiobuttonNew.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.radiobuttonNew.Checked = true;
            this.radiobuttonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiobuttonNew.Location = new System.Drawing.Point(8, 8);
            this.radiobuttonNew.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.radiobuttonNew.Name = "radiobuttonNew";
            this.radiobuttonNew.Size = new System.Drawing.Size(356, 13);
            this.radiobuttonNew.TabIndex = 0;
            this.radiobuttonNew.TabStop = true;
            this.radiobuttonNew.UseVisualStyleBackColor = true;
            this.radiobuttonNew.CheckedChanged += new System.EventHandler(this.selection_Changed);
            // 
            // radiobuttonOpen
            // 
            this.radiobuttonOpen.AutoSize = true;
            this.radiobuttonOpen.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.radiobuttonOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiobuttonOpen.Location = new System.Drawing.Point(8, 29);
            this.radiobuttonOpen.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.radiobuttonOpen.Name = "radiobuttonOpen";
            this.radiobuttonOpen.Size = new System.Drawing.Size(356, 13);
            this.radiobuttonOpen.TabIndex = 1;
            this.radiobuttonOpen.UseVisualStyleBackColor = true;
            this.radiobuttonOpen.CheckedChanged += new System.EventHandler(this.selection_Changed);
            // 
            // listboxRecent
            // 
            this.listboxRecent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listboxRecent.Enabled = false;
            this.listboxRecent.FormattingEnabled = true;
            this.listboxRecent.IntegralHeight = false;
            this.listboxRecent.Location = new System.Drawing.Point(32, 71);
            this.listboxRecent.Margin = new System.Windows.Forms.Padding(32, 8, 8, 8);
            this.listboxRecent.Name = "listboxRecent";
            this.listboxRecent.PerformDefaultActionOnDoubleClick = true;
            this.listboxRecent.Size = new System.Drawing.Size(332, 179);
            this.listboxRecent.TabIndex = 3;
            this.listboxRecent.SelectedIndexChanged += new System.EventHandler(this.selection_Changed);
            this.listboxRecent.Enter += new System.EventHandler(this.listRecent_Enter);
            // 
            // radiobuttonRecent
            // 
            this.radiobuttonRecent.AutoSize = true;
            this.radiobuttonRecent.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.radiobuttonRecent.Dock = System.Windows.Forms.DockStyle.Top;
            this.radiobuttonRecent.Enabled = false;
            this.radiobuttonRecent.Location = new System.Drawing.Point(8, 50);
            this.radiobuttonRecent.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.radiobuttonRecent.Name = "radiobuttonRecent";
            this.radiobuttonRecent.Size = new System.Drawing.Size(356, 13);
            this.radiobuttonRecent.TabIndex = 2;
            this.radiobuttonRecent.UseVisualStyleBackColor = true;
            this.radiobuttonRecent.CheckedChanged += new System.EventHandler(this.selection_Changed);
            // 
            // seperatorActionArea
            // 
            this.seperatorActionArea.AutoSize = true;
            this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.seperatorActionArea.Controls.Add(this.buttonCancel);
            this.seperatorActionArea.Controls.Add(this.buttonOk);
            this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorActionArea.Location = new System.Drawing.Point(0, 258);
            this.seperatorActionArea.Name = "seperatorActionArea";
            this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8);
            this.seperatorActionArea.Size = new System.Drawing.Size(372, 22);
            this.seperatorActionArea.TabIndex = 4;
            this.seperatorActionArea.Text = "seperator1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonCancel.Location = new System.Drawing.Point(263, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 6);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonOk.Location = new System.Drawing.Point(154, 8);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 6);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // CreateOrOpenProjectDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.listboxRecent);
            this.Controls.Add(this.seperatorActionArea);
            this.Controls.Add(this.radiobuttonRecent);
            this.Controls.Add(this.radiobuttonOpen);
            this.Controls.Add(this.radiobuttonNew);
            this.Name = "CreateOrOpenProjectDialog";
            this.Size = new System.Drawing.Size(372, 280);
            this.seperatorActionArea.ResumeLayout(false);
            this.seperatorActionArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private PrireLin.Components.GUI.NativeControls.AdvancedRadioButton radiobuttonNew;
        private PrireLin.Components.GUI.NativeControls.AdvancedRadioButton radiobuttonOpen;
        private PrireLin.Components.GUI.NativeControls.AdvancedListBox listboxRecent;
        private PrireLin.Components.GUI.NativeControls.AdvancedRadioButton radiobuttonRecent;
        private PrireLin.Components.GUI.NativeControls.Seperator seperatorActionArea;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonCancel;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonOk;
    }
}
