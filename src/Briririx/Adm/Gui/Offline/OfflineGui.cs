/*
 * Builds and localizes a grid for editing two motherboard supply voltages, a primary and a
 * secondary one, each with low and high alarm and warning limits, their on/off flags and a
 * hysteresis. CreateSystemConfMotherboardVoltagesGrid creates the columns, each bound to a data
 * path, then adds two fixed rows bound to U_PWR_PRI and U_PWR_SEC and gives every cell its
 * adapter. InitializeSystemConfMotherboardVoltagesGrid then sets column titles and row labels
 * through the resource manager. Both methods share the form's grid, column and row fields, so the
 * create method must run before the initialize method.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using BrinoLin.Infrastructure.Localization;


using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

using PrireLin.Components.GUI;
using PrireLin.Components.GUI.Xceed;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using PrireLin.Components.GUI.NativeControls;

using Xceed.Grid;

using Briririx.Adm.Controls;

namespace Briririx.Adm.Gui.Offline
{
	/// <summary>
	/// A generated offline gui.
	/// </summary>
	public partial class OfflineGui : BaseForm
	{
        #region Grid.SystemConfMotherboardVoltages
        /// <summary>
        /// Builds the whole grid between BeginInit and EndInit: ten columns in a fixed order, the
        /// sorting and auto-size settings, then two rows whose cells get double or boolean
        /// adapters. The column and row fields assigned here are read later by
        /// InitializeSystemConfMotherboardVoltagesGrid.
        /// </summary>
        private void CreateSystemConfMotherboardVoltagesGrid()
        {
            // Every column, row and adapter change below happens inside this init bracket, which
            // is closed by the EndInit call at the end of the method.
            this.gridSystemConfMotherboardVoltages.BeginInit();

            //
            // columnMotherboardLabel
            //
            this.columnMotherboardLabel = new LabelColumn("Label", 100);
            // The label column gets no title, and InitializeSystemConfMotherboardVoltagesGrid
            // never sets one, so its header stays empty; it shows only the localized row labels.
            this.columnMotherboardLabel.Title = "";
            this.columnMotherboardLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            // Long row labels are cut with an ellipsis on one line instead of wrapping, so both
            // rows keep the same height in the 100-wide column.
            this.columnMotherboardLabel.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.columnMotherboardLabel.WordWrap = false;

            //
            // columnMotherboardLowAlarmLimit
            //
            this.columnMotherboardLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
            // The column data paths name only a field, such as AlarmLowLimit. The row data paths
            // below name only the supply, and the secondary row's controller path
            // U_PWR_SEC.WarningLowLimit spells out the joined form of a row and a field.
            this.columnMotherboardLowAlarmLimit.DataPath = new DataPath("AlarmLowLimit");
            this.columnMotherboardLowAlarmLimit.DataPathValid = true;
            this.columnMotherboardLowAlarmLimit.Width = 70;
            // Every limit column is followed by its 20-wide checkbox column, and a zero right
            // border drops the line between them, so a limit and its flag look like one cell.
            this.columnMotherboardLowAlarmLimit.CellRightBorder = 0;

            //
            // columnMotherboardLowAlarmConfig
            //
            this.columnMotherboardLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            this.columnMotherboardLowAlarmConfig.Title = "";
            // Both low-side flags read from AlarmLowConfig: ALARM_ON_OFF here and WARNING_ON_OFF
            // for the low warning column. The high side uses AlarmHighConfig in the same way.
            this.columnMotherboardLowAlarmConfig.DataPath = new DataPath("AlarmLowConfig.ALARM_ON_OFF");
            this.columnMotherboardLowAlarmConfig.DataPathValid = true;
            this.columnMotherboardLowAlarmConfig.Width = 20;

            //
            // columnMotherboardLowWarningLimit
            //
            this.columnMotherboardLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
            this.columnMotherboardLowWarningLimit.DataPath = new DataPath("WarningLowLimit");
            this.columnMotherboardLowWarningLimit.DataPathValid = true;
            this.columnMotherboardLowWarningLimit.Width = 70;
            this.columnMotherboardLowWarningLimit.CellRightBorder = 0;

            //
            // columnMotherboardLowWarningConfig
            //
            this.columnMotherboardLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            this.columnMotherboardLowWarningConfig.Title = "";
            // The low warning flag reads from AlarmLowConfig, not from a warning object; the side
            // (low or high) picks the config, and the flag name picks alarm or warning.
            this.columnMotherboardLowWarningConfig.DataPath = new DataPath("AlarmLowConfig.WARNING_ON_OFF");
            this.columnMotherboardLowWarningConfig.DataPathValid = true;
            this.columnMotherboardLowWarningConfig.Width = 20;

            //
            // columnMotherboardHighWarningLimit
            //
            this.columnMotherboardHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
            this.columnMotherboardHighWarningLimit.DataPath = new DataPath("WarningHighLimit");
            this.columnMotherboardHighWarningLimit.DataPathValid = true;
            this.columnMotherboardHighWarningLimit.Width = 70;
            this.columnMotherboardHighWarningLimit.CellRightBorder = 0;

            //
            // columnMotherboardHighWarningConfig
            //
            this.columnMotherboardHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            this.columnMotherboardHighWarningConfig.Title = "";
            // As on the low side, the high warning flag sits in AlarmHighConfig next to the high
            // alarm flag at ALARM_ON_OFF.
            this.columnMotherboardHighWarningConfig.DataPath = new DataPath("AlarmHighConfig.WARNING_ON_OFF");
            this.columnMotherboardHighWarningConfig.DataPathValid = true;
            this.columnMotherboardHighWarningConfig.Width = 20;

            //
            // columnMotherboardHighAlarmLimit
            //
            this.columnMotherboardHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
            this.columnMotherboardHighAlarmLimit.DataPath = new DataPath("AlarmHighLimit");
            this.columnMotherboardHighAlarmLimit.DataPathValid = true;
            this.columnMotherboardHighAlarmLimit.Width = 70;
            this.columnMotherboardHighAlarmLimit.CellRightBorder = 0;

            //
            // columnMotherboardHighAlarmConfig
            //
            this.columnMotherboardHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            this.columnMotherboardHighAlarmConfig.Title = "";
            // The high alarm flag is the last checkbox; the added order of columns is the
            // on-screen order, running from low alarm through low warning and high warning to high
            // alarm.
            this.columnMotherboardHighAlarmConfig.DataPath = new DataPath("AlarmHighConfig.ALARM_ON_OFF");
            this.columnMotherboardHighAlarmConfig.DataPathValid = true;
            this.columnMotherboardHighAlarmConfig.Width = 20;

            //
            // columnMotherboardHysteresis
            //
            this.columnMotherboardHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
            this.columnMotherboardHysteresis.DataPath = new DataPath("Hysteresis");
            this.columnMotherboardHysteresis.DataPathValid = true;
            // Hysteresis has no checkbox partner, so it keeps its right border, and its width of
            // 66 differs from the 70 of the limit columns.
            this.columnMotherboardHysteresis.Width = 66;

            // add columns to the grid
            this.gridSystemConfMotherboardVoltages.AddColumns(
                new Xceed.Grid.Column[]
                {
                    this.columnMotherboardLabel,
                    this.columnMotherboardLowAlarmLimit,
                    this.columnMotherboardLowAlarmConfig, 
                    this.columnMotherboardLowWarningLimit, 
                    this.columnMotherboardLowWarningConfig, 
                    this.columnMotherboardHighWarningLimit, 
                    this.columnMotherboardHighWarningConfig, 
                    this.columnMotherboardHighAlarmLimit, 
                    this.columnMotherboardHighAlarmConfig, 
                    this.columnMotherboardHysteresis
                }
            );

            // The status column is shown and made the auto-size column, so any spare grid width
            // goes to it rather than to the data columns, and it never shrinks below 20.
            this.gridSystemConfMotherboardVoltages.StatusColumnVisible = true;
            this.gridSystemConfMotherboardVoltages.InnerGridControl.AutoSizeColumn = this.gridSystemConfMotherboardVoltages.StatusColumn;
            this.gridSystemConfMotherboardVoltages.InnerGridControl.AutoSizeColumnMinWidth = 20;

            // make own columns unsortable
            foreach (Xceed.Grid.Column column in this.gridSystemConfMotherboardVoltages.InnerGridControl.Columns)
            {
                // This loops over every column in the inner grid control, including any it adds
                // itself. With two fixed rows, sorting would only swap the primary and secondary
                // rows.
                column.CanBeSorted = false;
            }
            
            // apply some special settings to the columns Config and Limit of the Primary Supply
            this.rowMotherboardPrimarySupply = this.gridSystemConfMotherboardVoltages.AddNewRow();
            // Rows are added one at a time, each configured cell by cell and committed with
            // EndEdit before the next AddNewRow, so the primary row is always the first row and
            // the secondary row the second.
            this.rowMotherboardPrimarySupply.DataPath = new DataPath("U_PWR_PRI");
            this.rowMotherboardPrimarySupply.DataPathValid = true;

            // LowAlarmLimit
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowAlarmLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // LowAlarmConfig
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            // Each checkbox cell names the limit cell to its left as its back color master,
            // following the same pairing as the zero right border on the limit columns.
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowAlarmConfig].BackColorMasterCell =
                this.rowMotherboardPrimarySupply[this.columnMotherboardLowAlarmLimit];

            // LowWarningLimit
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowWarningLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // LowWarningConfig
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowWarningConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardPrimarySupply[this.columnMotherboardLowWarningConfig].BackColorMasterCell =
                this.rowMotherboardPrimarySupply[this.columnMotherboardLowWarningLimit];

            // HighWarningLimit
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighWarningLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // HighWarningConfig
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighWarningConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighWarningConfig].BackColorMasterCell =
                this.rowMotherboardPrimarySupply[this.columnMotherboardHighWarningLimit];

            // HighAlarmLimit
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighAlarmLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // HighAlarmConfig
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardPrimarySupply[this.columnMotherboardHighAlarmConfig].BackColorMasterCell =
                this.rowMotherboardPrimarySupply[this.columnMotherboardHighAlarmLimit];

            // Hysteresis
            this.rowMotherboardPrimarySupply[this.columnMotherboardHysteresis].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // Commits the primary row's cell settings before the secondary row is added.
            this.rowMotherboardPrimarySupply.EndEdit();

            // apply some special settings to the columns Config and Limit of the Secondary Supply
            this.rowMotherboardSecondarySupply = this.gridSystemConfMotherboardVoltages.AddNewRow();
            // The secondary row gets the same cell adapters and back color pairings as the primary
            // row. Only the row controller below sets the two rows apart.
            this.rowMotherboardSecondarySupply.DataPath = new DataPath("U_PWR_SEC");
            this.rowMotherboardSecondarySupply.DataPathValid = true;

            // LowAlarmLimit
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowAlarmLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // LowAlarmConfig
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowAlarmConfig].BackColorMasterCell =
                this.rowMotherboardSecondarySupply[this.columnMotherboardLowAlarmLimit];

            // LowWarningLimit
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowWarningLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // LowWarningConfig
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowWarningConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardSecondarySupply[this.columnMotherboardLowWarningConfig].BackColorMasterCell =
                this.rowMotherboardSecondarySupply[this.columnMotherboardLowWarningLimit];

            // HighWarningLimit
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighWarningLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // HighWarningConfig
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighWarningConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighWarningConfig].BackColorMasterCell =
                this.rowMotherboardSecondarySupply[this.columnMotherboardHighWarningLimit];

            // HighAlarmLimit
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighAlarmLimit].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // HighAlarmConfig
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter(
                new BooleanAdapter());
            this.rowMotherboardSecondarySupply[this.columnMotherboardHighAlarmConfig].BackColorMasterCell =
                this.rowMotherboardSecondarySupply[this.columnMotherboardHighAlarmLimit];

            // Hysteresis
            this.rowMotherboardSecondarySupply[this.columnMotherboardHysteresis].CellAdapter = new TextCellAdapter(
                new DoubleAdapter(), false);

            // Only the secondary row gets a GridElementVisibilityController; the primary row has
            // none. The controller is created only after AddNewRow has placed the row in the grid,
            // as the comment below explains.
            this.rowMotherboardSecondarySupply.RowController = new GridElementVisibilityController();
            // add RowController target after the row has been added to the grid to
            // avoid an exception when the grid's RootPath is not defined
            this.rowMotherboardSecondarySupply.RowController.RootPathProvider = this.gridSystemConfMotherboardVoltages;
            // The controller's path includes the row prefix U_PWR_SEC, while the cells use
            // field-only paths. It is set after RootPathProvider, so the grid is already the root
            // for resolving it.
            this.rowMotherboardSecondarySupply.RowController.DataPath = new DataPath("U_PWR_SEC.WarningLowLimit");
            this.rowMotherboardSecondarySupply.RowController.DataPathValid = true;

            // Commits the secondary row, including its controller, before the grid's init bracket
            // is closed.
            this.rowMotherboardSecondarySupply.EndEdit();

            // Closes the bracket opened at the start, after both rows have been committed with
            // EndEdit.
            this.gridSystemConfMotherboardVoltages.EndInit();
        }

        /// <summary>
        /// Sets display text only. It dereferences the column and row fields created by
        /// CreateSystemConfMotherboardVoltagesGrid, so calling it first would fail on null fields.
        /// The label and the four checkbox columns are not touched, so their titles stay empty.
        /// </summary>
        private void InitializeSystemConfMotherboardVoltagesGrid()
        {
            // One resource manager from the provider is used for all seven strings.
            BrinoLin.Infrastructure.Localization.IResourceManager resourceManager =
                this.resourceManagerProvider.ResourceManager;

            // Each GetString call passes the same string table name, a key built from the grid,
            // element and property names, an id string, English text and a description. The column
            // keys use names such as ColumnLowAlarm, which differ from the field names.
            this.columnMotherboardLowAlarmLimit.Title =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.ColumnLowAlarm.Title",
                    "373b3b5e-fc36-44f2-ba52-8ca8aa7528b0",
                    "Low Out of Specification",
                    "Title text for the column.");

            // Warning limits are titled as maintenance levels and alarm limits as
            // out-of-specification levels, so the four limit headers read from the outer alarm
            // bounds inward to the warning bounds.
            this.columnMotherboardLowWarningLimit.Title =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.ColumnLowWarning.Title",
                    "ca39a595-4a29-4663-b854-8cc06705dcf6",
                    "Low Maintenance Required",
                    "Title text for the column.");

            this.columnMotherboardHighWarningLimit.Title =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.ColumnHighWarning.Title",
                    "7930dba4-424d-4652-9af7-ebbaa6ec2ff9",
                    "High Maintenance Required",
                    "Title text for the column.");

            this.columnMotherboardHighAlarmLimit.Title =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.ColumnHighAlarm.Title",
                    "a80edff4-6ff4-4483-9334-28e9c7a81535",
                    "High Out of Specification",
                    "Title text for the column.");

            // The hysteresis title uses the same text as its key and has no low or high prefix,
            // because one value applies to the whole row.
            this.columnMotherboardHysteresis.Title =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.ColumnHysteresis.Title",
                    "90f08f9f-f87d-42f8-b771-f1ffce1abbf6",
                    "Hysteresis",
                    "Title text for the column.");

            // The row labels, not the column titles, carry the unit [V]; they fill the untitled
            // label column created first in the grid.
            this.rowMotherboardPrimarySupply.Label =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.RowPrimaryVoltage.Label",
                    "6432a1ac-f538-46cc-bf13-ef3ef336f679",
                    "Primary Voltage [V]",
                    "Label text for the row.");

            // Labels the secondary row, which is the only row with a visibility controller
            // attached.
            this.rowMotherboardSecondarySupply.Label =
                resourceManager.GetString(
                    "Adm.OnlineGui.Strings",
                    "Grid.SystemMotherboardVoltages.RowSecondaryVoltage.Label",
                    "58a73a28-5427-47d2-8471-1c532ff937bd",
                    "Secondary Voltage [V]",
                    "Label text for the row.");
        }
        #endregion Grid.SystemConfMotherboardVoltages
	}
}
