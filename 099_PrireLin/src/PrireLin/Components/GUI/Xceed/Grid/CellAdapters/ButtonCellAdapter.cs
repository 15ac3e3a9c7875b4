using System;

namespace PrireLin.Components.GUI.Xceed.Grid.CellAdapters
{
    /// <summary>
    /// Makes a cell a button: its value is a ButtonCellData (put there when the adapter is
    /// assigned, unless it holds one), and a click on the cell runs the click handler (sender: the
    /// cell). A toggle button changes its Checked state first; a read-only one (or one in a read-only
    /// cell) does nothing.
    /// </summary>
    public class ButtonCellAdapter : CellAdapterBase
    {
        /// <summary>The type of the cells' values.</summary>
        public static readonly Type ColumnDataType = typeof(ButtonCellData);

        private readonly bool _toggle;
        private readonly EventHandler _click;
        private readonly bool _readOnly;

        public ButtonCellAdapter(EventHandler click)
            : this(false, click, false)
        {
        }

        public ButtonCellAdapter(EventHandler click, bool readOnly)
            : this(false, click, readOnly)
        {
        }

        public ButtonCellAdapter(bool toggle, EventHandler click)
            : this(toggle, click, false)
        {
        }

        public ButtonCellAdapter(bool toggle, EventHandler click, bool readOnly)
        {
            _toggle = toggle;
            _click = click;
            _readOnly = readOnly;
        }

        public override ExtendedDataCell AssignedCell
        {
            get { return base.AssignedCell; }
            set
            {
                if (base.AssignedCell != null)
                {
                    base.AssignedCell.Click -= CellClick;
                }
                base.AssignedCell = value;
                if (value != null)
                {
                    value.Click += CellClick;
                }
            }
        }

        protected override void UpdateCell()
        {
            if (!(AssignedCell.Value is ButtonCellData))
            {
                AssignedCell.Value = new ButtonCellData();
            }
        }

        private void CellClick(object sender, EventArgs e)
        {
            ButtonCellData data = AssignedCell.Value as ButtonCellData;
            if (_readOnly || data == null || AssignedCell.ReadOnly)
            {
                return;
            }
            if (_toggle)
            {
                data.Checked = !data.Checked;
                AssignedCell.Value = data;
            }
            if (_click != null)
            {
                _click(AssignedCell, EventArgs.Empty);
            }
        }
    }
}
