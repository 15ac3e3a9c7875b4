/*
 * Binds a grid check-box cell to one boolean data type adapter both ways: UpdateCell copies the
 * adapter's value into the cell, and the cell's ValueChanged event writes the user's tick back.
 * The _updating flag stops the first direction from setting off the second.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>
    /// A cell that shows whether its boolean data object is set (the cell's value: true or false);
    /// the user ticks or clears it while the data object is writable, which writes it.
    /// </summary>
    public class CheckBoxCellAdapter : CodiaCellAdapterBase
    {
        public static readonly Type ColumnDataType = typeof(bool);

        private readonly DataTypeAdapterBase _adapter;

        public CheckBoxCellAdapter(DataTypeAdapterBase adapter)
        {
            _adapter = adapter;
        }

        public override DataTypeAdapterBaseBase[] DataTypeAdapters
        {
            get { return new DataTypeAdapterBaseBase[] { _adapter }; }
        }

        private bool _updating;

        public override PrireLin.Components.GUI.Xceed.Grid.ExtendedDataCell AssignedCell
        {
            get { return base.AssignedCell; }
            set
            {
                // Unhooks the previous cell first, so the adapter handles only the new cell's
                // events and none of them twice.
                if (base.AssignedCell != null)
                {
                    base.AssignedCell.EnteringEdit -= CellEnteringEdit;
                    base.AssignedCell.ValueChanged -= CellValueChanged;
                }
                base.AssignedCell = value;
                if (value != null)
                {
                    value.EnteringEdit += CellEnteringEdit;
                    value.ValueChanged += CellValueChanged;
                }
            }
        }

        private void CellEnteringEdit(object sender, global::Xceed.Grid.EnteringEditEventArgs e)
        {
            // Cancels editing while the adapter is read-only, so the box cannot be ticked then.
            e.Cancel = !_adapter.IsWritable;
        }

        private void CellValueChanged(object sender, EventArgs e)
        {
            // A null or non-boolean cell value is never written.
            if (!_updating && AssignedCell.Value is bool)
            {
                _adapter.Write(new BooleanValue((bool)AssignedCell.Value));
            }
        }

        protected override void UpdateCell()
        {
            BooleanValue value = _adapter.CurrentValue as BooleanValue;
            _updating = true;
            try
            {
                // A missing value, or one that is not a BooleanValue, leaves the cell empty (null)
                // rather than false.
                AssignedCell.Value = value == null ? (object)null : value.Value;
            }
            finally
            {
                // Reset in finally, so a throw while setting the cell does not stop later user
                // ticks from being written.
                _updating = false;
            }
        }
    }
}
