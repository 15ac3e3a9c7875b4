/*
 * A dialog that shows each segment of the given ALVATEC project that has a device as a checkable
 * node in a tri-state tree. A node starts checked when its segment is active. On load it builds
 * the nodes, puts the Segment in each node's Tag and records the node in deviceTreeNodes. Ok
 * writes each recorded node's check state back into Segment.Active and sets DialogResult to OK.
 * Cancel only sets DialogResult to Cancel, leaving every segment as it was. The project is passed
 * to the constructor because the Load handler reads it.
 */
using System.Collections;
using System.Windows.Forms;

using PrireLin.Frameworks.GUIBase.BaseControls;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Devices
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    /// <summary>
    /// Select Segment Dialog for reselection of Segments which shall be used within ADM-PRM.
    /// </summary>
    public class SelectSegment : CustomManagedDialogTemplate
    {
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnOk;
        private PrireLin.Components.GUI.NativeControls.AdvancedButton btnCancel;
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelHeader;
        private PrireLin.Components.GUI.NativeControls.Seperator seperator1;
        private Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC alvatec;
        /// <summary>
        /// TreeView which holds all segment devices.
        /// </summary>
        public Briririx.Shared.Gui.ProjectBuilder.Controls.TriStateTreeView treeView;
        /// <summary>
        /// Stays null unless designer components are added; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // maintain a private list of all device nodes
        private ArrayList deviceTreeNodes = new ArrayList();
        
        public SelectSegment(ALVATEC alvatec)
        {
            this.alvatec=alvatec;
            InitializeComponent();
        }

        /// <summary>
        /// Overridden dispose method to release all memory which was used by components.
        /// </summary>
        /// <param name="disposing">True if managed ressources shall be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void SelectSegment_Load(object sender, System.EventArgs e)
        {
            Title = ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Dialog.SelectSegment", "98271c2b-4acc-4927-866b-4f9d2059e444",
                "Select FF-H1 Segments for ADM", "Dialog title select active segments");
            labelHeader.Text = ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Dialog.SelectSegmentHeader", "1fd267dd-9724-4417-830a-d9bc83d1ba9c",
                "Please select desired Segments which shall be used within the ADM-PRM Project Builder.\r\nSelect segments for use in project.",
                "Header label within the Dialog Select Segment");
            // Load Imagelist for Treeview
            ImageList imageList = new ImageList();
            // AddStrip cuts the strip into images of the list's ImageSize, 16x16 by default, so
            // the strip's height has to match that size.
            imageList.Images.AddStrip(ResourceManager.GetImage("AlvatecForPrm.OfflineGui.EmbeddedFiles", "ImageList.WelbetorIcons.png"));
            treeView.ImageList = imageList;

            // Cleared so that loading again does not record the same segments twice.
            deviceTreeNodes.Clear();

			//fill nodes in treeview	
            TreeNode node;
            foreach (Segment segment in alvatec.GetSegments(false))
            {
                // A segment without a device gets no node, so Ok never changes its Active flag.
                if (segment.Device != null)
                {
                    node = segment.Device.AddDeviceToTree(treeView);
                    // The Tag carries the segment back to btnOk_Click, which reads it from here.
                    node.Tag = segment;
                    node.Checked = segment.Active;

                    // After a leaf's check is set, the states of its ancestors are updated so that
                    // groups reflect their children.
                    treeView.SetParentTreeNodeStateRecursively(node.Parent, true);
                    deviceTreeNodes.Add(node);
                }
            }

            treeView.ExpandAll(3);
            // Nodes[0] would throw on an empty tree, for example when no segment has a device.
            if (treeView.Nodes.Count > 0)
            {
                treeView.Nodes[0].EnsureVisible();
            }
        }


        private void InitializeComponent()
        {
            this.btnOk = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.btnCancel = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
            this.treeView = new Briririx.Shared.Gui.ProjectBuilder.Controls.TriStateTreeView();
            this.labelHeader = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.seperator1 = new PrireLin.Components.GUI.NativeControls.Seperator();
            this.seperator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.btnOk.Location = new System.Drawing.Point(338, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.btnCancel.Location = new System.Drawing.Point(421, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(8, 16);
            this.treeView.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(488, 289);
            this.treeView.Sorted = true;
            this.treeView.TabIndex = 2;
            // 
            // labelHeader
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelHeader, true);
            this.labelHeader.AutoSize = true;
            this.labelHeader.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeader.Location = new System.Drawing.Point(8, 8);
            this.labelHeader.Margin = new System.Windows.Forms.Padding(8);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(0);
            this.labelHeader.Size = new System.Drawing.Size(488, 0);
            this.labelHeader.TabIndex = 4;
            // 
            // seperator1
            // 
            this.seperator1.AutoSize = true;
            this.seperator1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Horizontal;
            this.seperator1.Controls.Add(this.btnOk);
            this.seperator1.Controls.Add(this.btnCancel);
            this.seperator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperator1.Location = new System.Drawing.Point(0, 313);
            this.seperator1.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.seperator1.Name = "seperator1";
            this.seperator1.Padding = new System.Windows.Forms.Padding(8);
            this.seperator1.Size = new System.Drawing.Size(504, 39);
            this.seperator1.TabIndex = 6;
            // 
            // SelectSegment
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.seperator1);
            this.Name = "SelectSegment";
            this.Size = new System.Drawing.Size(504, 352);
            this.Load += new System.EventHandler(this.SelectSegment_Load);
            this.seperator1.ResumeLayout(false);
            this.seperator1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Lets the dialog be resized; the tree is docked to Fill and takes up the extra space.
        /// </summary>
        protected override bool IsSizeable
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a reference to the device tree view.
        /// </summary>
        public Briririx.Shared.Gui.ProjectBuilder.Controls.TriStateTreeView TreeView
        {
            get
            {
                return treeView;
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            foreach (TreeNode node in deviceTreeNodes)
            {
                Segment segment = node.Tag as Segment;
                // Only a fully Checked node counts as active. Any other state, such as unchecked
                // or mixed, sets Active to false.
                bool state = treeView.GetTreeNodeState(node) == Briririx.Shared.Gui.ProjectBuilder.Controls.CheckBoxState.Checked;
                // Only segments whose state actually differs are assigned.
                if (segment.Active != state)
                {
                    segment.Active = state;
                }
            }
            // Cancel never reaches this loop, so Active is written only when Ok is pressed.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
