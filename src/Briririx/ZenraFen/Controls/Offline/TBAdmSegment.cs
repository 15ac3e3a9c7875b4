/*
 * Shows one segment's settings on three tabs: segment configuration, field devices and topology.
 * The designer layout binds most controls by data path, but OnInitialize builds two grids in code:
 * a 16-row list bound to FDConfigured[0] through FDConfigured[15], and a four-row grid of
 * signal-level limits. It then puts an image on each row's detail button and fills in localized
 * texts. Clicking a detail button unchecks the others, points the hidden detail panel at that
 * row's data path and moves the panel level with the grid. A change of the grid's full data path
 * unchecks every button and hides the panel again. The mode selector decides which tabs and alarm
 * controls are usable.
 */
using System;
using System.Windows.Forms;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;

namespace Briririx.ZenraFen.Controls.Offline
{
  public partial class TBAdmSegment : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase
  {
    /// <summary>
    /// The grid columns are created by BuildFDConfiguredGrid and BuildNodesSignalLevelGrid, not by
    /// InitializeComponent, so they stay null until OnInitialize has called those two methods.
    /// </summary>
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colAdr;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colTag;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetails;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevel;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsSignalLevelAlarmEnabled;
    private PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn _colNodeDetailsDesc;

    /// <summary>
    /// InitializeComponent creates the designer controls and wires the mode-selector and grid-path
    /// handlers; the grids have no columns or rows until OnInitialize runs.
    /// </summary>
    public TBAdmSegment()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // The container is disposed only on an explicit Dispose call, not from a finalizer, and only
      // when it exists.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Called by the framework when the control has been created and the ResourceManager 
    /// is available.
    /// </summary>
    protected override void OnInitialize()
    {
      // The base runs first so that ResourceManager is available for the lookups below and for the
      // check in BuildFDConfiguredGrid.
      base.OnInitialize();

      BrinoLin.Infrastructure.Localization.IResourceManager res = ResourceManager;

      // Both grids must be built before the column titles and row texts below are set, because
      // those statements use the column fields and rows that the Build methods create.
      BuildFDConfiguredGrid();
      BuildNodesSignalLevelGrid();

      // manually add the button images to all created cells(since they are not part of the data path)
      System.Drawing.Bitmap detailImage = res.GetImage("Adm2Controls.Images", "SegmentMeasurements.ShowDetails",
        "b49a8a51-b8d0-4f4a-b5b7-5aff5f00fada");
      // The button column has no data path, so its cells are never filled from data and the image
      // has to be set here once. The explicit cast expects every row's button cell to hold
      // ButtonCellData; a different value would throw InvalidCastException.
      foreach (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow row in gridFDConfigured.InnerGridControl.DataRows)
      {
        PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData btnCellData =
          (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)row[_colNodeDetails].Value;

        // The modified cell data is written back into the cell so that the grid holds the changed
        // value. DetailViewButton_Click and gridFDConfigured_FullDataPathChanged use the same
        // read, change and write-back pattern.
        btnCellData.Image = detailImage;
        row[_colNodeDetails].Value = btnCellData;
      }

      //set texts of first level items
      tabSegConf.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.SegmentConfig",
        "a61ab9a2-f559-46b7-8bd1-92bc2cc84303", "Segment Configuration", "Tabpage Segment Configuration");
      // Each GetString call passes the resource set, the key, an id, the fallback text and a
      // description of where the text is used.
      tabNodesConfig.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.NodesConfig",
        "0d67fcc6-b6cf-41d1-8a19-20739f13157f", "Field Devices", "Tabpage Nodes Configuration");
      tabTopologySettings.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "TabPage.SegmentTopology",
        "46396b23-8191-48af-80f1-b828b4929be2", "Topology Settings", "Tabpage Topology Settings");

      sectionSegmentOverview.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentOverview",
        "c092ccca-fcbc-49f7-b431-8db41ec196af", "Segment Overview", "Section header Segment ");
      sectionFDConfigured.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "Section.ConfiguredNodes",
        "e8f0330e-5565-465e-850f-0b0288c058e8", "Configured Field devices", "Section header Configured Nodes ");
      sectionSegmentAlarms.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "Section.SegmentAlarms",
        "35770a40-1e19-4c0b-ae6b-a6c3aeee25d2", "Segment Alarms", "Section header Segment Alarms");

      // These texts replace the fixed labels PS_A and PS_B set in InitializeComponent; the
      // designer set LabelSettings.Text to FixedText, so the checkboxes show whatever FixedText
      // holds.
      checkboxPSA.LabelSettings.FixedText = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_A",
        "cce21356-1701-459f-bc6a-4bfcc6c93372", "Powersupply Module A", "Label for Alarm status and checkbox for Powersupply Module A");
      checkboxPSB.LabelSettings.FixedText = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.Label.FieldbusPowerSupply.PS_B",
        "0c452051-a012-4945-bba7-1a56a8b11365", "Powersupply Module B", "Label for Alarm status and checkbox for Powersupply Module B");

      // Titles can only be set here, after BuildFDConfiguredGrid has created these columns.
      _colAdr.Title = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Address",
        "6ce798df-b140-4f65-af72-8cb81f83cf58", "Address", "Column Header in Segments configured nodes list");
      _colTag.Title = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Tag",
        "0f49603c-6cd4-4247-83a2-7a34fca1ab75", "Tag", "Column Header in Segments configured nodes list");
      _colNodeDetails.Title = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Segment.NodesGrid.Details",
        "c0ac7f2e-13c1-4a0a-9489-28bdccad66d7", "Show Node Details", "Column Header in Segments configured nodes list");

      sectionNodeCouplerStatus.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.CouplerStatus",
        "65fbfd92-5f8a-4035-9575-0051395a04c1", "Coupler Alarms", "Section header title in Nodes section");
      sectionNodeSignalLevel.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.SignalLevel",
        "a118ba01-631d-4ee1-a167-e1db7ddd3620", "Device Signal Level", "Section header title in Nodes section");
      sectionNodeStatus.HeaderCaption.Text = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.Section.Status",
        "0dbad007-1a63-4fc0-9155-5115c5c11718", "Node Status", "Section header title in Nodes section");

      _colNodeDetailsDesc.Title = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Description",
        "50969035-e443-46a0-8114-b8d44d65e7c9", "Description", "Column Header in Nodes Signal Level Grid");
      _colNodeDetailsSignalLevel.Title = res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.SignalLevel",
        "405c236f-24e9-4d5d-a6b7-d29b5432d018", "Signal Level", "Column Header in Nodes Signal Level Grid");

      // Indices 0 to 3 follow the order in which BuildNodesSignalLevelGrid adds its rows: alarm
      // low, warning low, warning high and alarm high. Reordering the rows there means changing
      // these indices too. The description column has no data path, so these texts are set
      // directly on the cells.
      gridFDSignalLevel.InnerGridControl.DataRows[0].Cells[_colNodeDetailsDesc.Index].Value = 
        res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.AlarmLow",
          "4261d5cb-7711-4479-adae-77cba577a566", "Out of spec. low", "Row text in Nodes Signal Level Grid");
      gridFDSignalLevel.InnerGridControl.DataRows[1].Cells[_colNodeDetailsDesc.Index].Value = 
        res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.WarningLow",
          "20b6cd0b-fd3f-466b-9514-8a94713627f4", "Maintenance low", "Row text in Nodes Signal Level Grid");
      gridFDSignalLevel.InnerGridControl.DataRows[2].Cells[_colNodeDetailsDesc.Index].Value =
        res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.WarningHigh",
          "62d2fc53-15df-4aae-9566-3deb8a335689", "Maintenance high", "Row text in Nodes Signal Level Grid");
      gridFDSignalLevel.InnerGridControl.DataRows[3].Cells[_colNodeDetailsDesc.Index].Value =
        res.GetString("Briririx.ZenraFen.Controls.Strings", "ADM.Nodes.SignalLevelGrid.Row.AlarmHigh",
          "1bca1f90-cbba-458e-ab1a-a2fac30eee7c", "Out of spec. high", "Row text in Nodes Signal Level Grid");

    }

    /// <summary>
    /// Defines the address, tag and detail-button columns and adds 16 rows. Each row is bound to
    /// FDConfigured[i], and its address and tag cells are bound to DEVICE_SET_ADDRESS and
    /// DEVICE_TAG for that row; for example, the address cell of row 3 belongs to FDConfigured[3].
    /// The rows' data paths are later reused by DetailViewButton_Click to point the detail panel at
    /// one device.
    /// </summary>
    private void BuildFDConfiguredGrid()
    {
      // OnInitialize only calls this method after base.OnInitialize, so ResourceManager is
      // expected to be set; the contract check stops here if it is not.
      DbC.RequireMemberNotNull(this, this.ResourceManager);

      // Column and row setup is bracketed by BeginInit and EndInit, so the grid applies the whole
      // configuration in one step.
      gridFDConfigured.BeginInit();

      #region define columns

      _colAdr = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Address",
        PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
      _colAdr.DataPath = new DataPath("DEVICE_SET_ADDRESS");
      _colAdr.DataPathValid = true;
      _colAdr.Width = 40;

      _colTag = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Tag",
        PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
      _colTag.DataPath = new DataPath("DEVICE_TAG");
      _colTag.DataPathValid = true;
      _colTag.Width = 170;

      // This column has no data path. Its cells carry button state (checked flag and image) rather
      // than device data.
      _colNodeDetails = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("NodeDetails",
        PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter.ColumnDataType);
      _colNodeDetails.CanBeSorted = false;
      _colNodeDetails.Width = 30;
      #endregion

      this.gridFDConfigured.AddColumns(_colAdr, _colTag, _colNodeDetails);

      PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow rowi;

      // The row count is fixed at 16, giving indices 0 to 15 no matter how many devices the data
      // holds.
      for (int i = 0; i < 16; ++i)
      {
        rowi = this.gridFDConfigured.AddNewRow();

        rowi.AutoHeightMode = Xceed.Grid.AutoHeightMode.AutoHeight;

        rowi.DataPath = new DataPath(string.Format("FDConfigured[{0}]", i));
        rowi.DataPathValid = true;

        // set cell adapters for mandatory columns
        rowi[_colAdr].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
          new PrireLin.Frameworks.GUIBase.DataTypeAdapters.IntegerAdapter(), false);

        rowi[_colTag].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
          new PrireLin.Frameworks.GUIBase.DataTypeAdapters.StringAdapter(), false);

        // Every row's button uses the same click handler, which finds the clicked row by comparing
        // each button cell with the sender.
        rowi[_colNodeDetails].CellAdapter = new PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellAdapter(
          true
          , new EventHandler(DetailViewButton_Click)
          , false);

        // EndEdit commits the row after its data path and cell adapters are set.
        rowi.EndEdit();
      }

      // The tag column takes whatever width is left after the fixed 40-pixel address and 30-pixel
      // button columns.
      gridFDConfigured.InnerGridControl.AutoSizeColumn = _colTag;
      gridFDConfigured.InnerGridControl.AutoSizeColumnMode = PrireLin.Components.GUI.Xceed.Grid.ColumnAutoSizeMode.FillWithinAvailableSize;
      gridFDConfigured.EndInit();
    }

    /// <summary>
    /// Builds a fixed four-row grid of signal-level limits for the device shown in the detail
    /// panel; in the designer its root path provider is panelDeviceDetail. The value column and the
    /// enable column both point at SIGNAL_LEVEL, and each row's cells set their own paths for that
    /// row's limit and its enable flag. The description column stays unbound and gets its texts
    /// from OnInitialize.
    /// </summary>
    private void BuildNodesSignalLevelGrid()
    {
      gridFDSignalLevel.BeginInit();

      #region define columns

      _colNodeDetailsDesc = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Description",
        typeof(string));
      _colNodeDetailsDesc.Width = 100;

      _colNodeDetailsSignalLevel = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Signal Level",
        PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
      _colNodeDetailsSignalLevel.DataPath = new DataPath("SIGNAL_LEVEL");
      _colNodeDetailsSignalLevel.DataPathValid = true;
      _colNodeDetailsSignalLevel.Width = 80;
      // The zero right border and the BackColorMasterCell links below make each value cell and its
      // enable checkbox look like one cell.
      _colNodeDetailsSignalLevel.CellRightBorder = 0;

      _colNodeDetailsSignalLevelAlarmEnabled = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaColumn("Signal Level Alarm Enabled",
        PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter.ColumnDataType);
      _colNodeDetailsSignalLevelAlarmEnabled.DataPath = new DataPath("SIGNAL_LEVEL");
      _colNodeDetailsSignalLevelAlarmEnabled.DataPathValid = true;
      _colNodeDetailsSignalLevelAlarmEnabled.Width = 20;
      _colNodeDetailsSignalLevelAlarmEnabled.CanBeSorted = false;
      #endregion

      gridFDSignalLevel.AddColumns(_colNodeDetailsDesc, _colNodeDetailsSignalLevel, _colNodeDetailsSignalLevelAlarmEnabled);

      // first row - Alarm Low Limit

      PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow alarmLowRow = gridFDSignalLevel.AddNewRow();
      alarmLowRow.DataPathValid = true;

      // set value and its alarm enabled wit their according data paths
      alarmLowRow[_colNodeDetailsSignalLevel].DataPath = new DataPath("AlarmLowLimit");
      alarmLowRow[_colNodeDetailsSignalLevel].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);

      alarmLowRow[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("AlarmLowEnabled");
      alarmLowRow[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
      // The checkbox cell is linked to the value cell of the same row for its background color.
      alarmLowRow[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = alarmLowRow[_colNodeDetailsSignalLevel];

      alarmLowRow.EndEdit();

      // second row - Warning Low

      PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow warningLowRow = gridFDSignalLevel.AddNewRow();
      warningLowRow.DataPathValid = true;

      // set value and its alarm enabled wit their according data paths
      warningLowRow[_colNodeDetailsSignalLevel].DataPath = new DataPath("WarningLow.Value");
      warningLowRow[_colNodeDetailsSignalLevel].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);

      // Warning rows use nested paths such as WarningLow.Value, whereas alarm rows use flat names
      // such as AlarmLowLimit, so paths cannot be copied between row kinds.
      warningLowRow[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("WarningLow.WarningEnabled");
      warningLowRow[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
      warningLowRow[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = warningLowRow[_colNodeDetailsSignalLevel];

      warningLowRow.EndEdit();

      // third row - Warning High

      PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow warningHighRow = gridFDSignalLevel.AddNewRow();
      warningHighRow.DataPathValid = true;

      // set value and its alarm enabled wit their according data paths
      warningHighRow[_colNodeDetailsSignalLevel].DataPath = new DataPath("WarningHigh.Value");
      warningHighRow[_colNodeDetailsSignalLevel].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);

      warningHighRow[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("WarningHigh.WarningEnabled");
      warningHighRow[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
      warningHighRow[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = warningHighRow[_colNodeDetailsSignalLevel];

      warningHighRow.EndEdit();

      // fourth row - Alarm High Limit

      PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow alarmHighRow = gridFDSignalLevel.AddNewRow();
      alarmHighRow.DataPathValid = true;

      // set value and its alarm enabled wit their according data paths
      alarmHighRow[_colNodeDetailsSignalLevel].DataPath = new DataPath("AlarmHighLimit");
      alarmHighRow[_colNodeDetailsSignalLevel].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);

      alarmHighRow[_colNodeDetailsSignalLevelAlarmEnabled].DataPath = new DataPath("AlarmHighEnabled");
      alarmHighRow[_colNodeDetailsSignalLevelAlarmEnabled].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(
        new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
      alarmHighRow[_colNodeDetailsSignalLevelAlarmEnabled].BackColorMasterCell = alarmHighRow[_colNodeDetailsSignalLevel];

      alarmHighRow.EndEdit();

      // Auto-sizing runs here, before OnInitialize fills in the localized descriptions.
      gridFDSignalLevel.PerformColumnAutoSize(_colNodeDetailsDesc);
      gridFDSignalLevel.EndInit();
    }

    /// <summary>
    /// Click event handler of the detail view button column cells in the configured nodes grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DetailViewButton_Click(object sender, EventArgs e)
    {
      // foundPath stays null unless the clicked button cell is found and is checked, which is also
      // the case when the click unchecked it.
      DataPath foundPath = null;

      // easily iterate through all rows, instead of using datapaths or indexes...
      foreach (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow row in gridFDConfigured.InnerGridControl.DataRows)
      {
        // Every row is scanned, so at most one button stays checked, and the sender's cell is
        // found by reference comparison.
        Xceed.Grid.Cell rowBtnCell = row[_colNodeDetails];
        // for every button cell which has value and its value is of type "ButtonCellData",
        // if the cell is not the sender button cell set the Checked property to false (= not pressed)
        // else if it was checked determine its full data path and show its detail view as well as
        // set a correct Top value

        if (rowBtnCell.Value is PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)
        {
          PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData cellData =
            (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)rowBtnCell.Value;

          if (rowBtnCell != sender)
          {
            if (cellData.Checked)
            {
              // Other rows' buttons are unchecked, and the changed data is written back into the
              // cell.
              cellData.Checked = false;
              rowBtnCell.Value = cellData;
            }
          }
          else if (cellData.Checked)
          {
            // The path is the one set on the row in BuildFDConfiguredGrid, for example
            // FDConfigured[5] for the sixth row.
            foundPath = (rowBtnCell.ParentRow as PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow).DataPath;

            // find the top where the detail section is to be inserted
            int top = 0;
            // Adds up the Top offsets from the grid up to, but not including, tabNodesConfig. With
            // the designer layout, the grid at 10 inside sectionFDConfigured at 8 gives a top of
            // 18. If tabNodesConfig is not an ancestor, the loop ends when Parent is null.
            Control parent = gridFDConfigured;
            while ((parent != null) && (parent != tabNodesConfig))
            {
              top += parent.Top;
              parent = parent.Parent;
            }
            panelDeviceDetail.Top = top;
          }
        }
      }

      // With no checked button (the sender was unchecked or not found), the panel's binding is
      // marked invalid and the panel is hidden.
      if (foundPath == null)
      {
        panelDeviceDetail.DataPathValid = false;
        panelDeviceDetail.Visible = false;
        return;
      }

      // set the path, enable it and make it visible
      panelDeviceDetail.DataPathValid = false;
      panelDeviceDetail.DataPath = foundPath;
      panelDeviceDetail.DataPathValid = true;
      panelDeviceDetail.Visible = true;
    }

    /// <summary>
    /// Runs when the mode selector's value changes; the handler is wired in InitializeComponent.
    /// Mode 1 makes the node and topology tabs selectable but leaves the node tab's content and the
    /// alarm section disabled. Mode 0 makes both tabs unselectable and hides the alarm section with
    /// AutoHide off. Any other value enables everything.
    /// </summary>
    private void segmentModeSelector1_SegmentModeValueChanged(object sender, EventArgs e)
    {
      if (segmentModeSelector1.SegmentModeValue == 1)
      {
        this.tabNodesConfig.TabEnabled = true;
        this.tabNodesConfig.Enabled = false;
        this.tabTopologySettings.TabEnabled = true;
        this.sectionSegmentAlarms.Enabled = false;
        this.sectionSegmentAlarms.AutoHide = true;
        this.sectionSegmentAlarms.Visible = true;
      }
      else if (segmentModeSelector1.SegmentModeValue == 0)
      {
        // This branch does not touch the Enabled flags; the other two branches set them again when
        // the mode changes.
        this.tabNodesConfig.TabEnabled = false;
        this.tabTopologySettings.TabEnabled = false;
        this.sectionSegmentAlarms.AutoHide = false;
        this.sectionSegmentAlarms.Visible = false;
      }
      else
      {
        this.tabNodesConfig.TabEnabled = true;
        this.tabNodesConfig.Enabled = true;
        this.tabTopologySettings.TabEnabled = true;
        this.sectionSegmentAlarms.Enabled = true;
        this.sectionSegmentAlarms.AutoHide = true;
        this.sectionSegmentAlarms.Visible = true;
      }
    }

    /// <summary>
    /// Handles the FullDataPathChanged event of the configured nodes grid.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The <see cref="PrireLin.Frameworks.GUIBase.DataPathChangedEventArgs"/> 
    /// instance containing the event data.</param>
    private void gridFDConfigured_FullDataPathChanged(
      object sender, PrireLin.Frameworks.GUIBase.DataPathChangedEventArgs e)
    {
      // A change of the grid's full data path means the rows may now refer to other devices, so
      // every checked button is cleared and the detail panel is hidden. Unlike the click handler,
      // the value is cast without a type test, so every row's button cell must hold
      // ButtonCellData.
      foreach (PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow row in this.gridFDConfigured.InnerGridControl.DataRows)
      {
        PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData btnCellData =
          (PrireLin.Components.GUI.Xceed.Grid.CellAdapters.ButtonCellData)row[_colNodeDetails].Value;

        if (btnCellData.Checked)
        {
          btnCellData.Checked = false;
          row[_colNodeDetails].Value = btnCellData;
        }
      }

      // Marking the path invalid as well as hiding the panel matches the no-selection branch of
      // DetailViewButton_Click.
      panelDeviceDetail.DataPathValid = false;
      panelDeviceDetail.Visible = false;
    }
  }
}
