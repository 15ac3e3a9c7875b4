/*
 * Sets up the grids on the online form that show signal thresholds. The motherboard-voltages grid
 * only gets localized titles and row labels here. The configured-node signal-level grid is built
 * in full: one label column, then four threshold groups, each with a state image, a limit and an
 * on/off checkbox, arranged around the current value, with hysteresis at the end. The grid has a
 * single row bound to "SIGNAL_LEVEL". CreateNodeConfSignalLevelGrid assigns the column and row
 * fields that InitializeNodeConfSignalLevelGrid later titles, so it must run first. Two caption
 * handlers copy an image's caption into a container's label text.
 */
namespace Briririx.Adm.Gui.Online {

  using System;

  using PrireLin.Components.GUI.Xceed.Grid;
  using PrireLin.Frameworks.GUIBase;
  using PrireLin.Frameworks.GUIBase.BaseControls;
  using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
  using PrireLin.Frameworks.GUIBase.StandardControls.Grid;  
  using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

  using Briririx.Adm.Controls.DataTypeAdapters;
  using BrinoLin.Infrastructure.Localization;


  public partial class OnlineGui : BaseForm {

    /// <summary>
    /// Sets the titles of six existing motherboard-voltage columns and the labels of two rows from
    /// the "Adm.OnlineGui.Strings" table. It creates nothing, so those columns and rows must
    /// already exist. Alarm limits are titled "Out of Specification" and warning limits
    /// "Maintenance Required", the same wording the node grid uses below.
    /// </summary>
    private void InitializeSystemConfMotherboardVoltagesGrid() {
      IResourceManager rm = this.resourceManagerProvider.ResourceManager;

      this.columnMotherboardLowAlarmLimit.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnLowAlarm.Title", "51790987-0b11-4928-b912-df4d0dc7997b", "Low Out of Specification", "Title text for the column.");
      this.columnMotherboardLowWarningLimit.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnLowWarning.Title", "8f5527a2-b780-4e26-9874-978dab36df68", "Low Maintenance Required", "Title text for the column.");
      this.columnMotherboardCurrentValue.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnCurrentValue.Title", "bd7d0e7e-a83c-4a0d-b2fa-126ffb9cdccc", "Current Value", "Title text for the column.");
      this.columnMotherboardHighWarningLimit.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnHighWarning.Title", "a1ae129f-5486-4228-b667-28f3c3e2b883", "High Maintenance Required", "Title text for the column.");
      this.columnMotherboardHighAlarmLimit.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnHighAlarm.Title", "c1d94800-5e11-40b8-9087-439ff3dc876c", "High Out of Specification", "Title text for the column.");
      this.columnMotherboardHysteresis.Title = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.ColumnHysteresis.Title", "b532bacb-5906-40e9-80b7-f7aee4bb4edc", "Hysteresis", "Title text for the column.");

      // Both supply rows are labelled in volts. The node signal-level row below is labelled in
      // millivolts.
      this.rowMotherboardPrimarySupply.Label = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.RowPrimaryVoltage.Label", "d1ec67ed-774a-41e5-9dd1-34066a1140c5", "Primary Voltage [V]", "Label text for the row.");
      this.rowMotherboardSecondarySupply.Label = rm.GetString("Adm.OnlineGui.Strings", "Grid.SystemMotherboardVoltages.RowSecondaryVoltage.Label", "d5a77c60-a717-4115-82eb-425f60c6236f", "Secondary Voltage [V]", "Label text for the row.");
    }
		
