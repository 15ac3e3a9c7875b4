/*
 * Sets up two grids on the commissioning form. The voltages grid only gets localized column titles
 * and row labels. The segment limit values grid is built in full. Its columns are created first,
 * then one row per measured quantity, and each row's boolean flags decide which limit cells hold
 * editable numbers or checkboxes and which stay blank. CreateSegmentPage5SegmentLimitValuesRow
 * indexes cells through the column fields, so those fields must be assigned and added to the grid
 * before it runs. All of this happens between the grid's BeginInit and EndInit.
 */
using System.Drawing;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using Briririx.DataTypes;
using Color = System.Drawing.Color;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Components.GUI.Xceed.Grid.CellAdapters;
using _DataPath = PrireLin.Frameworks.GUIBase.DataPath;
using Point = System.Drawing.Point;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using Size = System.Drawing.Size;
using Xceed.Grid;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls;
using System.Security.Policy;

namespace Briririx.Adm.Gui.Commissioning
{
    public partial class CommissioningGui : BaseForm
    {
        private void InitializeSystemPage3VoltagesGrid()
        {
            // The resource manager is fetched once and reused for all nine lookups below.
            var resources = resourceManagerProvider.ResourceManager;

            // Each lookup passes the Commissioning.Strings table, a key, an identifier, English
            // text, a description and an empty argument array. Only the key and the English text
            // differ between the seven column titles.
            columnSystemPage3MotherboardLowAlarmLimit.Title = resources.GetString("Commissioning.Strings", "ColumnLowAlarm.Title", "c15a20f5-329c-450c-b1bc-7be725a36c10", "Low Out of Specification", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardLowWarningLimit.Title = resources.GetString("Commissioning.Strings", "ColumnLowWarning.Title", "b6844537-44ea-487b-9165-22f907995cf2", "Low Maintenance Required", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardLowValue.Title = resources.GetString("Commissioning.Strings", "ColumnLowValue.Title", "f18c75ac-30be-4dc7-a3b8-eb3e5cfaa9a3", "Lowest Value", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardHighValue.Title = resources.GetString("Commissioning.Strings", "ColumnHighValue.Title", "95f9f451-9642-495f-94e4-4e890d80631f", "Highest Value", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardHighWarningLimit.Title = resources.GetString("Commissioning.Strings", "ColumnHighWarning.Title", "9ee46339-cb79-400e-99ae-3c80b89ddce6", "High Maintenance Required", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardHighAlarmLimit.Title = resources.GetString("Commissioning.Strings", "ColumnHighAlarm.Title", "ad7b3100-be63-4a06-b189-a1b4677479af", "High Out of Specification", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);
            columnSystemPage3MotherboardHysteresis.Title = resources.GetString("Commissioning.Strings", "ColumnHysteresis.Title", "27df85f2-ff1e-43b4-bd0f-fa16bf4f7b65", "Hysteresis", "WizardSystemPage3VoltagesGrid: Title text for the column.", new object[0]);

            // The row labels carry the unit in their text, for example "[V]", so no column shows
            // units.
            rowSystemPage3MotherboardPrimarySupply.Label = resources.GetString("Commissioning.Strings", "RowPrimaryVoltage.Label", "9d2bbc40-10f4-49a0-b294-5e7eed27d6f4", "Primary Voltage [V]", "WizardSystemPage3VoltagesGrid: Label text for the row.", new object[0]);
            rowSystemPage3MotherboardSecondarySupply.Label = resources.GetString("Commissioning.Strings", "RowSecondaryVoltage.Label", "4c33adfe-ae11-4e8f-9dbc-27004ba81cf8", "Secondary Voltage [V]", "WizardSystemPage3VoltagesGrid: Label text for the row.", new object[0]);
        }

        /// <summary>
        /// Builds the twelve columns of the segment limit grid in display order, disables sorting,
        /// and adds seven rows. Three of those rows get a GridElementVisibilityController bound to
        /// their ActualMinimum value.
        /// </summary>
        private void CreateSegmentPage5SegmentLimitValuesGrid()
        {
            // Paired with the EndInit at the end of this method, and every column and row is added
            // in between. A return or exception before EndInit would leave the grid still in
            // initialization.
            gridSegmentPage5SegmentLimitValues.BeginInit();

            // Fixed 175-pixel label column with an empty title. Long row names are cut with an
            // ellipsis on a single line instead of wrapping.
            columnSegmentPage5SegmentLabel = new LabelColumn("Label", 175);
            columnSegmentPage5SegmentLabel.Title = "";
            columnSegmentPage5SegmentLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
            columnSegmentPage5SegmentLabel.Trimming = StringTrimming.EllipsisCharacter;
            columnSegmentPage5SegmentLabel.WordWrap = false;

            // Each limit text column has its right border set to 0 and is followed by a 20-pixel
            // checkbox column for the same limit. The text cell and its checkbox therefore sit
            // together as one pair. The column path, here AlarmLowLimit, is resolved under each
            // row's own path.
            columnSegmentPage5SegmentLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentLowAlarmLimit.DataPath = new _DataPath("AlarmLowLimit");
            columnSegmentPage5SegmentLowAlarmLimit.DataPathValid = true;
            columnSegmentPage5SegmentLowAlarmLimit.Width = 55;
            columnSegmentPage5SegmentLowAlarmLimit.CellRightBorder = 0;

            // The checkbox column reuses the _dataPathAlarmLow field instead of building a new
            // path. Any change to that field's target also changes what this column binds to.
            columnSegmentPage5SegmentLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentLowAlarmConfig.Title = "";
            columnSegmentPage5SegmentLowAlarmConfig.DataPath = _dataPathAlarmLow;
            columnSegmentPage5SegmentLowAlarmConfig.DataPathValid = true;
            columnSegmentPage5SegmentLowAlarmConfig.Width = 20;

            // Low warning pair, built the same way as the low alarm pair: a 55-pixel text column
            // with no right border, then its checkbox column bound to _dataPathWarningLow.
            columnSegmentPage5SegmentLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentLowWarningLimit.DataPath = new _DataPath("WarningLowLimit");
            columnSegmentPage5SegmentLowWarningLimit.DataPathValid = true;
            columnSegmentPage5SegmentLowWarningLimit.Width = 55;
            columnSegmentPage5SegmentLowWarningLimit.CellRightBorder = 0;

            columnSegmentPage5SegmentLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentLowWarningConfig.Title = "";
            columnSegmentPage5SegmentLowWarningConfig.DataPath = _dataPathWarningLow;
            columnSegmentPage5SegmentLowWarningConfig.DataPathValid = true;
            columnSegmentPage5SegmentLowWarningConfig.Width = 20;

            // The two peak columns show the measured ActualMinimum and ActualMaximum values. At 50
            // pixels they are narrower than the limit columns, and they keep their right border
            // because no checkbox follows them.
            columnSegmentPage5SegmentMinPeak = new CodiaColumn("MinimumPeak", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentMinPeak.DataPath = new _DataPath("ActualMinimum");
            columnSegmentPage5SegmentMinPeak.DataPathValid = true;
            columnSegmentPage5SegmentMinPeak.Width = 50;

            columnSegmentPage5SegmentMaxPeak = new CodiaColumn("MaximumPeak", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentMaxPeak.DataPath = new _DataPath("ActualMaximum");
            columnSegmentPage5SegmentMaxPeak.DataPathValid = true;
            columnSegmentPage5SegmentMaxPeak.Width = 50;

            // High side mirrors the low side, but the warning pair comes before the alarm pair, so
            // the limits read outward from the measured values.
            columnSegmentPage5SegmentHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentHighWarningLimit.DataPath = new _DataPath("WarningHighLimit");
            columnSegmentPage5SegmentHighWarningLimit.DataPathValid = true;
            columnSegmentPage5SegmentHighWarningLimit.Width = 55;
            columnSegmentPage5SegmentHighWarningLimit.CellRightBorder = 0;

            columnSegmentPage5SegmentHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentHighWarningConfig.Title = "";
            columnSegmentPage5SegmentHighWarningConfig.DataPath = _dataPathWarningHigh;
            columnSegmentPage5SegmentHighWarningConfig.DataPathValid = true;
            columnSegmentPage5SegmentHighWarningConfig.Width = 20;

            columnSegmentPage5SegmentHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentHighAlarmLimit.DataPath = new _DataPath("AlarmHighLimit");
            columnSegmentPage5SegmentHighAlarmLimit.DataPathValid = true;
            columnSegmentPage5SegmentHighAlarmLimit.Width = 55;
            columnSegmentPage5SegmentHighAlarmLimit.CellRightBorder = 0;

            columnSegmentPage5SegmentHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentHighAlarmConfig.Title = "";
            columnSegmentPage5SegmentHighAlarmConfig.DataPath = _dataPathAlarmHigh;
            columnSegmentPage5SegmentHighAlarmConfig.DataPathValid = true;
            columnSegmentPage5SegmentHighAlarmConfig.Width = 20;

            // Hysteresis is the last data column; every row gets a numeric cell here.
            columnSegmentPage5SegmentHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
            columnSegmentPage5SegmentHysteresis.DataPath = new _DataPath("Hysteresis");
            columnSegmentPage5SegmentHysteresis.DataPathValid = true;
            columnSegmentPage5SegmentHysteresis.Width = 50;

            // The array order is the on-screen order: label, low alarm pair, low warning pair,
            // minimum, maximum, high warning pair, high alarm pair, hysteresis. Reordering here
            // changes only the layout, because the row helper finds cells by column object, not by
            // position.
            gridSegmentPage5SegmentLimitValues.AddColumns(new Column[]
            {
                columnSegmentPage5SegmentLabel,
                columnSegmentPage5SegmentLowAlarmLimit,
                columnSegmentPage5SegmentLowAlarmConfig,
                columnSegmentPage5SegmentLowWarningLimit,
                columnSegmentPage5SegmentLowWarningConfig,
                columnSegmentPage5SegmentMinPeak,
                columnSegmentPage5SegmentMaxPeak,
                columnSegmentPage5SegmentHighWarningLimit,
                columnSegmentPage5SegmentHighWarningConfig,
                columnSegmentPage5SegmentHighAlarmLimit,
                columnSegmentPage5SegmentHighAlarmConfig,
                columnSegmentPage5SegmentHysteresis
            });

            // The status column is shown and made the auto-size column with a 20-pixel minimum. It
            // takes up whatever width the fixed-width columns leave over.
            gridSegmentPage5SegmentLimitValues.DataPathValid = true;
            gridSegmentPage5SegmentLimitValues.StatusColumnVisible = true;
            gridSegmentPage5SegmentLimitValues.InnerGridControl.AutoSizeColumn = gridSegmentPage5SegmentLimitValues.StatusColumn;
            gridSegmentPage5SegmentLimitValues.InnerGridControl.AutoSizeColumnMinWidth = 20;

            // This loop runs over the inner grid's columns, so it also covers the status column.
            // Turning sorting off keeps the rows in the order they are created below.
            foreach (Column column in gridSegmentPage5SegmentLimitValues.InnerGridControl.Columns)
            {
                column.CanBeSorted = false;
            }

            // The flags are, in order: low alarm, low warning, low value, high value, high
            // warning, high alarm. The voltage row sets all six, so every cell is editable.
            rowSegmentPage5SegmentVoltage = CreateSegmentPage5SegmentLimitValuesRow("H1_U", true, true, true, true, true, true);
            // The controller resolves H1_U.ActualMinimum from the grid as root path provider, not
            // from the row's path. The full path therefore includes the row name.
            rowSegmentPage5SegmentVoltage.RowController = new GridElementVisibilityController();
            rowSegmentPage5SegmentVoltage.RowController.RootPathProvider = gridSegmentPage5SegmentLimitValues;
            rowSegmentPage5SegmentVoltage.RowController.DataPath = new _DataPath("H1_U.ActualMinimum");
            rowSegmentPage5SegmentVoltage.RowController.DataPathValid = true;

            // Current has no alarm limits. With flags false, true, true, true, true, false, its
            // low and high alarm pairs are blank, while both warning pairs, both peaks and
            // hysteresis are editable.
            rowSegmentPage5SegmentCurrent = CreateSegmentPage5SegmentLimitValuesRow("H1_I", false, true, true, true, true, false);
            rowSegmentPage5SegmentCurrent.RowController = new GridElementVisibilityController();
            rowSegmentPage5SegmentCurrent.RowController.RootPathProvider = gridSegmentPage5SegmentLimitValues;
            rowSegmentPage5SegmentCurrent.RowController.DataPath = new _DataPath("H1_I.ActualMinimum");
            rowSegmentPage5SegmentCurrent.RowController.DataPathValid = true;

            // The DC unbalance row uses all six flags and has a controller built like the voltage
            // row's.
            rowSegmentPage5SegmentUnbalance = CreateSegmentPage5SegmentLimitValuesRow("H1_DC_UNBALANCE", true, true, true, true, true, true);
            rowSegmentPage5SegmentUnbalance.RowController = new GridElementVisibilityController();
            rowSegmentPage5SegmentUnbalance.RowController.RootPathProvider = gridSegmentPage5SegmentLimitValues;
            rowSegmentPage5SegmentUnbalance.RowController.DataPath = new _DataPath("H1_DC_UNBALANCE.ActualMinimum");
            rowSegmentPage5SegmentUnbalance.RowController.DataPathValid = true;

            // The minimum signal level row has only the low side: low alarm, low warning and
            // minimum. The maximum signal level, noise and jitter rows have only the high side:
            // maximum, high warning and high alarm. These four rows get no row controller.
            rowSegmentPage5SegmentMinSignalLevel = CreateSegmentPage5SegmentLimitValuesRow("H1_SIGNAL_LEVEL_MIN", true, true, true, false, false, false);
            rowSegmentPage5SegmentMaxSignalLevel = CreateSegmentPage5SegmentLimitValuesRow("H1_SIGNAL_LEVEL_MAX", false, false, false, true, true, true);
            rowSegmentPage5SegmentNoise = CreateSegmentPage5SegmentLimitValuesRow("H1_NOISE_LEVEL", false, false, false, true, true, true);
            rowSegmentPage5SegmentJitter = CreateSegmentPage5SegmentLimitValuesRow("H1_JITTER_LEVEL", false, false, false, true, true, true);

            // Closes the initialization opened at the start, after all rows exist.
            gridSegmentPage5SegmentLimitValues.EndInit();
        }

        /// <summary>
        /// Adds one row to the segment grid bound to dataPath, for example H1_U. For each limit
        /// pair, one flag chooses between a numeric text cell plus a checkbox and two empty cells.
        /// Each peak value has its own flag. Hysteresis is always numeric. The row is returned so
        /// the caller can attach a controller.
        /// </summary>
        private CodiaRow CreateSegmentPage5SegmentLimitValuesRow(string dataPath, bool lowAlarmApplicable, bool lowWarningApplicable, bool lowValueApplicable, bool highValueApplicable, bool highWarningApplicable, bool highAlarmApplicable)
        {
            CodiaRow row = gridSegmentPage5SegmentLimitValues.AddNewRow();
            row.DataPath = new _DataPath(dataPath);
            row.DataPathValid = true;

            // The casts require the grid to create ExtendedDataCell cells; any other cell type
            // throws InvalidCastException here.
            ExtendedDataCell lowAlarmLimitCell = (ExtendedDataCell)row[columnSegmentPage5SegmentLowAlarmLimit];
            ExtendedDataCell lowAlarmConfigCell = (ExtendedDataCell)row[columnSegmentPage5SegmentLowAlarmConfig];
            if (lowAlarmApplicable)
            {
                // A numeric limit uses a TextCellAdapter over a DoubleAdapter, and its checkbox
                // uses a BooleanAdapter. The limit cell becomes the checkbox's
                // BackColorMasterCell, so the two cells of a pair are linked.
                lowAlarmLimitCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                lowAlarmConfigCell.CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
                lowAlarmConfigCell.BackColorMasterCell = lowAlarmLimitCell;
            }
            else
            {
                // When the limit does not apply, both cells of the pair get an EmptyCellAdapter
                // and no BackColorMasterCell is set. The row then shows no value and no checkbox
                // for that limit.
                lowAlarmLimitCell.CellAdapter = new EmptyCellAdapter();
                lowAlarmConfigCell.CellAdapter = new EmptyCellAdapter();
            }

            // Same pattern for the low warning pair, controlled by lowWarningApplicable.
            ExtendedDataCell lowWarningLimitCell = (ExtendedDataCell)row[columnSegmentPage5SegmentLowWarningLimit];
            ExtendedDataCell lowWarningConfigCell = (ExtendedDataCell)row[columnSegmentPage5SegmentLowWarningConfig];
            if (lowWarningApplicable)
            {
                lowWarningLimitCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                lowWarningConfigCell.CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
                lowWarningConfigCell.BackColorMasterCell = lowWarningLimitCell;
            }
            else
            {
                lowWarningLimitCell.CellAdapter = new EmptyCellAdapter();
                lowWarningConfigCell.CellAdapter = new EmptyCellAdapter();
            }

            // Peak cells have no checkbox partner, so each one depends on its single flag.
            ExtendedDataCell minPeakCell = (ExtendedDataCell)row[columnSegmentPage5SegmentMinPeak];
            if (lowValueApplicable)
            {
                minPeakCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
            }
            else
            {
                minPeakCell.CellAdapter = new EmptyCellAdapter();
            }

            // With highValueApplicable false, as in the H1_SIGNAL_LEVEL_MIN row, the maximum cell
            // is left empty.
            ExtendedDataCell maxPeakCell = (ExtendedDataCell)row[columnSegmentPage5SegmentMaxPeak];
            if (highValueApplicable)
            {
                maxPeakCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
            }
            else
            {
                maxPeakCell.CellAdapter = new EmptyCellAdapter();
            }

            // The high warning pair follows the same rule as the low pairs.
            ExtendedDataCell highWarningLimitCell = (ExtendedDataCell)row[columnSegmentPage5SegmentHighWarningLimit];
            ExtendedDataCell highWarningConfigCell = (ExtendedDataCell)row[columnSegmentPage5SegmentHighWarningConfig];
            if (highWarningApplicable)
            {
                highWarningLimitCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                highWarningConfigCell.CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
                highWarningConfigCell.BackColorMasterCell = highWarningLimitCell;
            }
            else
            {
                highWarningLimitCell.CellAdapter = new EmptyCellAdapter();
                highWarningConfigCell.CellAdapter = new EmptyCellAdapter();
            }

            // The high alarm pair is blank in the current and minimum signal level rows, because
            // they pass false for it.
            ExtendedDataCell highAlarmLimitCell = (ExtendedDataCell)row[columnSegmentPage5SegmentHighAlarmLimit];
            ExtendedDataCell highAlarmConfigCell = (ExtendedDataCell)row[columnSegmentPage5SegmentHighAlarmConfig];
            if (highAlarmApplicable)
            {
                highAlarmLimitCell.CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
                highAlarmConfigCell.CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
                highAlarmConfigCell.BackColorMasterCell = highAlarmLimitCell;
            }
            else
            {
                highAlarmLimitCell.CellAdapter = new EmptyCellAdapter();
                highAlarmConfigCell.CellAdapter = new EmptyCellAdapter();
            }

            ((ExtendedDataCell)row[columnSegmentPage5SegmentHysteresis]).CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

            // The hysteresis cell, assigned just above, gets a numeric adapter no matter which
            // flags are set. EndEdit then closes the edit on the row created by AddNewRow before
            // the row is returned.
            row.EndEdit();
            return row;
        }
    }
}
