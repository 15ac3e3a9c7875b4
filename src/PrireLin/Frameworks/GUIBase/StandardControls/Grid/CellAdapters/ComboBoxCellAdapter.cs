using System;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>A cell that shows the member of an enumeration its data type adapter holds, as text.</summary>
    public class ComboBoxCellAdapter : CodiaCellAdapterBase
    {
        public static readonly Type ColumnDataType = typeof(string);

        private readonly DataTypeAdapterBase _adapter;

        public ComboBoxCellAdapter(DataTypeAdapterBase adapter)
        {
            _adapter = adapter;
        }

        public override DataTypeAdapterBaseBase[] DataTypeAdapters
        {
            get { return new DataTypeAdapterBaseBase[] { _adapter }; }
        }

        protected override void UpdateCell()
        {
            AssignedCell.Value = _adapter.CurrentValue == null ? null : _adapter.TextValue;
        }
    }
}
