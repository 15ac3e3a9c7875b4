using System;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters
{
    /// <summary>A cell that shows the text of its data type adapter's value.</summary>
    public class TextCellAdapter : CodiaCellAdapterBase
    {
        public static readonly Type ColumnDataType = typeof(string);

        private readonly DataTypeAdapterBase _adapter;

        /// <summary>A cell adapter whose cell the user can edit.</summary>
        public TextCellAdapter(DataTypeAdapterBase adapter)
            : this(adapter, true)
        {
        }

        public TextCellAdapter(DataTypeAdapterBase adapter, bool editable)
        {
            _adapter = adapter;
            Editable = editable;
        }

        public bool Editable { get; private set; }

        /// <summary>A format the text is put into ("{0}" stands for it; null: the text as it is).</summary>
        public string CustomFormatString { get; set; }

        public override DataTypeAdapterBaseBase[] DataTypeAdapters
        {
            get { return new DataTypeAdapterBaseBase[] { _adapter }; }
        }

        protected override void UpdateCell()
        {
            AssignedCell.Value = _adapter.CurrentValue == null ? null
                : CustomFormatString == null ? _adapter.TextValue : string.Format(CustomFormatString, _adapter.TextValue);
        }
    }
}
