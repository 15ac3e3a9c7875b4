using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
namespace Briririx.Adm.Controls.AlarmLists
{
	partial class GridReasons
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.advancedPanel = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.gridControl = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
			this.columnTitle = new Xceed.Grid.Column();
			this.columnReason = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
			this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplate1column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.group1 = new Xceed.Grid.Group();
			this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
			this.tooltipProxy = new PrireLin.Components.GUI.NativeControls.AdvancedTooltip.AdvancedTooltipProxy(this.components);
			this.advancedPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// advancedPanel
			// 
			this.advancedPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.advancedPanel.Controls.Add(this.gridControl);
			this.advancedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel.Location = new System.Drawing.Point(0, 0);
			this.advancedPanel.Name = "advancedPanel";
			this.advancedPanel.Size = new System.Drawing.Size(552, 400);
			this.advancedPanel.TabIndex = 0;
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridControl, true);

			// 
			// gridControl
			// 
			this.gridControl.AllowCellNavigation = false;
			this.gridControl.BackColor = System.Drawing.SystemColors.Control;
			this.gridControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridControl.Columns.Add(this.columnTitle);
			this.gridControl.Columns.Add(this.columnReason);
			this.gridControl.DataRowTemplate = this.dataRowTemplate1;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControl.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControl.GridLineColor = System.Drawing.SystemColors.Control;
			this.gridControl.GroupTemplates.Add(this.group1);
			this.gridControl.HideSelection = true;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.Name = "gridControl";
			this.gridControl.ReadOnly = true;
			this.gridControl.RowSelectorPane.Visible = false;
			this.gridControl.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;
			this.gridControl.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.gridControl.Size = new System.Drawing.Size(550, 398);
			this.gridControl.TabIndex = 0;
			this.gridControl.DataRowsChanged += new System.EventHandler(this.gridControl_DataRowsChanged);
			this.gridControl.Layout += new System.Windows.Forms.LayoutEventHandler(this.gridControl_Layout);
			// 
			// columnTitle
			// 
			this.columnTitle.Visible = false;
			this.columnTitle.VisibleIndex = 0;
			this.columnTitle.Initialize("columnTitle", typeof(string));
			// 
			// columnReason
			// 
			this.columnReason.VisibleIndex = 1;
			this.columnReason.Width = 316;
			this.columnReason.Initialize("columnReason", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			this.celldataRowTemplate1column1.Initialize("columnTitle");
			this.celldataRowTemplate1column2.Initialize("columnReason");
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.AfterFixedColumns;
			this.columnManagerRow1.Visible = false;
			this.cellcolumnManagerRow1column1.Initialize("columnTitle");
			this.cellcolumnManagerRow1column2.Initialize("columnReason");
			// 
			// group1
			// 
			this.group1.GroupBy = "columnTitle";
			this.group1.HeaderRows.Add(this.groupManagerRow1);
			this.group1.SideMargin.BackColor = System.Drawing.SystemColors.Control;
			// 
			// groupManagerRow1
			// 
			this.groupManagerRow1.BackColor = System.Drawing.SystemColors.Control;
			this.groupManagerRow1.TitleFormat = "%GroupTitle%";
			// 
			// GridReasons
			// 
			this.Controls.Add(this.advancedPanel);
			this.Name = "GridReasons";
			this.Size = new System.Drawing.Size(552, 400);
			this.FontChanged += new System.EventHandler(this.GridReasons_FontChanged);
			this.advancedPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanel;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridControl;
		private Xceed.Grid.Column columnTitle;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column columnReason;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column2;
		private Xceed.Grid.Group group1;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;
		AdvancedTooltipProxy tooltipProxy;
		
	}
}
