/*
 * Builds the bulk supply input voltages grid on page 3 of the commissioning form's system section,
 * and provides a helper that hides the rows of a node grid. CreateSystemPage3VoltagesGrid does all
 * its setup between BeginInit and EndInit. It creates twelve columns, each bound through a
 * DataPath to a member of the row's data, adds them to the grid and turns off sorting. It then
 * adds two rows bound to "D_U_PWR_PRI" and "D_U_PWR_SEC", giving each cell a double-as-text or
 * boolean-as-checkbox adapter. The secondary row also gets a visibility controller keyed to its
 * ActualMinimum value.
 */
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.BaseControls;

using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;

using PrireLin.DataTypes;

namespace Briririx.Adm.Gui.Commissioning
{
	public partial class CommissioningGui : BaseForm
	{
		#region Helper methods

		/// <summary>
		/// Hides every visible data row of grid and appends it to nodes, without removing it from
		/// the grid, so the caller keeps the row objects for reuse. indices is only cleared here
		/// and nothing is put back into it. Each visible row must be a CodiaRow: the as-cast gives
		/// null for any other row type, and the property set would then throw.
		/// </summary>
		private void ResetNodeGrid(CodiaGrid grid, ArrayList nodes, Hashtable indices)
		{
			indices.Clear();
			// The walk runs from the last row to the first, so nodes receives rows in reverse grid
			// order. For example, visible A, hidden B, visible C yields C then A.
			for (int i = grid.InnerGridControl.DataRows.Count - 1; i >= 0; --i)
			{
				Xceed.Grid.DataRow node = grid.InnerGridControl.DataRows[i];
				// Rows that are already hidden are skipped. A second call with no rows shown in
				// between therefore adds nothing, and no row is added to nodes twice.
				if (node.Visible == true)
				{
					node.Visible = false;
					(node as CodiaRow).DataPathValid = false;
					nodes.Add(node);
				}
			}
		}

		#endregion

		#region System - Page 3 - Voltages Grid