    private void CreateNodeConfSignalLevelGrid() {
      // Opens an init block that is closed by EndInit at the very end of this method. All column,
      // row, adapter and linked-cell setup happens between the two calls.
      this.gridConfNodesSettingsSignalLevel.BeginInit();

      // column Label
      this.columnConfNodeLabel = new LabelColumn("Label", 100);

      // The label column has an empty title because it shows the row label ("Signal Level [mV]").
      // Long labels are cut with an ellipsis on one line rather than wrapped.
      this.columnConfNodeLabel.Title = "";
      this.columnConfNodeLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
      this.columnConfNodeLabel.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
      this.columnConfNodeLabel.WordWrap = false;

      // column LOW ALARM
      this.columnConfNodeLowAlarmState = 
				new CodiaColumn("LowAlarmState", ImageCellAdapter.ColumnDataType);
      // State and checkbox columns keep an empty title. In InitializeNodeConfSignalLevelGrid only
      // the limit, current-value and hysteresis columns receive titles, so each group of three
      // shows one heading, carried by its limit column.
      this.columnConfNodeLowAlarmState.Title = "";   
      // The low alarm and low warning state columns both read from AlarmLow and differ only in the
      // ALARM_STATE or WARNING_STATE member. Their on/off flags come from AlarmLowConfig. The high
      // side repeats this pattern with AlarmHigh and AlarmHighConfig.
      this.columnConfNodeLowAlarmState.DataPath = 
				new DataPath("AlarmLow.ALARM_STATE");
      // Every DataPath assignment in this method is followed by DataPathValid = true. A new column
      // should do the same.
      this.columnConfNodeLowAlarmState.DataPathValid = true;
      this.columnConfNodeLowAlarmState.Width = 20;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeLowAlarmState.CellRightBorder = 0;

      // No Title is set here. The localized title comes later from
      // InitializeNodeConfSignalLevelGrid.
      this.columnConfNodeLowAlarmLimit = 
				new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
      this.columnConfNodeLowAlarmLimit.DataPath = 
				new DataPath("AlarmLowLimit");
      this.columnConfNodeLowAlarmLimit.DataPathValid = true;      
      // Limit columns are 35 wide, while image and checkbox columns are 20. The right border is
      // removed on the state and limit cells but kept on the checkbox, so each state | limit |
      // checkbox triple reads as one boxed block.
      this.columnConfNodeLowAlarmLimit.Width = 35;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeLowAlarmLimit.CellRightBorder = 0;
      
      // The checkbox binds AlarmLowConfig.ALARM_ON_OFF. This is the same flag the low alarm state
      // image reads through its AlarmViewerAdapter path below, so the image and the checkbox
      // follow one setting.
      this.columnConfNodeLowAlarmConfig = 
				new CodiaColumn("LowAlarmConfig", 
						CheckBoxCellAdapter.ColumnDataType);
      this.columnConfNodeLowAlarmConfig.Title = "";
      this.columnConfNodeLowAlarmConfig.DataPath = 
				new DataPath("AlarmLowConfig.ALARM_ON_OFF");
      this.columnConfNodeLowAlarmConfig.DataPathValid = true;
      this.columnConfNodeLowAlarmConfig.Width = 20;
      
      // column LOW WARNING
      this.columnConfNodeLowWarningState = 
				new CodiaColumn("LowWarningState", 
						ImageCellAdapter.ColumnDataType);
      this.columnConfNodeLowWarningState.Title = "";
      this.columnConfNodeLowWarningState.DataPath = 
				new DataPath("AlarmLow.WARNING_STATE");
      this.columnConfNodeLowWarningState.DataPathValid = true;
      this.columnConfNodeLowWarningState.Width = 20;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeLowWarningState.CellRightBorder = 0;
      
      // The low warning limit binds WarningLowLimit, a top-level field, not a member of AlarmLow.
      this.columnConfNodeLowWarningLimit = 
				new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
      this.columnConfNodeLowWarningLimit.DataPath = 
				new DataPath("WarningLowLimit");
      this.columnConfNodeLowWarningLimit.DataPathValid = true;      
      this.columnConfNodeLowWarningLimit.Width = 35;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeLowWarningLimit.CellRightBorder = 0;
      
      this.columnConfNodeLowWarningConfig = 
				new CodiaColumn("LowWarningConfig", 
						CheckBoxCellAdapter.ColumnDataType);
      this.columnConfNodeLowWarningConfig.Title = "";
      this.columnConfNodeLowWarningConfig.DataPath = 
				new DataPath("AlarmLowConfig.WARNING_ON_OFF");
      this.columnConfNodeLowWarningConfig.DataPathValid = true;
      this.columnConfNodeLowWarningConfig.Width = 20;

      // column CURRENT VALUE
      this.columnConfNodeCurrentValue = 
				new CodiaColumn("CurrentValue", TextCellAdapter.ColumnDataType);
      // The current value sits between the low and high groups and has no state or checkbox
      // neighbours. At 75 it is the widest data column.
      this.columnConfNodeCurrentValue.DataPath = 
				new DataPath("Actual");
      this.columnConfNodeCurrentValue.DataPathValid = true;
      this.columnConfNodeCurrentValue.Width = 75;

      // column HIGH WARNING
      this.columnConfNodeHighWarningState = 
				new CodiaColumn("HighWarningState", 
						ImageCellAdapter.ColumnDataType);
      this.columnConfNodeHighWarningState.Title = "";
      this.columnConfNodeHighWarningState.DataPath = 
				new DataPath("AlarmHigh.WARNING_STATE");
      this.columnConfNodeHighWarningState.DataPathValid = true;
      this.columnConfNodeHighWarningState.Width = 20;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeHighWarningState.CellRightBorder = 0;
      
      this.columnConfNodeHighWarningLimit = 
				new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
      this.columnConfNodeHighWarningLimit.DataPath = 
				new DataPath("WarningHighLimit");
      this.columnConfNodeHighWarningLimit.DataPathValid = true;      
      this.columnConfNodeHighWarningLimit.Width = 35;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeHighWarningLimit.CellRightBorder = 0;
      
      this.columnConfNodeHighWarningConfig = 
				new CodiaColumn("HighWarningConfig", 
						CheckBoxCellAdapter.ColumnDataType);
      this.columnConfNodeHighWarningConfig.Title = "";
      this.columnConfNodeHighWarningConfig.DataPath = 
				new DataPath("AlarmHighConfig.WARNING_ON_OFF");
      this.columnConfNodeHighWarningConfig.DataPathValid = true;
      this.columnConfNodeHighWarningConfig.Width = 20;
      
      // column HIGH ALARM
      this.columnConfNodeHighAlarmState = 
				new CodiaColumn("HighAlarmState", ImageCellAdapter.ColumnDataType);
      this.columnConfNodeHighAlarmState.Title = "";
      this.columnConfNodeHighAlarmState.DataPath = 
				new DataPath("AlarmHigh.ALARM_STATE");
      this.columnConfNodeHighAlarmState.DataPathValid = true;
      this.columnConfNodeHighAlarmState.Width = 20;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeHighAlarmState.CellRightBorder = 0;
      
      // The high alarm limit binds AlarmHighLimit, matching AlarmLowLimit on the low side.
      this.columnConfNodeHighAlarmLimit = 
				new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
      this.columnConfNodeHighAlarmLimit.DataPath = 
				new DataPath("AlarmHighLimit");
      this.columnConfNodeHighAlarmLimit.DataPathValid = true;      
      this.columnConfNodeHighAlarmLimit.Width = 35;
      // setting this value to 0 removes the right cell border
      this.columnConfNodeHighAlarmLimit.CellRightBorder = 0;
      
      this.columnConfNodeHighAlarmConfig = 
				new CodiaColumn("HighAlarmConfig", 
						CheckBoxCellAdapter.ColumnDataType);
      this.columnConfNodeHighAlarmConfig.Title = "";
      this.columnConfNodeHighAlarmConfig.DataPath = 
				new DataPath("AlarmHighConfig.ALARM_ON_OFF");
      this.columnConfNodeHighAlarmConfig.DataPathValid = true;
      this.columnConfNodeHighAlarmConfig.Width = 20;
      
      // column HYSTERESIS
      this.columnConfNodeHysteresis = 
				new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
      // Hysteresis is a single text column with no state or checkbox and is given width 50.
      this.columnConfNodeHysteresis.DataPath = 
				new DataPath("Hysteresis");
      this.columnConfNodeHysteresis.DataPathValid = true;
      this.columnConfNodeHysteresis.Width = 50;

      // add columns to the grid
      this.gridConfNodesSettingsSignalLevel.AddColumns(
          new Xceed.Grid.Column[] {
              this.columnConfNodeLabel,
              this.columnConfNodeLowAlarmState,
              this.columnConfNodeLowAlarmLimit,
              this.columnConfNodeLowAlarmConfig,
              this.columnConfNodeLowWarningState,
              this.columnConfNodeLowWarningLimit,
              this.columnConfNodeLowWarningConfig,
              this.columnConfNodeCurrentValue,
              this.columnConfNodeHighWarningState,
              this.columnConfNodeHighWarningLimit,
              this.columnConfNodeHighWarningConfig,
              this.columnConfNodeHighAlarmState,
              this.columnConfNodeHighAlarmLimit,
              this.columnConfNodeHighAlarmConfig,
              this.columnConfNodeHysteresis});      

      // show the status column
      this.gridConfNodesSettingsSignalLevel.StatusColumnVisible = true;

      // The grid itself is marked with a valid data path, like each column and the row.
      this.gridConfNodesSettingsSignalLevel.DataPathValid = true;

      // disable sorting
      foreach (Xceed.Grid.Column col in 
          this.gridConfNodesSettingsSignalLevel.InnerGridControl.Columns) {
        // The loop only covers columns present in InnerGridControl.Columns at this point, after
        // AddColumns. A column added later would keep its default sort setting.
        col.CanBeSorted = false;  
      }

      // define the column with the auomatic size function
      this.gridConfNodesSettingsSignalLevel.InnerGridControl.AutoSizeColumnMinWidth = 20;
      // The status column is the auto-size column, so it takes the leftover width and never
      // shrinks below 20. The cast is needed because StatusColumn is assigned to a property typed
      // as Xceed.Grid.Column.
      this.gridConfNodesSettingsSignalLevel.InnerGridControl.AutoSizeColumn = 
          (Xceed.Grid.Column) this.gridConfNodesSettingsSignalLevel.StatusColumn;   

      // new row
      this.rowConfNodeSignalLevel = 
				this.gridConfNodesSettingsSignalLevel.AddNewRow();

      // The grid has exactly one data row, bound to "SIGNAL_LEVEL". The cell adapters below are
      // set on this row's cells, not on the columns.
      this.rowConfNodeSignalLevel.DataPath = 
				new DataPath("SIGNAL_LEVEL");
      // Each state cell gets an ImageCellAdapter around an AlarmViewerAdapter. Its first flag is
      // true for warnings and false for alarms, and its path starts with "^.^." and names the
      // group's on/off flag. Limit, current-value and hysteresis cells use TextCellAdapter over
      // DoubleAdapter with false. Checkbox cells use CheckBoxCellAdapter over BooleanAdapter.
      // Then, in each group, the state cell and the checkbox cell name the limit cell as their
      // BackColorMasterCell, which relies on each cell being an ExtendedDataCell.
      this.rowConfNodeSignalLevel.DataPathValid = true;

      // add DataTypeAdapters and CellAdapters
      #region Low Alarm
      // Low Alarm State
      this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmState].CellAdapter 
          = new ImageCellAdapter(
              new AlarmViewerAdapter(
                  false,
                  true,
                  new DataPath(
                      "^.^.AlarmLowConfig.ALARM_ON_OFF")));

