namespace Briririx.Adm.Gui.Commissioning
{
    using PrireLin.Components.GUI.Xceed.Grid;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
    using System;
    public partial class CommissioningGui : PrireLin.Frameworks.GUIBase.BaseControls.BaseForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Methods

        private Xceed.Grid.DataRow AddGridSegmentPage5NodesSignalLevelLimitValuesRow(Int32 index)
        {
            PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow row;
            if (_cachedConfiguredNodeRows.Count > 0)
            {
                row = _cachedConfiguredNodeRows[_cachedConfiguredNodeRows.Count - 1] as PrireLin.Frameworks.GUIBase.StandardControls.Grid.CodiaRow;
                _cachedConfiguredNodeRows.RemoveAt(_cachedConfiguredNodeRows.Count - 1);
                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Node[" + index.ToString() + "]");
                row.DataPathValid = true;
                row.Visible = true;
            }
            else
            {
                row = gridSegmentPage5FieldDeviceSignalLevelLimitValues.AddNewRow();
                row.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("Node[" + index.ToString() + "]");
                row.DataPathValid = true;
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeAddress]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.IntegerAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeTag]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.StringAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowAlarmLimit]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowAlarmConfig]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowAlarmConfig]).BackColorMasterCell = row[columnSegmentPage5NodeLowAlarmLimit];
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowWarningLimit]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowWarningConfig]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeLowWarningConfig]).BackColorMasterCell = row[columnSegmentPage5NodeLowWarningLimit];
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeMinPeak]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeMaxPeak]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighWarningLimit]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighWarningConfig]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighWarningConfig]).BackColorMasterCell = row[columnSegmentPage5NodeHighWarningLimit];
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighAlarmLimit]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighAlarmConfig]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHighAlarmConfig]).BackColorMasterCell = row[columnSegmentPage5NodeHighAlarmLimit];
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeHysteresis]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.DoubleAdapter(), false);
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeCouplerWarning]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                ((PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell)row[columnSegmentPage5NodeCouplerAlarm]).CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.CheckBoxCellAdapter(new PrireLin.Frameworks.GUIBase.DataTypeAdapters.BooleanAdapter());
                row.EndEdit();
            }
            return (Xceed.Grid.DataRow) row;
        }

        #endregion // Private Methods
    }
}