		/// <summary>
		/// Builds the grid's columns and its two supply rows. The columns must be added to the grid
		/// before the rows index their cells by those column objects.
		/// </summary>
		private void CreateSystemPage3VoltagesGrid()
		{


			#region Begin

			// Paired with the EndInit call at the end of this method. Every column and row change
			// in between is made while the grid is in its initialisation state.
			gridSystemPage3MotherboardBulkSupplyInputVoltages.BeginInit();

			#endregion


			#region Columns

			// The label column is 175 wide and has an empty title. Long text is cut with an
			// ellipsis on a single line instead of wrapping.
			columnSystemPage3MotherboardLabel = new LabelColumn("Label", 175);
			columnSystemPage3MotherboardLabel.Title = "";
			columnSystemPage3MotherboardLabel.VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;
			columnSystemPage3MotherboardLabel.Trimming = StringTrimming.EllipsisCharacter;
			columnSystemPage3MotherboardLabel.WordWrap = false;

			// Each limit column binds to a named member of the row's data, here AlarmLowLimit, and
			// shows it through a text cell type.
			columnSystemPage3MotherboardLowAlarmLimit = new CodiaColumn("LowAlarmLimit", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardLowAlarmLimit.DataPath = new DataPath("AlarmLowLimit");
			columnSystemPage3MotherboardLowAlarmLimit.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardLowAlarmLimit).Width = 55;
			// A right border of zero joins this limit cell to the narrow checkbox column added
			// right after it, so the two read as one pair. The other three limit columns do the
			// same.
			columnSystemPage3MotherboardLowAlarmLimit.CellRightBorder = 0;

			// Unlike the limit columns, the checkbox columns reuse path objects held in form
			// fields such as _dataPathAlarmLow instead of building a DataPath here.
			columnSystemPage3MotherboardLowAlarmConfig = new CodiaColumn("LowAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
            columnSystemPage3MotherboardLowAlarmConfig.Title = "";
			columnSystemPage3MotherboardLowAlarmConfig.DataPath = _dataPathAlarmLow;
			columnSystemPage3MotherboardLowAlarmConfig.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardLowAlarmConfig).Width = 20;
			
			columnSystemPage3MotherboardLowWarningLimit = new CodiaColumn("LowWarningLimit", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardLowWarningLimit.DataPath = new DataPath("WarningLowLimit");
			columnSystemPage3MotherboardLowWarningLimit.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardLowWarningLimit).Width = 55;
			columnSystemPage3MotherboardLowWarningLimit.CellRightBorder = 0;
			
			columnSystemPage3MotherboardLowWarningConfig = new CodiaColumn("LowWarningConfig", CheckBoxCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardLowWarningConfig.Title = "";
			columnSystemPage3MotherboardLowWarningConfig.DataPath = _dataPathWarningLow;
			columnSystemPage3MotherboardLowWarningConfig.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardLowWarningConfig).Width = 20;
			
			// The measured minimum and maximum columns sit between the low and high limit groups.
			// Left to right, a row reads low alarm, low warning, actual min, actual max, high
			// warning, high alarm.
			columnSystemPage3MotherboardLowValue = new CodiaColumn("LowValue", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardLowValue.DataPath = new DataPath("ActualMinimum");
			columnSystemPage3MotherboardLowValue.DataPathValid = true;
			((Xceed.Grid.Column)columnSystemPage3MotherboardLowValue).Width = 50;

            columnSystemPage3MotherboardHighValue = new CodiaColumn("HighValue", TextCellAdapter.ColumnDataType);
            columnSystemPage3MotherboardHighValue.DataPath = new DataPath("ActualMaximum");
            columnSystemPage3MotherboardHighValue.DataPathValid = true;
            ((Xceed.Grid.Column)columnSystemPage3MotherboardHighValue).Width = 50;
            
            columnSystemPage3MotherboardHighWarningLimit = new CodiaColumn("HighWarningLimit", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardHighWarningLimit.DataPath = new DataPath("WarningHighLimit");
			columnSystemPage3MotherboardHighWarningLimit.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardHighWarningLimit).Width = 55;
		    columnSystemPage3MotherboardHighWarningLimit.CellRightBorder = 0;
			
			columnSystemPage3MotherboardHighWarningConfig = new CodiaColumn("HighWarningConfig", CheckBoxCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardHighWarningConfig.Title = "";
			columnSystemPage3MotherboardHighWarningConfig.DataPath = _dataPathWarningHigh;
			columnSystemPage3MotherboardHighWarningConfig.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardHighWarningConfig).Width = 20;
			
			columnSystemPage3MotherboardHighAlarmLimit = new CodiaColumn("HighAlarmLimit", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardHighAlarmLimit.DataPath = new DataPath("AlarmHighLimit");
			columnSystemPage3MotherboardHighAlarmLimit.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardHighAlarmLimit).Width = 55;
		    columnSystemPage3MotherboardHighAlarmLimit.CellRightBorder = 0;
			
			columnSystemPage3MotherboardHighAlarmConfig = new CodiaColumn("HighAlarmConfig", CheckBoxCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardHighAlarmConfig.Title  =  "";
			columnSystemPage3MotherboardHighAlarmConfig.DataPath  = _dataPathAlarmHigh;
			columnSystemPage3MotherboardHighAlarmConfig.DataPathValid  = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardHighAlarmConfig).Width = 20;
			
			// Hysteresis is the last fixed-width column and has no checkbox partner.
			columnSystemPage3MotherboardHysteresis = new CodiaColumn("Hysteresis", TextCellAdapter.ColumnDataType);
			columnSystemPage3MotherboardHysteresis.DataPath = new DataPath("Hysteresis");
			columnSystemPage3MotherboardHysteresis.DataPathValid = true;
		    ((Xceed.Grid.Column)columnSystemPage3MotherboardHysteresis).Width = 50;

            // The order of arguments sets the display order. The fixed widths add up to 625 (175 +
            // 4×55 + 4×20 + 3×50), and the status column fills whatever space is left.
            gridSystemPage3MotherboardBulkSupplyInputVoltages.AddColumns(
                    this.columnSystemPage3MotherboardLabel, this.columnSystemPage3MotherboardLowAlarmLimit,
                    this.columnSystemPage3MotherboardLowAlarmConfig, this.columnSystemPage3MotherboardLowWarningLimit,
                    this.columnSystemPage3MotherboardLowWarningConfig, this.columnSystemPage3MotherboardLowValue,
                    this.columnSystemPage3MotherboardHighValue, this.columnSystemPage3MotherboardHighWarningLimit,
                    this.columnSystemPage3MotherboardHighWarningConfig, this.columnSystemPage3MotherboardHighAlarmLimit,
                    this.columnSystemPage3MotherboardHighAlarmConfig, this.columnSystemPage3MotherboardHysteresis);
			#endregion
			
			
			#region Grid
			
			// The grid itself is later given as RootPathProvider to the secondary row's
			// controller, so its own path must be valid.
			gridSystemPage3MotherboardBulkSupplyInputVoltages.DataPathValid = true;
			gridSystemPage3MotherboardBulkSupplyInputVoltages.StatusColumnVisible = true;

            // The status column is made the auto-size column, so it stretches or shrinks with the
            // control but never goes below 20.
            gridSystemPage3MotherboardBulkSupplyInputVoltages.InnerGridControl.AutoSizeColumn = gridSystemPage3MotherboardBulkSupplyInputVoltages.StatusColumn;
            gridSystemPage3MotherboardBulkSupplyInputVoltages.InnerGridControl.AutoSizeColumnMinWidth = 20;
			
            // InnerGridControl.Columns includes the status column as well as the twelve added
            // above. Disabling sorting on all of them keeps primary above secondary.
            foreach (Xceed.Grid.Column col in gridSystemPage3MotherboardBulkSupplyInputVoltages.InnerGridControl.Columns)
            {
			    col.CanBeSorted = false;
			}
			

			#endregion
			
			
			#region Primary Supply

			// AddNewRow returns a row still open for editing; EndEdit below closes it once every
			// cell is set up.
			this.rowSystemPage3MotherboardPrimarySupply = gridSystemPage3MotherboardBulkSupplyInputVoltages.AddNewRow();
			rowSystemPage3MotherboardPrimarySupply.DataPath = new DataPath("D_U_PWR_PRI");
			rowSystemPage3MotherboardPrimarySupply.DataPathValid = true;
			
			(rowSystemPage3MotherboardPrimarySupply as CodiaRow)[columnSystemPage3MotherboardLowAlarmLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			// Each checkbox cell gets a boolean adapter, and its BackColorMasterCell points at the
			// limit cell to its left, tying the pair's back color to that limit cell.
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowAlarmConfig].BackColorMasterCell = rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowAlarmLimit];
			
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowWarningLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowWarningConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowWarningConfig].BackColorMasterCell = rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowWarningLimit];
			
