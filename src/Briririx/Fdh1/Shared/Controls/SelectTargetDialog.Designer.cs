namespace Briririx.Fdh1.Shared.Controls
{
    partial class SelectTargetDialog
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
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.btnCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.btnOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.segmentSelectionTree = new Fdh1Treeview();
            this.labelAdvice = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.seperator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // seperator1
            // 
            this.seperator1.AutoSize = true;
            this.seperator1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.seperator1.Controls.Add(this.btnCancel);
            this.seperator1.Controls.Add(this.btnOk);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 395);
            this.seperator1.Name = "seperator1";
            this.seperator1.Padding = new System.Windows.Forms.Padding(8);
            this.seperator1.Size = new System.Drawing.Size(655, 22);
            this.seperator1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.btnCancel.Location = new System.Drawing.Point(547, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 6);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.btnOk.Location = new System.Drawing.Point(439, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 6);
            this.btnOk.TabIndex = 0;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // segmentSelectionTree
            // 
            this.segmentSelectionTree.AllowDrop = true;
            this.segmentSelectionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.segmentSelectionTree.HideSelection = false;
            this.segmentSelectionTree.HighlightedItem = null;
            this.segmentSelectionTree.ImageIndex = 0;
            this.segmentSelectionTree.Location = new System.Drawing.Point(8, 19);
            this.segmentSelectionTree.Margin = new System.Windows.Forms.Padding(8);
            this.segmentSelectionTree.Name = "segmentSelectionTree";
            this.segmentSelectionTree.SelectedImageIndex = 0;
            this.segmentSelectionTree.ShowUnspecificSegment = false;
            this.segmentSelectionTree.ShowCustomizedSegment = false;
            this.segmentSelectionTree.Size = new System.Drawing.Size(639, 368);
            this.segmentSelectionTree.Sorted = true;
            this.segmentSelectionTree.TabIndex = 1;
            this.segmentSelectionTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SegmentSelectionTreeNodeAfterSelect);
            // 
            // labelAdvice
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelAdvice, true);
            this.labelAdvice.AutoSize = true;
            this.labelAdvice.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelAdvice.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAdvice.Location = new System.Drawing.Point(8, 8);
            this.labelAdvice.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.labelAdvice.Name = "labelAdvice";
            this.labelAdvice.Size = new System.Drawing.Size(639, 3);
            this.labelAdvice.TabIndex = 0;
            // 
            // SelectTargetDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.segmentSelectionTree);
            this.Controls.Add(this.seperator1);
            this.Controls.Add(this.labelAdvice);
            this.Name = "SelectTargetDialog";
            this.Size = new System.Drawing.Size(655, 417);
            this.seperator1.ResumeLayout(false);
            this.seperator1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
        private Fdh1Treeview segmentSelectionTree;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelAdvice;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnOk;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnCancel;
    }
}
