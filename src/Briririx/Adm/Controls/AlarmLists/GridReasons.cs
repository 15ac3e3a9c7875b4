namespace Briririx.Adm.Controls.AlarmLists
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
	using System.Xml;

	using BrinoLin.Infrastructure.DesignByContract;
	/// <summary>
	/// Summary description for GridReasons.
	/// </summary>
	public partial class GridReasons : PrireLin.Components.GUI.NativeControls.BaseControls.ContainerUserControl, PrireLin.Components.GUI.NativeControls.AdvancedTooltip.ITooltipProxy
	{
		public GridReasons()
		{
			InitializeComponent();

			// required fore GridLinebreak to work, the property
			// AllowMultiline seems to be obsolete.
			dataRowTemplate1.AutoHeightMode = Xceed.Grid.AutoHeightMode.CachedMaximum;
		}
		/// <summary>
		/// The reason column is resized on every layout so it fills the grid, which only scrolls
		/// vertically. For example, 550 client width - 20 margin - 17 scrollbar - 6 gives 507.
		/// </summary>
		private void gridControl_Layout(object sender, LayoutEventArgs e)
		{
			// Set the width of the reasons column to the width
			// of the grid control - the width of the group side margin
			// - the width of the vertical scrollbar - the size of the
			// indent
			columnReason.Width = 
				this.gridControl.ClientSize.Width - 
				group1.SideMargin.Width - 
				this.gridControl.GetVerticalScrollBarWidth() - 
				6;
		}
		private void GridReasons_FontChanged(object sender, EventArgs e)
		{
			// The titles inside the level manager should be displayed with a
			// bold font. 
			groupManagerRow1.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
		}

		/// <summary>
		/// Clears all rows in the grid.
		/// </summary>
		public void Clear()
		{
			gridControl.DataRows.Clear();
		}

		/// <summary>
		/// Set the reasons XML node displayed in the grid.
		/// </summary>
		/// <param name="reason">XML node for a reason. The node contains
		/// a child node for each level of the reason.
		/// Each child will contain a node called 'Title' containing
		/// the title of the reason and a node 'Description', the description
		/// of the reason itself.</param>
		public void SetReason(XmlNode reason, XmlNamespaceManager namespaceManager)
		{
			// BeginInit and EndInit batch the row changes. Clear means each call replaces the
			// previous reason rather than appending to it.
			gridControl.BeginInit();

			Clear();

			foreach( XmlNode n in reason.ChildNodes)
			{
				// ignore comments
				if(n.Name == "#comment")
					continue;

				// Parameter validation
				DbC.Require(this, n.Name == "Reason", "Unknow xml node found");

				// namespaceManager must map the prefix "default" to the namespace of Title and
				// Description.
				string title = 
					n.SelectSingleNode("default:Title", namespaceManager).InnerText;

				string description = 
					n.SelectSingleNode("default:Description", namespaceManager).InnerText;
				DbC.Require(this, title.Length > 0, "No reason title found!");
				DbC.Require(this, description.Length > 0, "No reason description found!");

				Xceed.Grid.DataRow dRow = gridControl.DataRows.AddNew();
				// The title goes into the hidden column that group1 groups by. Reasons with equal
				// titles share one group header.
				dRow.Cells[columnTitle.Index].Value = title;
				dRow.Cells[columnReason.Index].Value= description;
				dRow.EndEdit();
			}

			gridControl.EndInit();
		}

		/// <summary>
		/// Eventhandler to enable/disable the datarows depending on the
		/// row numbers
		/// </summary>
		private void gridControl_DataRowsChanged(object sender, EventArgs e)
		{
			// The grid can take selection only while it holds at least one row.
			this.gridControl.CanSelect =  this.gridControl.DataRows.Count > 0;
		}

		/// <summary>
		/// Mandatory call handling of tooltips.
		/// </summary>
		/// <param name="tooltipManager">Component knowing about the tooltips and classes triggering them.</param>
		public void InitializeTooltipProxy(PrireLin.Components.GUI.NativeControls.AdvancedTooltip.ITooltipManager tooltipManager)
		{
			tooltipProxy.InitializeTooltipProxy(tooltipManager);
		}


		/// <summary>
		/// Mandatory call handling of tooltips.
		/// </summary>
		public void ReleaseTooltipProxy()
		{
			tooltipProxy.ReleaseTooltipProxy();
		}
	}
}