      // Low Alarm Limit
      this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmLimit].CellAdapter
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);

      // Low Alarm Config
      this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmConfig].CellAdapter
          = new CheckBoxCellAdapter(new BooleanAdapter());
      #endregion

      #region Low Warning
      // Low Warning State
      this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningState].CellAdapter
          = new ImageCellAdapter(
              new AlarmViewerAdapter(
                  true,
                  true,
                  new DataPath(
                      "^.^.AlarmLowConfig.WARNING_ON_OFF")));

      // Low Warning Limit
      this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningLimit].CellAdapter
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);

      // Low Warning Config
      this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningConfig].CellAdapter
          = new CheckBoxCellAdapter(new BooleanAdapter());
      #endregion

      #region High Warning
      // High Warning State
      this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningState].CellAdapter
          = new ImageCellAdapter(
              new AlarmViewerAdapter(
                  true,
                  true,
                  new DataPath(
                      "^.^.AlarmHighConfig.WARNING_ON_OFF")));

      // High Warning Limit
      this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningLimit].CellAdapter
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);

      // High Warning Config
      this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningConfig].CellAdapter
          = new CheckBoxCellAdapter(new BooleanAdapter());
      #endregion

      #region High Alarm
      // High Alarm State
      this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmState].CellAdapter
          = new ImageCellAdapter(
              new AlarmViewerAdapter(
                  false,
                  true,
                  new DataPath(
                      "^.^.AlarmHighConfig.ALARM_ON_OFF")));

      // High Alarm Limit
      this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmLimit].CellAdapter
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);

      // High Alarm Config
      this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmConfig].CellAdapter
          = new CheckBoxCellAdapter(new BooleanAdapter());
      #endregion

      #region Current value
      // Current Value
      this.rowConfNodeSignalLevel[this.columnConfNodeCurrentValue].CellAdapter 
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);
      #endregion

      #region Hysteresis
      // Hysteresis
      this.rowConfNodeSignalLevel[this.columnConfNodeHysteresis].CellAdapter
          = new TextCellAdapter(
              new DoubleAdapter(),
              false);
      #endregion

      #region Set linked cells        
      // low alarm
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmState]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmLimit];
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmConfig]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeLowAlarmLimit];

      //low warning
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningState]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningLimit];
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningConfig]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeLowWarningLimit];

      // high warning
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningState]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningLimit];
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningConfig]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeHighWarningLimit];

      //high alarm
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmState]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmLimit];
      ((ExtendedDataCell)
          this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmConfig]).
          BackColorMasterCell =
              this.rowConfNodeSignalLevel[this.columnConfNodeHighAlarmLimit];
      #endregion

      // end edit
      this.rowConfNodeSignalLevel.EndEdit();

      // The row's EndEdit comes just before this, so the adapters and linked cells set on the row
      // are committed while the grid is still in its init block.
      this.gridConfNodesSettingsSignalLevel.EndInit();
    }

    /// <summary>
    /// Sets localized titles on the limit, current-value and hysteresis columns and the row label.
    /// It reads fields assigned in CreateNodeConfSignalLevelGrid, so calling it earlier would
    /// dereference unset fields. The state and checkbox columns keep the empty titles given there.
    /// </summary>
    private void InitializeNodeConfSignalLevelGrid() {
      IResourceManager rm = this.resourceManagerProvider.ResourceManager;

      this.columnConfNodeLowAlarmLimit.Title = rm.GetString("Adm.OnlineGui.Strings", 
          "Grid.ConfNodeSettings.ColumnLowAlarm.Title",
          "958782d5-c989-475e-b08e-e92548857af1", "Low Out of Specification", "Title text for the column.");
      this.columnConfNodeLowWarningLimit.Title = rm.GetString("Adm.OnlineGui.Strings", 
          "Grid.ConfNodeSettings.ColumnLowWarning.Title",
          "6d89f201-35b8-4fda-a831-11135f38b5ff", "Low Maintenance Required", "Title text for the column.");
      this.columnConfNodeCurrentValue.Title = rm.GetString("Adm.OnlineGui.Strings",
          "Grid.ConfNodeSettings.ColumnCurrentValue.Title",
          "326a5542-d740-4e41-8e34-093670352273", "Current Value", "Title text for the column.");
      this.columnConfNodeHighWarningLimit.Title = rm.GetString("Adm.OnlineGui.Strings", 
          "Grid.ConfNodeSettings.ColumnHighWarning.Title",
          "b7760e1e-a18d-4d00-b69c-5a8e1e3c8566", "High Maintenance Required", "Title text for the column.");
      this.columnConfNodeHighAlarmLimit.Title = rm.GetString("Adm.OnlineGui.Strings",
          "Grid.ConfNodeSettings.ColumnHighAlarm.Title",
          "1e19ebe1-af10-4a53-8d89-7cb8c9024adf", "High Out of Specification", "Title text for the column.");
      this.columnConfNodeHysteresis.Title = rm.GetString("Adm.OnlineGui.Strings",
          "Grid.ConfNodeSettings.ColumnHysteresis.Title",
          "d2bea793-5611-4259-b5de-acd64d4d75af", "Hysteresis", "Title text for the column.");

      // This row is labelled in millivolts, unlike the volt-labelled motherboard rows above.
      this.rowConfNodeSignalLevel.Label = rm.GetString("Adm.OnlineGui.Strings", 
          "Grid.ConfNodeSettings.RowSignalLevel.Label",
          "3b993c7e-4f3b-4b2f-9684-2870a2f0cb0d", "Signal Level [mV]", "Label text for the row.");
    }
		
    /// <summary>
    /// Runs each time the device-active image's caption changes and copies that caption into the
    /// device-state container's fixed label text, so the label always shows the current caption.
    /// </summary>
    private void imageConfNodesSettingsDeviceActive_CaptionChanged(
        object sender, EventArgs e) {
      this.containerConfNodesSettingsDeviceState.LabelSettings.FixedText =
          this.imageConfNodesSettingsDeviceActive.Caption;
    }

    /// <summary>
    /// Does the same for the unconfigured-node device-active image, copying its caption into the
    /// unconfigured-node container's fixed label text.
    /// </summary>
    private void imageUnconfNodesDeviceActive_CaptionChanged(object sender, EventArgs e) {
      this.containerUnconfNodesSettingsDeviceState.LabelSettings.FixedText =
          this.imageUnconfNodesDeviceActive.Caption;
    }
  }
}
