using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>A cell that shows whether its boolean data object is set (the cell's value: true or false).</summary>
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

        protected override void UpdateCell()
        {
            BooleanValue value = _adapter.CurrentValue as BooleanValue;
            AssignedCell.Value = value == null ? (object)null : value.Value;
        }
    }
}
