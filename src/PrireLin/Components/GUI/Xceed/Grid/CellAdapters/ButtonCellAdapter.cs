using System;
using System.Drawing;
using System.Windows.Forms;
using global::Xceed.Grid;
using global::Xceed.Grid.Viewers;

namespace PrireLin.Components.GUI.Xceed.Grid.CellAdapters
{
    /// <summary>
    /// Makes a cell a button: its value is a ButtonCellData (put there when the adapter is
    /// assigned, unless it holds one), and a click on the cell runs the click handler (sender: the
    /// cell). A toggle button changes its Checked state first; a read-only one (or one in a read-only
    /// cell) does nothing. The cell shows as a button (pressed while checked) with the data's image and
    /// text, and its tooltip while the mouse is over it.
    /// </summary>
    public class ButtonCellAdapter : CellAdapterBase
    {
        /// <summary>The type of the cells' values.</summary>
        public static readonly Type ColumnDataType = typeof(ButtonCellData);

        private readonly bool _toggle;
        private readonly EventHandler _click;
        private readonly bool _readOnly;
        private static readonly ToolTip CellTooltip = new ToolTip();
        private static readonly ButtonViewer Viewer = new ButtonViewer();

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
                    base.AssignedCell.MouseMove -= CellMouseMove;
                }
                base.AssignedCell = value;
                if (value != null)
                {
                    value.Click += CellClick;
                    value.MouseMove += CellMouseMove;
                    value.CellViewerManager = Viewer;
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

        private void CellMouseMove(object sender, MouseEventArgs e)
        {
            ButtonCellData data = AssignedCell.Value as ButtonCellData;
            Control grid = AssignedCell.ParentRow == null ? null : AssignedCell.ParentRow.GridControl;
            string tooltip = data == null ? string.Empty : data.Tooltip ?? string.Empty;
            if (grid != null && CellTooltip.GetToolTip(grid) != tooltip)
            {
                CellTooltip.SetToolTip(grid, tooltip);
            }
        }

        /// <summary>Paints a button cell as a button, pressed while checked, with its image and text.</summary>
        private class ButtonViewer : CellViewerManager
        {
            protected override void PaintCellForeground(Cell cell, GridPaintEventArgs e, ref bool handled)
            {
                ButtonCellData data = cell.Value as ButtonCellData;
                if (data == null)
                {
                    return;
                }
                Rectangle bounds = e.ClientRectangle;
                ControlPaint.DrawButton(e.Graphics, bounds, data.Checked ? ButtonState.Pushed : ButtonState.Normal);
                if (data.Image != null)
                {
                    e.Graphics.DrawImage(data.Image, bounds.X + (bounds.Width - data.Image.Width) / 2, bounds.Y + (bounds.Height - data.Image.Height) / 2, data.Image.Width, data.Image.Height);
                }
                TextRenderer.DrawText(e.Graphics, data.Text, cell.Font ?? Control.DefaultFont, bounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                handled = true;
            }
        }
    }
}
