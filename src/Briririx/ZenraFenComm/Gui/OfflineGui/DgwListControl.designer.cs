namespace Briririx.ZenraFenComm.Gui.OfflineGui
{
  partial class DgwListControl 
  {

    private void InitializeComponent()
    {
      this.gridDgwList = new PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl();
      this.columnSubnet = new Xceed.Grid.Column();
      this.columnIpAddress = new Xceed.Grid.Column();
      this.columnSerialNumber = new Xceed.Grid.Column();
      this.columnTag = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow();
      this.celldataRowTemplate1column1 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column2 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column3 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.celldataRowTemplate1column4 = new PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell();
      this.groupByRow2 = new Xceed.Grid.GroupByRow();
      this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow2column2 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow2column3 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow2column4 = new Xceed.Grid.ColumnManagerCell();
      this.rowInitialScan = new Xceed.Grid.TextRow();
      this.group1 = new Xceed.Grid.Group();
      this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
      this.panelGridBorder = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      this.commandbuttonConnectSubnet = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
      this.commandbuttonLocateDevice = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
      this.panelControl = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
      ((System.ComponentModel.ISupportInitialize)(this.gridDgwList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
      this.panelGridBorder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.commandbuttonConnectSubnet)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.commandbuttonLocateDevice)).BeginInit();
      this.panelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // gridDgwList
      // 
      this.tooltipProxy.SetAdvancedTooltipClientDetected(this.gridDgwList, true);
      this.gridDgwList.AllowCellNavigation = false;
      this.gridDgwList.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridDgwList.Columns.Add(this.columnSubnet);
      this.gridDgwList.Columns.Add(this.columnIpAddress);
      this.gridDgwList.Columns.Add(this.columnSerialNumber);
      this.gridDgwList.Columns.Add(this.columnTag);
      this.gridDgwList.DataRowTemplate = this.dataRowTemplate1;
      this.gridDgwList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridDgwList.FixedColumnSplitter.Visible = false;
      this.gridDgwList.FixedHeaderRows.Add(this.groupByRow2);
      this.gridDgwList.FixedHeaderRows.Add(this.columnManagerRow2);
      this.gridDgwList.FooterRows.Add(this.rowInitialScan);
      this.gridDgwList.GroupTemplates.Add(this.group1);
      this.gridDgwList.Location = new System.Drawing.Point(0, 0);
      this.gridDgwList.Name = "gridDgwList";
      this.gridDgwList.ReadOnly = true;
      this.gridDgwList.RowSelectorPane.Visible = false;
      this.gridDgwList.SelectionMode = System.Windows.Forms.SelectionMode.One;
      this.gridDgwList.Size = new System.Drawing.Size(350, 174);
      this.gridDgwList.TabIndex = 0;
      // 
      // columnSubnet
      // 
      this.columnSubnet.SortDirection = Xceed.Grid.SortDirection.None;
      this.columnSubnet.Visible = false;
      this.columnSubnet.VisibleIndex = 0;
      this.columnSubnet.Width = 68;
      this.columnSubnet.Initialize("Subnet", typeof(string));
      // 
      // columnIpAddress
      // 
      this.columnIpAddress.SortDirection = Xceed.Grid.SortDirection.None;
      this.columnIpAddress.VisibleIndex = 1;
      this.columnIpAddress.Width = 120;
      this.columnIpAddress.Initialize("IpAddress", typeof(string));
      // 
      // columnSerialNumber
      // 
      this.columnSerialNumber.SortDirection = Xceed.Grid.SortDirection.None;
      this.columnSerialNumber.VisibleIndex = 2;
      this.columnSerialNumber.Width = 120;
      this.columnSerialNumber.Initialize("SerialNumber", typeof(string));
      // 
      // columnTag
      // 
      this.columnTag.SortDirection = Xceed.Grid.SortDirection.None;
      this.columnTag.VisibleIndex = 3;
      this.columnTag.Width = 173;
      this.columnTag.Initialize("Tag", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
      // 
      // celldataRowTemplate1column1
      // 
      this.celldataRowTemplate1column1.Initialize("Subnet");
      // 
      // celldataRowTemplate1column2
      // 
      this.celldataRowTemplate1column2.Initialize("IpAddress");
      // 
      // celldataRowTemplate1column3
      // 
      this.celldataRowTemplate1column3.Initialize("SerialNumber");
      // 
      // celldataRowTemplate1column4
      // 
      this.celldataRowTemplate1column4.Initialize("Tag");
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
      this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column4);
      // 
      // cellcolumnManagerRow2column1
      // 
      this.cellcolumnManagerRow2column1.Initialize("Subnet");
      // 
      // cellcolumnManagerRow2column2
      // 
      this.cellcolumnManagerRow2column2.Initialize("IpAddress");
      // 
      // cellcolumnManagerRow2column3
      // 
      this.cellcolumnManagerRow2column3.Initialize("SerialNumber");
      // 
      // cellcolumnManagerRow2column4
      // 
      this.cellcolumnManagerRow2column4.Initialize("Tag");
      // 
      // rowInitialScan
      // 
      this.rowInitialScan.Text = "Performing initial scan...";
      // 
      // group1
      // 
      this.group1.GroupBy = "Subnet";
      this.group1.HeaderRows.Add(this.groupManagerRow1);
      this.group1.SideMargin.BackColor = global::System.Drawing.SystemColors.Control;
      // 
      // groupManagerRow1
      // 
      this.groupManagerRow1.BackColor = global::System.Drawing.SystemColors.Control;
      this.groupManagerRow1.TitleFormat = "%ColumnTitle%: %GroupTitle%";
      // 
      // panelGridBorder
      // 
      this.panelGridBorder.AutoSize = true;
      this.panelGridBorder.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.BOTH_DIRECTIONS;
      this.panelGridBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panelGridBorder.Controls.Add(this.gridDgwList);
      this.panelGridBorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelGridBorder.Location = new System.Drawing.Point(0, 0);
      this.panelGridBorder.Name = "panelGridBorder";
      this.panelGridBorder.Size = new System.Drawing.Size(352, 176);
      this.panelGridBorder.TabIndex = 1;
      // 
      // commandbuttonConnectSubnet
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandbuttonConnectSubnet, true);
      this.commandbuttonConnectSubnet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.commandbuttonConnectSubnet.AutoSize = true;
      this.commandbuttonConnectSubnet.ButtonOptions.Size = new System.Drawing.Size(136, 23);
      this.commandbuttonConnectSubnet.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.ConnectSubnet");
      this.commandbuttonConnectSubnet.DataPathValid = true;
      this.commandbuttonConnectSubnet.LabelSettings.Visible = false;
      this.commandbuttonConnectSubnet.Location = new System.Drawing.Point(362, 0);
      this.commandbuttonConnectSubnet.Name = "commandbuttonConnectSubnet";
      this.commandbuttonConnectSubnet.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.READ_ONLY;
      this.commandbuttonConnectSubnet.RootPathProvider = this;
      this.commandbuttonConnectSubnet.Size = new System.Drawing.Size(136, 23);
      this.commandbuttonConnectSubnet.TabIndex = 5;
      this.commandbuttonConnectSubnet.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandbuttonConnectSubnet_QueryCommandArgs);
      // 
      // commandbuttonLocateDevice
      // 
      this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.commandbuttonLocateDevice, true);
      this.commandbuttonLocateDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.commandbuttonLocateDevice.AutoSize = true;
      this.commandbuttonLocateDevice.ButtonOptions.Size = new System.Drawing.Size(136, 23);
      this.commandbuttonLocateDevice.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("^.LocateDevice");
      this.commandbuttonLocateDevice.DataPathValid = true;
      this.commandbuttonLocateDevice.LabelSettings.Visible = false;
      this.commandbuttonLocateDevice.Location = new System.Drawing.Point(362, 40);
      this.commandbuttonLocateDevice.Name = "commandbuttonLocateDevice";
      this.commandbuttonLocateDevice.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.READ_ONLY;
      this.commandbuttonLocateDevice.RootPathProvider = this;
      this.commandbuttonLocateDevice.Size = new System.Drawing.Size(136, 23);
      this.commandbuttonLocateDevice.TabIndex = 6;
      this.commandbuttonLocateDevice.ButtonClick += new System.EventHandler(this.commandbuttonLocateDevice_ButtonClick);
      this.commandbuttonLocateDevice.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandbuttonLocateDevice_QueryCommandArgs);
      // 
      // panelControl
      // 
      this.panelControl.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.BOTH_DIRECTIONS;
      this.panelControl.Controls.Add(this.commandbuttonLocateDevice);
      this.panelControl.Controls.Add(this.commandbuttonConnectSubnet);
      this.panelControl.Controls.Add(this.panelGridBorder);
      this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl.Location = new System.Drawing.Point(182, 0);
      this.panelControl.Name = "panelControl";
      this.panelControl.Padding = new System.Windows.Forms.Padding(0, 0, 146, 0);
      this.panelControl.Size = new System.Drawing.Size(498, 176);
      this.panelControl.TabIndex = 0;
      // 
      // DgwListControl
      // 
      this.Controls.Add(this.panelControl);
      this.Name = "DgwListControl";
      this.Size = new System.Drawing.Size(680, 176);
      ((System.ComponentModel.ISupportInitialize)(this.gridDgwList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
      this.panelGridBorder.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.commandbuttonConnectSubnet)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.commandbuttonLocateDevice)).EndInit();
      this.panelControl.ResumeLayout(false);
      this.panelControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    private Xceed.Grid.GroupByRow groupByRow2;
    private Xceed.Grid.ColumnManagerRow columnManagerRow2;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataRow dataRowTemplate1;
    private Xceed.Grid.Column columnSubnet;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column2;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column2;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column3;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column3;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column4;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell celldataRowTemplate1column4;
    private Xceed.Grid.Column columnIpAddress;
    private Xceed.Grid.Column columnSerialNumber;
    private Xceed.Grid.Column columnTag;
    private Xceed.Grid.Group group1;
    private Xceed.Grid.GroupManagerRow groupManagerRow1;
    private PrireLin.Components.GUI.Xceed.Grid.ExtendedGridControl gridDgwList;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelControl;
    private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelGridBorder;
    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandbuttonConnectSubnet;
    private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandbuttonLocateDevice;
    private Xceed.Grid.TextRow rowInitialScan;

    private System.ComponentModel.IContainer components = null;
    private PrireLin.Frameworks.GUIBase.DataTypeAdapters.CommandAdapter selectDeviceCommandObject;
    
  }
}
