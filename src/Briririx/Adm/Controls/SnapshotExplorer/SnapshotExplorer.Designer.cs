namespace Briririx.Adm.Controls.SnapshotExplorer
{
    partial class SnapshotExplorer
    {
        private System.ComponentModel.IContainer components;

        private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitterHorizontal;
        private Briririx.Adm.Controls.Reporting.ReportViewer snapshotReportViewer;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridSegmentSnapshots;
        private Xceed.Grid.Column columnComment;
        private Xceed.Grid.Column columnDate;
        private Xceed.Grid.Column columnResultImage;
        private Xceed.Grid.Column columnResultString;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplateColumnDate;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplateColumnResultImage;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplateColumnResultString;
        private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplateColumnComment;
        private Xceed.Grid.ColumnManagerRow columnManagerRow;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRowColumnDate;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRowColumnResultImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRowColumnResultString;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRowColumnComment;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter commandExecuter;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelGridSegmentSnapshots;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitterHorizontal = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
            this.snapshotReportViewer = new Briririx.Adm.Controls.Reporting.ReportViewer();
            this.gridSegmentSnapshots = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
            this.columnComment = new Xceed.Grid.Column();
            this.columnDate = new Xceed.Grid.Column();
            this.columnResultImage = new Xceed.Grid.Column();
            this.columnResultString = new Xceed.Grid.Column();
            this.dataRowTemplate = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
            this.celldataRowTemplateColumnDate = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplateColumnResultImage = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplateColumnResultString = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.celldataRowTemplateColumnComment = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
            this.columnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRowColumnDate = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRowColumnResultImage = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRowColumnResultString = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRowColumnComment = new Xceed.Grid.ColumnManagerCell();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.commandExecuter = new PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panelGridSegmentSnapshots = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridSegmentSnapshots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).BeginInit();
            this.panelGridSegmentSnapshots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // splitterHorizontal
            // 
            this.splitterHorizontal.AccessibleName = "splitterHorizontal";
            this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterHorizontal.Location = new System.Drawing.Point(0, 355);
            this.splitterHorizontal.Name = "splitterHorizontal";
            this.splitterHorizontal.ShowArrows = true;
            this.splitterHorizontal.Size = new System.Drawing.Size(848, 5);
            this.splitterHorizontal.TabIndex = 6;
            this.splitterHorizontal.TabStop = false;
            // 
            // snapshotReportViewer
            // 
            this.snapshotReportViewer.AccessibleName = "snapshotReportViewer";
            this.snapshotReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.snapshotReportViewer.Location = new System.Drawing.Point(0, 360);
            this.snapshotReportViewer.Name = "snapshotReportViewer";
            this.snapshotReportViewer.Size = new System.Drawing.Size(848, 312);
            this.snapshotReportViewer.TabIndex = 7;
            this.snapshotReportViewer.PageChanged += new System.EventHandler(this.snapshotReportViewer_PageChanged);
            // 
            // gridSegmentSnapshots
            // 
            this.gridSegmentSnapshots.AccessibleName = "gridSegmentSnapshots";
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridSegmentSnapshots, true);
            this.gridSegmentSnapshots.AllowCellNavigation = false;
            this.gridSegmentSnapshots.AutoSizeColumn = this.columnComment;
            this.gridSegmentSnapshots.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.FillWidth;
            this.gridSegmentSnapshots.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSegmentSnapshots.Columns.Add(this.columnDate);
            this.gridSegmentSnapshots.Columns.Add(this.columnResultImage);
            this.gridSegmentSnapshots.Columns.Add(this.columnResultString);
            this.gridSegmentSnapshots.Columns.Add(this.columnComment);
            this.gridSegmentSnapshots.DataRowTemplate = this.dataRowTemplate;
            this.gridSegmentSnapshots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSegmentSnapshots.FixedColumnSplitter.Visible = false;
            this.gridSegmentSnapshots.FixedHeaderRows.Add(this.columnManagerRow);
            this.gridSegmentSnapshots.Location = new System.Drawing.Point(0, 0);
            this.gridSegmentSnapshots.Name = "gridSegmentSnapshots";
            this.gridSegmentSnapshots.ReadOnly = true;
            this.gridSegmentSnapshots.RowSelectorPane.Visible = false;
            this.gridSegmentSnapshots.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridSegmentSnapshots.Size = new System.Drawing.Size(846, 353);
            this.gridSegmentSnapshots.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.columnDate});
            this.gridSegmentSnapshots.TabIndex = 5;
            this.gridSegmentSnapshots.SelectedRowsChanged += new System.EventHandler(this.GridSegmentSnapshots_SelectedRowsChanged);
            // 
            // columnComment
            // 
            this.columnComment.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnComment.VisibleIndex = 3;
            this.columnComment.Width = 526;
            this.columnComment.Initialize("Comment", typeof(string));
            // 
            // columnDate
            // 
            this.columnDate.FormatSpecifier = "G";
            this.columnDate.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.columnDate.VisibleIndex = 0;
            this.columnDate.Width = 150;
            this.columnDate.Initialize("Date", typeof(System.DateTime));
            // 
            // columnResultImage
            // 
            this.columnResultImage.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            this.columnResultImage.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnResultImage.Title = " ";
            this.columnResultImage.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            this.columnResultImage.VisibleIndex = 1;
            this.columnResultImage.Width = 20;
            this.columnResultImage.Initialize("ResultImage", typeof(System.Drawing.Bitmap));
            // 
            // columnResultString
            // 
            this.columnResultString.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnResultString.Title = "Result";
            this.columnResultString.VisibleIndex = 2;
            this.columnResultString.Width = 150;
            this.columnResultString.Initialize("ResultString", typeof(string));
            // 
            // dataRowTemplate
            // 
            this.dataRowTemplate.Cells.Add(this.celldataRowTemplateColumnDate);
            this.dataRowTemplate.Cells.Add(this.celldataRowTemplateColumnResultImage);
            this.dataRowTemplate.Cells.Add(this.celldataRowTemplateColumnResultString);
            this.dataRowTemplate.Cells.Add(this.celldataRowTemplateColumnComment);
            this.celldataRowTemplateColumnDate.AccessibleName = "celldataRowTemplateColumnDate";
            this.celldataRowTemplateColumnDate.Initialize("Date");
            this.celldataRowTemplateColumnResultImage.AccessibleName = "celldataRowTemplateColumnResultImage";
            this.celldataRowTemplateColumnResultImage.Initialize("ResultImage");
            this.celldataRowTemplateColumnResultString.AccessibleName = "celldataRowTemplateColumnResultString";
            this.celldataRowTemplateColumnResultString.Initialize("ResultString");
            this.celldataRowTemplateColumnComment.AccessibleName = "celldataRowTemplateColumnComment";
            this.celldataRowTemplateColumnComment.Initialize("Comment");
            // 
            // columnManagerRow
            // 
            this.columnManagerRow.AllowColumnReorder = false;
            this.columnManagerRow.Cells.Add(this.cellcolumnManagerRowColumnDate);
            this.columnManagerRow.Cells.Add(this.cellcolumnManagerRowColumnResultImage);
            this.columnManagerRow.Cells.Add(this.cellcolumnManagerRowColumnResultString);
            this.columnManagerRow.Cells.Add(this.cellcolumnManagerRowColumnComment);
            this.columnManagerRow.WordWrap = false;
            this.cellcolumnManagerRowColumnDate.AccessibleName = "cellcolumnManagerRowColumnDate";
            this.cellcolumnManagerRowColumnDate.Initialize("Date");
            this.cellcolumnManagerRowColumnResultImage.AccessibleName = "cellcolumnManagerRowColumnResultImage";
            this.cellcolumnManagerRowColumnResultImage.Initialize("ResultImage");
            this.cellcolumnManagerRowColumnResultString.AccessibleName = "cellcolumnManagerRowColumnResultString";
            this.cellcolumnManagerRowColumnResultString.Initialize("ResultString");
            this.cellcolumnManagerRowColumnComment.AccessibleName = "cellcolumnManagerRowColumnComment";
            this.cellcolumnManagerRowColumnComment.Initialize("Comment");
            // 
            // printDialog
            // 
            this.printDialog.AllowSomePages = true;
            // 
            // panelGridSegmentSnapshots
            // 
            this.panelGridSegmentSnapshots.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelGridSegmentSnapshots.Controls.Add(this.gridSegmentSnapshots);
            this.panelGridSegmentSnapshots.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGridSegmentSnapshots.Location = new System.Drawing.Point(0, 0);
            this.panelGridSegmentSnapshots.Name = "panelGridSegmentSnapshots";
            this.panelGridSegmentSnapshots.Size = new System.Drawing.Size(848, 355);
            this.panelGridSegmentSnapshots.TabIndex = 8;
            // 
            // SnapshotExplorer
            // 
            this.Controls.Add(this.snapshotReportViewer);
            this.Controls.Add(this.splitterHorizontal);
            this.Controls.Add(this.panelGridSegmentSnapshots);
            this.Name = "SnapshotExplorer";
            this.Size = new System.Drawing.Size(848, 672);
            ((System.ComponentModel.ISupportInitialize)(this.gridSegmentSnapshots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).EndInit();
            this.panelGridSegmentSnapshots.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
