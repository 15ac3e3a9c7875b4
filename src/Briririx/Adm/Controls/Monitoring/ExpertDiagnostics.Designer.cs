namespace Briririx.Adm.Controls.Monitoring {
	partial class ExpertDiagnostics {

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {

			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent() {
			this.gridDiagnosticMessages = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
			this.columnMsgNumber = new Xceed.Grid.Column();
			this.columnMsgDate = new Xceed.Grid.Column();
			this.columnMsgTitle = new Xceed.Grid.Column();
			this.columnQuality = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
			this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplate1column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplateQuality = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.gridDiagnosticMessageDetails = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
			this.columnPhenomenon = new Xceed.Grid.Column();
			this.columnCause = new Xceed.Grid.Column();
			this.columnAction = new Xceed.Grid.Column();
			this.dataRowTemplate2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
			this.celldataRowTemplate2column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplate2column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.celldataRowTemplate2column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
			this.groupByRow2 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2column2 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2column3 = new Xceed.Grid.ColumnManagerCell();
			this.groupPhenomenon = new Xceed.Grid.Group();
			this.groupManagerPhenomenon = new Xceed.Grid.GroupManagerRow();
			this.panelDiagnosticMessagesBorder = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelDiagnosticMessageDetailsBorder = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.panelSpacer = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticMessages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticMessageDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			this.panelDiagnosticMessagesBorder.SuspendLayout();
			this.panelDiagnosticMessageDetailsBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// gridDiagnosticMessages
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridDiagnosticMessages, true);
			this.gridDiagnosticMessages.AllowCellNavigation = false;
			this.gridDiagnosticMessages.AutoHeight = true;
			this.gridDiagnosticMessages.BackColor = System.Drawing.SystemColors.Control;
			this.gridDiagnosticMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridDiagnosticMessages.Columns.Add(this.columnMsgNumber);
			this.gridDiagnosticMessages.Columns.Add(this.columnMsgDate);
			this.gridDiagnosticMessages.Columns.Add(this.columnMsgTitle);
			this.gridDiagnosticMessages.Columns.Add(this.columnQuality);
			this.gridDiagnosticMessages.DataRowTemplate = this.dataRowTemplate1;
			this.gridDiagnosticMessages.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridDiagnosticMessages.FixedColumnSplitter.Visible = false;
			this.gridDiagnosticMessages.FixedHeaderRows.Add(this.groupByRow1);
			this.gridDiagnosticMessages.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridDiagnosticMessages.Location = new System.Drawing.Point(0, 0);
			this.gridDiagnosticMessages.Name = "gridDiagnosticMessages";
			this.gridDiagnosticMessages.RowSelectorPane.AllowRowResize = false;
			this.gridDiagnosticMessages.RowSelectorPane.HotTracking = false;
			this.gridDiagnosticMessages.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridDiagnosticMessages.Size = new System.Drawing.Size(360, 22);
			this.gridDiagnosticMessages.TabIndex = 0;
			this.gridDiagnosticMessages.CurrentRowChanged += new System.EventHandler(this.GridDiagnosticMessagesCurrentRowChanged);
			// 
			// columnMsgNumber
			// 
			this.columnMsgNumber.CellEditorManager = null;
			this.columnMsgNumber.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this.columnMsgNumber.ReadOnly = true;
			this.columnMsgNumber.Title = "Identifier";
			this.columnMsgNumber.VisibleIndex = 0;
			this.columnMsgNumber.Width = 48;
			this.columnMsgNumber.Initialize("MsgNumber", typeof(int));
			// 
			// columnMsgDate
			// 
			this.columnMsgDate.CellEditorManager = null;
			this.columnMsgDate.FormatSpecifier = "G";
			this.columnMsgDate.ReadOnly = true;
			this.columnMsgDate.Title = "Date";
			this.columnMsgDate.VisibleIndex = 2;
			this.columnMsgDate.Width = 125;
			this.columnMsgDate.Initialize("MsgDate", typeof(System.DateTime));
			// 
			// columnMsgTitle
			// 
			this.columnMsgTitle.CellEditorManager = null;
			this.columnMsgTitle.ReadOnly = true;
			this.columnMsgTitle.Title = "Description";
			this.columnMsgTitle.VisibleIndex = 3;
			this.columnMsgTitle.Width = 331;
			this.columnMsgTitle.Initialize("MsgTitle", typeof(string));
			// 
			// columnQuality
			// 
			this.columnQuality.Title = "Quality";
			this.columnQuality.VisibleIndex = 1;
			this.columnQuality.Width = 42;
			this.columnQuality.Initialize("columnQuality", typeof(System.Drawing.Image));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplateQuality);
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this.celldataRowTemplate1column1.Initialize("MsgNumber");
			// 
			// celldataRowTemplate1column2
			// 
			this.celldataRowTemplate1column2.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this.celldataRowTemplate1column2.Initialize("MsgDate");
			// 
			// celldataRowTemplate1column3
			// 
			this.celldataRowTemplate1column3.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this.celldataRowTemplate1column3.Initialize("MsgTitle");
			// 
			// celldataRowTemplateQuality
			// 
			this.celldataRowTemplateQuality.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
			this.celldataRowTemplateQuality.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			this.celldataRowTemplateQuality.Initialize("columnQuality");
			// 
			// groupByRow1
			// 
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("MsgNumber");
			// 
			// cellcolumnManagerRow1column2
			// 
			this.cellcolumnManagerRow1column2.Initialize("MsgDate");
			// 
			// cellcolumnManagerRow1column3
			// 
			this.cellcolumnManagerRow1column3.Initialize("MsgTitle");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("columnQuality");
			// 
			// gridDiagnosticMessageDetails
			// 
			this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridDiagnosticMessageDetails, true);
			this.gridDiagnosticMessageDetails.AllowCellNavigation = false;
			this.gridDiagnosticMessageDetails.BackColor = System.Drawing.SystemColors.Control;
			this.gridDiagnosticMessageDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridDiagnosticMessageDetails.Columns.Add(this.columnPhenomenon);
			this.gridDiagnosticMessageDetails.Columns.Add(this.columnCause);
			this.gridDiagnosticMessageDetails.Columns.Add(this.columnAction);
			this.gridDiagnosticMessageDetails.DataRowTemplate = this.dataRowTemplate2;
			this.gridDiagnosticMessageDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridDiagnosticMessageDetails.FixedColumnSplitter.Visible = false;
			this.gridDiagnosticMessageDetails.FixedHeaderRows.Add(this.groupByRow2);
			this.gridDiagnosticMessageDetails.FixedHeaderRows.Add(this.columnManagerRow2);
			this.gridDiagnosticMessageDetails.GridLineColor = System.Drawing.SystemColors.ControlDark;
			this.gridDiagnosticMessageDetails.GroupTemplates.Add(this.groupPhenomenon);
			this.gridDiagnosticMessageDetails.HideSelection = true;
			this.gridDiagnosticMessageDetails.Location = new System.Drawing.Point(0, 0);
			this.gridDiagnosticMessageDetails.Name = "gridDiagnosticMessageDetails";
			this.gridDiagnosticMessageDetails.ReadOnly = true;
			this.gridDiagnosticMessageDetails.RowSelectorPane.Visible = false;
			this.gridDiagnosticMessageDetails.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.gridDiagnosticMessageDetails.Size = new System.Drawing.Size(360, 112);
			this.gridDiagnosticMessageDetails.TabIndex = 0;
			this.gridDiagnosticMessageDetails.Layout += new System.Windows.Forms.LayoutEventHandler(this.GridDiagnosticMessageDetailsLayout);
			// 
			// columnPhenomenon
			// 
			this.columnPhenomenon.CellEditorManager = null;
			this.columnPhenomenon.ReadOnly = true;
			this.columnPhenomenon.Visible = false;
			this.columnPhenomenon.VisibleIndex = 0;
			this.columnPhenomenon.Initialize("Phenomenon", typeof(string));
			// 
			// columnCause
			// 
			this.columnCause.CellEditorManager = null;
			this.columnCause.ReadOnly = true;
			this.columnCause.VisibleIndex = 1;
			this.columnCause.Width = 214;
			this.columnCause.Initialize("Cause", typeof(string));
			// 
			// columnAction
			// 
			this.columnAction.CellEditorManager = null;
			this.columnAction.ReadOnly = true;
			this.columnAction.VisibleIndex = 2;
			this.columnAction.Width = 265;
			this.columnAction.Initialize("Action", typeof(string));
			// 
			// dataRowTemplate2
			// 
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column2);
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column3);
			// 
			// celldataRowTemplate2column1
			// 
			this.celldataRowTemplate2column1.Initialize("Phenomenon");
			// 
			// celldataRowTemplate2column2
			// 
			this.celldataRowTemplate2column2.Initialize("Cause");
			// 
			// celldataRowTemplate2column3
			// 
			this.celldataRowTemplate2column3.Initialize("Action");
			// 
			// groupByRow2
			// 
			this.groupByRow2.Visible = false;
			// 
			// columnManagerRow2
			// 
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column2);
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column3);
			this.columnManagerRow2.Visible = false;
			// 
			// cellcolumnManagerRow2column1
			// 
			this.cellcolumnManagerRow2column1.Initialize("Phenomenon");
			// 
			// cellcolumnManagerRow2column2
			// 
			this.cellcolumnManagerRow2column2.Initialize("Cause");
			// 
			// cellcolumnManagerRow2column3
			// 
			this.cellcolumnManagerRow2column3.Initialize("Action");
			// 
			// groupPhenomenon
			// 
			this.groupPhenomenon.GroupBy = "Phenomenon";
			this.groupPhenomenon.HeaderRows.Add(this.groupManagerPhenomenon);
			this.groupPhenomenon.SideMargin.BackColor = System.Drawing.SystemColors.Control;
			// 
			// groupManagerPhenomenon
			// 
			this.groupManagerPhenomenon.AutoHeightMode = Xceed.Grid.AutoHeightMode.Height;
			this.groupManagerPhenomenon.BackColor = System.Drawing.SystemColors.Control;
			this.groupManagerPhenomenon.TitleFormat = "%GroupTitle%";
			// 
			// panelDiagnosticMessagesBorder
			// 
			this.panelDiagnosticMessagesBorder.AutoSize = true;
			this.panelDiagnosticMessagesBorder.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelDiagnosticMessagesBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDiagnosticMessagesBorder.Controls.Add(this.gridDiagnosticMessages);
			this.panelDiagnosticMessagesBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDiagnosticMessagesBorder.Location = new System.Drawing.Point(182, 0);
			this.panelDiagnosticMessagesBorder.Name = "panelDiagnosticMessagesBorder";
			this.panelDiagnosticMessagesBorder.Size = new System.Drawing.Size(362, 24);
			this.panelDiagnosticMessagesBorder.TabIndex = 0;
			// 
			// panelDiagnosticMessageDetailsBorder
			// 
			this.panelDiagnosticMessageDetailsBorder.AutoSize = true;
			this.panelDiagnosticMessageDetailsBorder.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelDiagnosticMessageDetailsBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDiagnosticMessageDetailsBorder.Controls.Add(this.gridDiagnosticMessageDetails);
			this.panelDiagnosticMessageDetailsBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDiagnosticMessageDetailsBorder.Location = new System.Drawing.Point(182, 40);
			this.panelDiagnosticMessageDetailsBorder.Name = "panelDiagnosticMessageDetailsBorder";
			this.panelDiagnosticMessageDetailsBorder.Size = new System.Drawing.Size(362, 114);
			this.panelDiagnosticMessageDetailsBorder.TabIndex = 2;
			// 
			// panelSpacer
			// 
			this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSpacer.Location = new System.Drawing.Point(182, 24);
			this.panelSpacer.Name = "panelSpacer";
			this.panelSpacer.Size = new System.Drawing.Size(362, 16);
			this.panelSpacer.TabIndex = 1;
			// 
			// ExpertDiagnostics
			// 
			this.Controls.Add(this.panelDiagnosticMessageDetailsBorder);
			this.Controls.Add(this.panelSpacer);
			this.Controls.Add(this.panelDiagnosticMessagesBorder);
			this.Name = "ExpertDiagnostics";
			this.Size = new System.Drawing.Size(544, 320);
			((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticMessages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDiagnosticMessageDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			this.panelDiagnosticMessagesBorder.ResumeLayout(false);
			this.panelDiagnosticMessageDetailsBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow2;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
		private Xceed.Grid.Column columnPhenomenon;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate2column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column2;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate2column2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column3;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate2column3;
		private Xceed.Grid.Column columnCause;
		private Xceed.Grid.Column columnAction;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridDiagnosticMessages;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridDiagnosticMessageDetails;
		private Xceed.Grid.Column columnMsgNumber;
		private Xceed.Grid.Column columnMsgDate;
		private Xceed.Grid.Column columnMsgTitle;
		private Xceed.Grid.GroupManagerRow groupManagerPhenomenon;
		private Xceed.Grid.Group groupPhenomenon;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDiagnosticMessagesBorder;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelDiagnosticMessageDetailsBorder;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSpacer;
		private Xceed.Grid.Column columnQuality;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplateQuality;
	}
}