			// The actual minimum and maximum cells get only text adapters and have no checkbox
			// partner.
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardLowValue].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

            rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighValue].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
            
            rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighWarningLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighWarningConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighWarningConfig].BackColorMasterCell = rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighWarningLimit];
			
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighAlarmLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighAlarmConfig].BackColorMasterCell = rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHighAlarmLimit];

            // The hysteresis cell uses the same double text adapter as the limits.
            rowSystemPage3MotherboardPrimarySupply[columnSystemPage3MotherboardHysteresis].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

			// Commits the primary row after all its cell adapters are assigned. This row has no
			// controller, so nothing here ties its visibility to data.
			rowSystemPage3MotherboardPrimarySupply.EndEdit();
			#endregion

			#region Secondary Supply

			// The secondary row repeats the primary row cell for cell. Only its DataPath and the
			// visibility controller added below differ.
			this.rowSystemPage3MotherboardSecondarySupply = gridSystemPage3MotherboardBulkSupplyInputVoltages.AddNewRow();
			rowSystemPage3MotherboardSecondarySupply.DataPath = new DataPath("D_U_PWR_SEC");
			rowSystemPage3MotherboardSecondarySupply.DataPathValid = true;

			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowAlarmLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowAlarmConfig].BackColorMasterCell = rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowAlarmLimit];
			
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowWarningLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowWarningConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowWarningConfig].BackColorMasterCell = rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowWarningLimit];
			
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardLowValue].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighValue].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighWarningLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighWarningConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighWarningConfig].BackColorMasterCell = rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighWarningLimit];
			
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighAlarmLimit].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighAlarmConfig].CellAdapter = new CheckBoxCellAdapter(new BooleanAdapter());
			rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighAlarmConfig].BackColorMasterCell = rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHighAlarmLimit];

            rowSystemPage3MotherboardSecondarySupply[columnSystemPage3MotherboardHysteresis].CellAdapter = new TextCellAdapter(new DoubleAdapter(), false);

			// By its type name, the controller governs whether this row is shown.
			rowSystemPage3MotherboardSecondarySupply.RowController = new GridElementVisibilityController();
			rowSystemPage3MotherboardSecondarySupply.RowController.RootPathProvider = gridSystemPage3MotherboardBulkSupplyInputVoltages;
			// This path is written out in full from the grid root, which is the RootPathProvider,
			// rather than relative to the row. So the row's visibility depends on whether data
			// exists at D_U_PWR_SEC.ActualMinimum.
			rowSystemPage3MotherboardSecondarySupply.RowController.DataPath = new DataPath("D_U_PWR_SEC.ActualMinimum");
			rowSystemPage3MotherboardSecondarySupply.RowController.DataPathValid = true;

			// EndEdit comes after the controller is attached, so the row is committed with its
			// visibility rule already in place.
			rowSystemPage3MotherboardSecondarySupply.EndEdit();
			#endregion

			#region End

			// Ends the initialisation begun at the top of the method, once both rows are complete.
			gridSystemPage3MotherboardBulkSupplyInputVoltages.EndInit();
			
			#endregion
			
		}
		#endregion
	}
}
