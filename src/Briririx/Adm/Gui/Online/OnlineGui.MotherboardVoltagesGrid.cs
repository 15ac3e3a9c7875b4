/*
 * Builds the motherboard supply-voltage grid of the online form: fifteen columns are created and
 * bound by relative data paths, then two rows, primary and secondary supply, are added and each
 * cell is given a typed adapter. A cell's data comes from its row path joined to its column path,
 * so row "U_PWR_PRI" with column "AlarmLowLimit" addresses U_PWR_PRI.AlarmLowLimit. All of the
 * setup sits between BeginInit and EndInit on the grid, and each row is closed with EndEdit before
 * the next one is added. The column and row objects are kept in fields of the partial form class
 * rather than in locals.
 */
using System.Drawing;

using PrireLin;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;

using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using Briririx.Adm.Controls.DataTypeAdapters;


namespace Briririx.Adm.Gui.Online
{
    #region OnlineGui

    public partial class OnlineGui : BaseForm
    {
        #region Grid Definitions

#region MotherboardVoltages

        /// <summary>
        /// Creates every column first and adds them in one AddColumns call, and only then adds
        /// rows, so each new row's cells can be looked up by indexing the row with the column
        /// objects created here.
        /// </summary>
        private void CreateSystemConfMotherboardVoltagesGrid()
        {
            // BeginInit is paired with the EndInit at the end of the method; any new column, row
            // or controller setup belongs between the two.
            gridSystemConfMotherboardVoltages.BeginInit();

            // Create columns
            columnMotherboardLabel = new LabelColumn("Label", 100);
            // Unlike every other column, the label column gets no DataPath; it has an empty title
            // and, at 100, the widest fixed width in the grid, and long labels stay on one line
            // ending in an ellipsis instead of wrapping.
            columnMotherboardLabel.Title = "";
            columnMotherboardLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            columnMotherboardLabel.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            columnMotherboardLabel.WordWrap = false;

            // Each limit band is three adjacent columns: a 20-wide state image, a 35-wide limit
            // text and a 20-wide checkbox. CellRightBorder 0 is set on the state and limit columns
            // only, so the checkbox column keeps its default border and closes the group.
            columnMotherboardLowAlarmState = new CodiaColumn("LowAlarmState", ImageCellAdapter.ColumnDataType);
            columnMotherboardLowAlarmState.Title = "";
            // The state is read from the AlarmLow object, while the matching checkbox reads the
            // separate AlarmLowConfig object; for the primary row this path resolves to
            // U_PWR_PRI.AlarmLow.ALARM_STATE.
            columnMotherboardLowAlarmState.DataPath = new DataPath("AlarmLow.ALARM_STATE");
            columnMotherboardLowAlarmState.DataPathValid = true;
            columnMotherboardLowAlarmState.Width = 20;
            columnMotherboardLowAlarmState.CellRightBorder = 0;


            // No Title is assigned here, unlike the state and config columns, so the limit columns
            // keep whatever default title CodiaColumn gives them.
            columnMotherboardLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
            columnMotherboardLowAlarmLimit.DataPath = new DataPath("AlarmLowLimit");
            columnMotherboardLowAlarmLimit.DataPathValid = true;
            columnMotherboardLowAlarmLimit.Width = 35;
            columnMotherboardLowAlarmLimit.CellRightBorder = 0;

            // The checkbox binds to ALARM_ON_OFF of AlarmLowConfig; each row's low-alarm state
            // image is built with a viewer adapter that reads the same field name through
            // "^.^.AlarmLowConfig.ALARM_ON_OFF", so the image and this checkbox refer to one flag.
            columnMotherboardLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnMotherboardLowAlarmConfig.Title = "";
            columnMotherboardLowAlarmConfig.DataPath = new DataPath("AlarmLowConfig.ALARM_ON_OFF");
            columnMotherboardLowAlarmConfig.DataPathValid = true;
            columnMotherboardLowAlarmConfig.Width = 20;

            // The low warning group repeats the alarm layout but uses the WARNING_STATE and
            // WARNING_ON_OFF fields of the same AlarmLow and AlarmLowConfig objects, while its
            // limit comes from the separate WarningLowLimit value.
            columnMotherboardLowWarningState = new CodiaColumn("LowWarningState", ImageCellAdapter.ColumnDataType);
            columnMotherboardLowWarningState.Title = "";
            columnMotherboardLowWarningState.DataPath = new DataPath("AlarmLow.WARNING_STATE");
            columnMotherboardLowWarningState.DataPathValid = true;
            columnMotherboardLowWarningState.Width = 20;
            columnMotherboardLowWarningState.CellRightBorder = 0;

            columnMotherboardLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
            columnMotherboardLowWarningLimit.DataPath = new DataPath("WarningLowLimit");
            columnMotherboardLowWarningLimit.DataPathValid = true;
            columnMotherboardLowWarningLimit.Width = 35;
            columnMotherboardLowWarningLimit.CellRightBorder = 0;

            columnMotherboardLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnMotherboardLowWarningConfig.Title = "";
            columnMotherboardLowWarningConfig.DataPath = new DataPath("AlarmLowConfig.WARNING_ON_OFF");
            columnMotherboardLowWarningConfig.DataPathValid = true;
            columnMotherboardLowWarningConfig.Width = 20;

            // The current value sits between the low and high groups at width 75; no
            // CellRightBorder is set on it.
            columnMotherboardCurrentValue = new CodiaColumn("CurrentValue", TextCellAdapter.ColumnDataType);
            columnMotherboardCurrentValue.DataPath = new DataPath("Actual");
            columnMotherboardCurrentValue.DataPathValid = true;
            columnMotherboardCurrentValue.Width = 75;

            // The high side mirrors the low side, warning group first and alarm group outermost,
            // so left to right the columns read low alarm, low warning, actual, high warning, high
            // alarm. Both high groups read the AlarmHigh and AlarmHighConfig objects.
            columnMotherboardHighWarningState = new CodiaColumn("HighWarningState", ImageCellAdapter.ColumnDataType);
            columnMotherboardHighWarningState.Title = "";
            columnMotherboardHighWarningState.DataPath = new DataPath("AlarmHigh.WARNING_STATE");
            columnMotherboardHighWarningState.DataPathValid = true;
            columnMotherboardHighWarningState.Width = 20;
            columnMotherboardHighWarningState.CellRightBorder = 0;

            columnMotherboardHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
            columnMotherboardHighWarningLimit.DataPath = new DataPath("WarningHighLimit");
            columnMotherboardHighWarningLimit.DataPathValid = true;
            columnMotherboardHighWarningLimit.Width = 35;
            columnMotherboardHighWarningLimit.CellRightBorder = 0;

            columnMotherboardHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnMotherboardHighWarningConfig.Title = "";
            columnMotherboardHighWarningConfig.DataPath = new DataPath("AlarmHighConfig.WARNING_ON_OFF");
            columnMotherboardHighWarningConfig.DataPathValid = true;
            columnMotherboardHighWarningConfig.Width = 20;

            // This column is declared with the image data type like the other state columns;
            // each row sets an image cell adapter on it.
            columnMotherboardHighAlarmState = new CodiaColumn("HighAlarmState", ImageCellAdapter.ColumnDataType);
            columnMotherboardHighAlarmState.Title = "";
            columnMotherboardHighAlarmState.DataPath = new DataPath("AlarmHigh.ALARM_STATE");
            columnMotherboardHighAlarmState.DataPathValid = true;
            columnMotherboardHighAlarmState.Width = 20;
            columnMotherboardHighAlarmState.CellRightBorder = 0;

            columnMotherboardHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
            columnMotherboardHighAlarmLimit.DataPath = new DataPath("AlarmHighLimit");
            columnMotherboardHighAlarmLimit.DataPathValid = true;
            columnMotherboardHighAlarmLimit.Width = 35;
            columnMotherboardHighAlarmLimit.CellRightBorder = 0;

            columnMotherboardHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnMotherboardHighAlarmConfig.Title = "";
            columnMotherboardHighAlarmConfig.DataPath = new DataPath("AlarmHighConfig.ALARM_ON_OFF");
            columnMotherboardHighAlarmConfig.DataPathValid = true;
            columnMotherboardHighAlarmConfig.Width = 20;

            // One hysteresis value per row, placed after the high alarm group as the last data
            // column.
            columnMotherboardHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
            columnMotherboardHysteresis.DataPath = new DataPath("Hysteresis");
            columnMotherboardHysteresis.DataPathValid = true;
            columnMotherboardHysteresis.Width = 50;

            #region add columns

            // AddColumns of grid
            gridSystemConfMotherboardVoltages.AddColumns(
                         columnMotherboardLabel,
                         columnMotherboardLowAlarmState,
                         columnMotherboardLowAlarmLimit,
                         columnMotherboardLowAlarmConfig,
                         columnMotherboardLowWarningState,
                         columnMotherboardLowWarningLimit,
                         columnMotherboardLowWarningConfig,
                         columnMotherboardCurrentValue,
                         columnMotherboardHighWarningState,
                         columnMotherboardHighWarningLimit,
                         columnMotherboardHighWarningConfig,
                         columnMotherboardHighAlarmState,
                         columnMotherboardHighAlarmLimit,
                         columnMotherboardHighAlarmConfig,
                         columnMotherboardHysteresis
                         );
            // Enabled after the data columns are added and before StatusColumn is used as the
            // auto-size column below.
            gridSystemConfMotherboardVoltages.StatusColumnVisible = true;
            // Every DataPath assignment in this method, on the grid's columns, rows and row
            // controller, is followed by DataPathValid = true; a new binding should keep that
            // pairing.
            gridSystemConfMotherboardVoltages.DataPathValid = true;
            // Walks the inner Xceed grid's own column collection rather than the fifteen columns
            // created above, so whatever columns the inner grid holds at this point are made
            // unsortable and rows keep the order in which they are added.
            foreach (Xceed.Grid.Column column in gridSystemConfMotherboardVoltages.InnerGridControl.Columns)
            {
                column.CanBeSorted = false;
            }
            // Set up auto resizing of columns
            gridSystemConfMotherboardVoltages.InnerGridControl.AutoSizeColumnMinWidth = 20;
            // The status column takes up spare width, with 20 as the minimum auto-size width; the
            // fixed widths set above add up to 525 (100 + four groups of 75 + 75 + 50).
            gridSystemConfMotherboardVoltages.InnerGridControl.AutoSizeColumn = gridSystemConfMotherboardVoltages.StatusColumn;

            #endregion

            #region Primary Supply

            // The new row is stored in a field and also aliased by the local row, which is
            // reassigned for the secondary row so both blocks can use identical cell setup code.
            rowMotherboardPrimarySupply = gridSystemConfMotherboardVoltages.AddNewRow();
            CodiaRow row = rowMotherboardPrimarySupply;

            // Root of every cell path in this row; with column path "Actual", the current-value
            // cell reads U_PWR_PRI.Actual.
            row.DataPath = new DataPath("U_PWR_PRI");
            // Below, each cell gets an adapter whose kind matches its column's data type: state
            // cells an ImageCellAdapter over an AlarmViewerAdapter, limit, value and hysteresis
            // cells a TextCellAdapter over a DoubleAdapter, and checkbox cells a BooleanAdapter.
            // Alarm viewers are built with false as first argument and warning viewers with true.
            // In each band the state and config cells take that band's limit cell as
            // BackColorMasterCell.
            row.DataPathValid = true;

            ((ExtendedDataCell)row[columnMotherboardLowAlarmState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(false, true, new DataPath("^.^.AlarmLowConfig.ALARM_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardLowAlarmLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardLowAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardLowAlarmState]).BackColorMasterCell =
                             row[columnMotherboardLowAlarmLimit];
            ((ExtendedDataCell)row[columnMotherboardLowAlarmConfig]).BackColorMasterCell =
                             row[columnMotherboardLowAlarmLimit];

            ((ExtendedDataCell)row[columnMotherboardLowWarningState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(true, true, new DataPath("^.^.AlarmLowConfig.WARNING_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardLowWarningLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardLowWarningConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardLowWarningState]).BackColorMasterCell =
                             row[columnMotherboardLowWarningLimit];
            ((ExtendedDataCell)row[columnMotherboardLowWarningConfig]).BackColorMasterCell =
                             row[columnMotherboardLowWarningLimit];

            ((ExtendedDataCell)row[columnMotherboardCurrentValue]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);

            ((ExtendedDataCell)row[columnMotherboardHighWarningState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(true, true, new DataPath("^.^.AlarmHighConfig.WARNING_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardHighWarningLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardHighWarningConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardHighWarningState]).BackColorMasterCell =
                             row[columnMotherboardHighWarningLimit];
            ((ExtendedDataCell)row[columnMotherboardHighWarningConfig]).BackColorMasterCell =
                             row[columnMotherboardHighWarningLimit];

            ((ExtendedDataCell)row[columnMotherboardHighAlarmState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(false, true, new DataPath("^.^.AlarmHighConfig.ALARM_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardHighAlarmLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardHighAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardHighAlarmState]).BackColorMasterCell =
                             row[columnMotherboardHighAlarmLimit];
            ((ExtendedDataCell)row[columnMotherboardHighAlarmConfig]).BackColorMasterCell =
                             row[columnMotherboardHighAlarmLimit];


            ((ExtendedDataCell)row[columnMotherboardHysteresis]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);

            // Closes the primary row before the next AddNewRow; the secondary block repeats the
            // same adapters and master-cell links, so a change to one block has to be made in the
            // other as well.
            row.EndEdit();

            #endregion

            #region Secondary Supply

            rowMotherboardSecondarySupply = gridSystemConfMotherboardVoltages.AddNewRow();
            // From here on every row[...] lookup refers to the secondary row; the primary row
            // stays reachable through its field.
            row = rowMotherboardSecondarySupply;

            // Gives this row's cells paths such as U_PWR_SEC.WarningLowLimit and U_PWR_SEC.Actual,
            // the same full paths the row controller below is given.
            row.DataPath = new DataPath("U_PWR_SEC");
            row.DataPathValid = true;

            ((ExtendedDataCell)row[columnMotherboardLowAlarmState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(false, true, new DataPath("^.^.AlarmLowConfig.ALARM_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardLowAlarmLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardLowAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardLowAlarmState]).BackColorMasterCell =
                             row[columnMotherboardLowAlarmLimit];
            ((ExtendedDataCell)row[columnMotherboardLowAlarmConfig]).BackColorMasterCell =
                             row[columnMotherboardLowAlarmLimit];

            ((ExtendedDataCell)row[columnMotherboardLowWarningState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(true, true, new DataPath("^.^.AlarmLowConfig.WARNING_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardLowWarningLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardLowWarningConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardLowWarningState]).BackColorMasterCell =
                             row[columnMotherboardLowWarningLimit];
            ((ExtendedDataCell)row[columnMotherboardLowWarningConfig]).BackColorMasterCell =
                             row[columnMotherboardLowWarningLimit];

            ((ExtendedDataCell)row[columnMotherboardCurrentValue]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);

            ((ExtendedDataCell)row[columnMotherboardHighWarningState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(true, true, new DataPath("^.^.AlarmHighConfig.WARNING_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardHighWarningLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardHighWarningConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardHighWarningState]).BackColorMasterCell =
                             row[columnMotherboardHighWarningLimit];
            ((ExtendedDataCell)row[columnMotherboardHighWarningConfig]).BackColorMasterCell =
                             row[columnMotherboardHighWarningLimit];

            ((ExtendedDataCell)row[columnMotherboardHighAlarmState]).CellAdapter = new ImageCellAdapter(
                              new AlarmViewerAdapter(false, true, new DataPath("^.^.AlarmHighConfig.ALARM_ON_OFF")));
            ((ExtendedDataCell)row[columnMotherboardHighAlarmLimit]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);
            ((ExtendedDataCell)row[columnMotherboardHighAlarmConfig]).CellAdapter = new CheckBoxCellAdapter(
                              new BooleanAdapter());

            ((ExtendedDataCell)row[columnMotherboardHighAlarmState]).BackColorMasterCell =
                             row[columnMotherboardHighAlarmLimit];
            ((ExtendedDataCell)row[columnMotherboardHighAlarmConfig]).BackColorMasterCell =
                             row[columnMotherboardHighAlarmLimit];


            ((ExtendedDataCell)row[columnMotherboardHysteresis]).CellAdapter = new TextCellAdapter(
                              new DoubleAdapter(), false);

            // Only the secondary row gets a GridElementVisibilityController; the primary row is
            // set up without one.
            row.RowController = new GridElementVisibilityController();
            // The grid is the controller's root path provider, and the controller's paths below
            // are written in full with the U_PWR_SEC prefix instead of relative to the row.
            row.RowController.RootPathProvider = gridSystemConfMotherboardVoltages;
            row.RowController.DataPath = new DataPath("U_PWR_SEC.WarningLowLimit");
            // Besides its main path WarningLowLimit, the controller is also given the secondary
            // supply's Actual value; both are values this row already shows in its own cells.
            row.RowController.AdditionalDataPaths = new DataPath[] {new DataPath("U_PWR_SEC.Actual")};
            row.RowController.DataPathValid = true;

            // Closes the secondary row only after its controller has been attached.
            row.EndEdit();

            #endregion

            // Ends the initialization block opened by BeginInit, with both rows, their adapters
            // and the secondary row's controller already in place.
            gridSystemConfMotherboardVoltages.EndInit();
        }

#endregion

#endregion

	}
	#endregion
}
