/*
 * Turns chosen grid cells into underlined, link-coloured cells. A click or the Space key on such a
 * cell selects the tree node that a caller-supplied delegate returns for that cell.
 * SetNavigationTreeNodeDelegate must be called before SetLinkLabelCell, which checks for the
 * delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using Xceed.Grid;
namespace Briririx.ZenraFen.Controls
{
    /// <summary>
    /// Grid whose link cells select the associated node in the navigation tree.
    /// </summary>
    public class LinkGrid : CodiaGrid
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Resolves a cell to its navigation tree node; it is called on every link click.
        /// </summary>
        private NavigationTreeNodeDelegate _getNavigationTreeNode;

        public delegate VirtualTreeNode NavigationTreeNodeDelegate(CodiaCell cell);

        public LinkGrid()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
		}

		public void SetNavigationTreeNodeDelegate(NavigationTreeNodeDelegate del)
		{
			this._getNavigationTreeNode = del;
		}


		#endregion

        public void SetLinkLabelCell(CodiaCell cell)
        {
            // Binds the link text without a specific data path.
            SetLinkLabelCell(cell, DataPath.Empty);
        }

        public void SetLinkLabelCell(CodiaCell cell, DataPath path)
        {
			// The contract check fails early if no resolver is set, because the click handler
			// calls it without a null check.
			DbC.RequireMemberNotNull(this, this._getNavigationTreeNode); // we need this information to set the correct gui
            LocalizedStringAdapter linkAdapter = new LocalizedStringAdapter();

            linkAdapter.DataPath = path;

            cell.CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(linkAdapter, false);

			cell.Click += new System.EventHandler(cell_Click);
			cell.KeyUp += new KeyEventHandler(cell_KeyUp);

            cell.Font = new Font(cell.Font, FontStyle.Underline);
            // Letting the cell become current allows it to get keyboard focus, so the Space key
            // reaches cell_KeyUp.
            cell.CanBeCurrent = true;

			cell.ForeColor = SystemColors.HotTrack;              
        }

		private void cell_Click(object sender, System.EventArgs e)
		{	
			if(sender is CodiaCell)
			{
				CodiaCell cell = sender as CodiaCell;
				// Nothing happens if the resolver returns null or a disabled node. The node is
				// selected only while its tree control is enabled, so a disabled navigation tree
				// ignores links.
				VirtualTreeNode vnode = _getNavigationTreeNode(cell);
				if (vnode != null && vnode.Enabled)
				{
                    Xceed.SmartUI.SmartItem node = ((Xceed.SmartUI.SmartItem) vnode.AssignedNode);
                    if (node.ParentSmartControl.Enabled)
                    {
                        node.EnsureVisible();
                        node.Select();
                    }
				}
			}
		}


		private void cell_KeyUp(object sender, KeyEventArgs e)
		{
			// Space on a link cell acts like a click.
			if(sender is CodiaCell && e.KeyCode == Keys.Space)
				cell_Click(sender, EventArgs.Empty);
		}
	}
}
