 namespace Briririx.Adm.Controls.AlarmLists
{
  partial class CurrentAlarmList
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
	components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      gridAlarmList = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
      columnAlarmDescription = new Xceed.Grid.Column();
      columnAlarmType = new Xceed.Grid.Column();
      columnAlarmCategory = new Xceed.Grid.Column();
      columnAlarmValue = new Xceed.Grid.Column();
      dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
      celldataRowTemplate1column11 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      celldataRowTemplate1column21 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      celldataRowTemplate1column4 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      groupByRow1 = new Xceed.Grid.GroupByRow();
      columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      cellcolumnManagerRow1column21 = new Xceed.Grid.ColumnManagerCell();
      cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
      cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
      group1 = new Xceed.Grid.Group();
      groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
      this.advancedPanelAlarms = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.advancedPanelReasons = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.gridAlarmReasons = new Briririx.Adm.Controls.AlarmLists.GridReasons();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.advancedPanelControls = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      ((System.ComponentModel.ISupportInitialize)(this.gridAlarmList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.advancedPanelAlarms.SuspendLayout();
      this.advancedPanelReasons.SuspendLayout();
      this.advancedPanelControls.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // gridAlarmList
      // 
      this.gridAlarmList.AccessibleName = "CurrentAlarmList";
      this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridAlarmList, true);
      this.gridAlarmList.AllowCellNavigation = false;
      this.gridAlarmList.AutoSizeColumn = this.columnAlarmDescription;
      this.gridAlarmList.AutoSizeColumnMinWidth = 50;
      this.gridAlarmList.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.UpdateResize;
      this.gridAlarmList.BackColor = System.Drawing.SystemColors.Control;
      this.gridAlarmList.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridAlarmList.Columns.Add(this.columnAlarmType);
      this.gridAlarmList.Columns.Add(this.columnAlarmDescription);
      this.gridAlarmList.Columns.Add(this.columnAlarmCategory);
      this.gridAlarmList.Columns.Add(this.columnAlarmValue);
      this.gridAlarmList.DataRowTemplate = this.dataRowTemplate1;
      this.gridAlarmList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridAlarmList.FixedColumnSplitter.Visible = false;
      this.gridAlarmList.FixedHeaderRows.Add(this.groupByRow1);
      this.gridAlarmList.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridAlarmList.GroupTemplates.Add(this.group1);
      this.gridAlarmList.InactiveSelectionBackColor = System.Drawing.SystemColors.Highlight;
      this.gridAlarmList.InactiveSelectionForeColor = System.Drawing.SystemColors.HighlightText;
      this.gridAlarmList.Location = new System.Drawing.Point(0, 0);
      this.gridAlarmList.Name = "gridAlarmList";
      this.gridAlarmList.ReadOnly = true;
      this.gridAlarmList.RowSelectorPane.Visible = false;
      this.gridAlarmList.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.gridAlarmList.Size = new System.Drawing.Size(440, 363);
      this.gridAlarmList.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            ((Xceed.Grid.Column)(this.columnAlarmCategory))});
      this.gridAlarmList.TabIndex = 0;
      this.gridAlarmList.CurrentRowChanged += new System.EventHandler(this.CurrentRowChanged);
      // 
      // columnAlarmDescription
      // 
      this.columnAlarmDescription.VisibleIndex = 1;
      this.columnAlarmDescription.Width = 191;
      this.columnAlarmDescription.Initialize("Description", typeof(string));
      // 
      // columnAlarmType
      // 
      this.columnAlarmType.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
      this.columnAlarmType.VisibleIndex = 0;
      this.columnAlarmType.Width = 32;
      this.columnAlarmType.Initialize("AlarmType", typeof(System.Drawing.Bitmap));
      // 
      // columnAlarmCategory
      // 
      this.columnAlarmCategory.SortDirection = Xceed.Grid.SortDirection.Descending;
      this.columnAlarmCategory.Visible = false;
      this.columnAlarmCategory.VisibleIndex = 3;
      this.columnAlarmCategory.Initialize("Category", typeof(string));
      // 
      // columnAlarmValue
      // 
      this.columnAlarmValue.VisibleIndex = 2;
      this.columnAlarmValue.Initialize("Value", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column21);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
      this.celldataRowTemplate1column11.Initialize("AlarmType");
      this.celldataRowTemplate1column21.Initialize("Description");
      this.celldataRowTemplate1column3.Initialize("Category");
      this.celldataRowTemplate1column4.Initialize("Value");
      // 
      // groupByRow1
      // 
      this.groupByRow1.Visible = false;
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column21);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
      this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.Visible;
      this.columnManagerRow1.Visible = true;
      this.cellcolumnManagerRow1column11.Initialize("AlarmType");
      this.cellcolumnManagerRow1column21.Initialize("Description");
      this.cellcolumnManagerRow1column3.Initialize("Category");
      this.cellcolumnManagerRow1column4.Initialize("Value");
      // 
      // group1
      // 
      this.group1.GroupBy = "Category";
      this.group1.HeaderRows.Add(this.groupManagerRow1);
      // 
      // groupManagerRow1
      // 
      this.groupManagerRow1.CanBeSelected = false;
      this.groupManagerRow1.TitleFormat = "%GroupTitle%";
      // 
      // advancedPanelAlarms
      // 
      this.advancedPanelAlarms.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.advancedPanelAlarms.Controls.Add(this.gridAlarmList);
      this.advancedPanelAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advancedPanelAlarms.Location = new System.Drawing.Point(0, 0);
      this.advancedPanelAlarms.Name = "advancedPanelAlarms";
      this.advancedPanelAlarms.Size = new System.Drawing.Size(442, 365);
      this.advancedPanelAlarms.TabIndex = 0;
      // 
      // advancedPanelReasons
      // 
      this.advancedPanelReasons.Controls.Add(this.gridAlarmReasons);
      this.advancedPanelReasons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.advancedPanelReasons.Location = new System.Drawing.Point(0, 370);
      this.advancedPanelReasons.Name = "advancedPanelReasons";
      this.advancedPanelReasons.Size = new System.Drawing.Size(442, 150);
      this.advancedPanelReasons.TabIndex = 8;
      // 
      // gridAlarmReasons
      // 
      this.gridAlarmReasons.AccessibleName = "CurrentAlarmListReasons";
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.gridAlarmReasons, true);
      this.gridAlarmReasons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridAlarmReasons.Location = new System.Drawing.Point(0, 0);
      this.gridAlarmReasons.Name = "gridAlarmReasons";
      this.gridAlarmReasons.Size = new System.Drawing.Size(442, 150);
      this.gridAlarmReasons.TabIndex = 0;
      // 
      // splitter1
      // 
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Location = new System.Drawing.Point(0, 365);
      this.splitter1.Margin = new System.Windows.Forms.Padding(0);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(442, 5);
      this.splitter1.TabIndex = 1;
      this.splitter1.TabStop = false;
      this.splitter1.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoving);
      // 
      // advancedPanelControls
      // 
      this.advancedPanelControls.Controls.Add(this.advancedPanelAlarms);
      this.advancedPanelControls.Controls.Add(this.splitter1);
      this.advancedPanelControls.Controls.Add(this.advancedPanelReasons);
      this.advancedPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advancedPanelControls.Location = new System.Drawing.Point(182, 0);
      this.advancedPanelControls.Name = "advancedPanelControls";
      this.advancedPanelControls.Size = new System.Drawing.Size(442, 520);
      this.advancedPanelControls.TabIndex = 1;
      // 
      // CurrentAlarmList
      // 
      this.Controls.Add(this.advancedPanelControls);
      this.Name = "CurrentAlarmList";
      this.Size = new System.Drawing.Size(624, 520);
      this.FontChanged += new System.EventHandler(this.CurrentAlarmList_FontChanged);
      ((System.ComponentModel.ISupportInitialize)(this.gridAlarmList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.advancedPanelAlarms.ResumeLayout(false);
      this.advancedPanelReasons.ResumeLayout(false);
      this.advancedPanelControls.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridAlarmList;
    private Xceed.Grid.Column columnAlarmType;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.GroupByRow groupByRow1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column11;
    private Xceed.Grid.Group group1;
    private Xceed.Grid.GroupManagerRow groupManagerRow1;
    private Xceed.Grid.Column columnAlarmDescription;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column21;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column21;
    private Xceed.Grid.Column columnAlarmCategory;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
    private Xceed.Grid.Column columnAlarmValue;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column4;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelAlarms;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelReasons;
    private System.Windows.Forms.Splitter splitter1;
    private GridReasons gridAlarmReasons;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel advancedPanelControls;
  }
}
