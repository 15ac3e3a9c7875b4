using System;
using System.Collections.Generic;
using System.Drawing;

namespace PrireLin.Components.GUI.Xceed.Grid
{
    /// <summary>
    /// A grid whose AutoSizeColumn takes the width left over by the other columns (at least
    /// AutoSizeColumnMinWidth), and that, with AutoHeight, takes the height of all its rows. Its
    /// preferred size shows all its rows and columns.
    /// </summary>
    public class ExtendedGridControl : global::Xceed.Grid.GridControl
    {
        private bool _autoHeight;

        public global::Xceed.Grid.Column AutoSizeColumn { get; set; }

        /// <summary>Whether the current cell is marked with a focus rectangle.</summary>
        public bool ShowFocusRectangle { get; set; } = true;

        /// <summary>Whether the grid can take the focus (and with it a selection); settable.</summary>
        public new bool CanSelect
        {
            get { return base.CanSelect; }
            set { SetStyle(System.Windows.Forms.ControlStyles.Selectable, value); }
        }

        /// <summary>The width the vertical scroll bar takes: none while all rows fit (and it is not forced).</summary>
        public int GetVerticalScrollBarWidth()
        {
            return ScrollBars == global::Xceed.Grid.GridScrollBars.ForcedVertical || ContentHeight > ClientSize.Height
                ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth
                : 0;
        }

        public int AutoSizeColumnMinWidth { get; set; }

        /// <summary>By default the AutoSizeColumn takes the width left over wherever it stands.</summary>
        public ColumnAutoSizeMode AutoSizeColumnMode { get; set; } = ColumnAutoSizeMode.MaxAvailable;

        public bool AutoHeight
        {
            get { return _autoHeight; }
            set
            {
                _autoHeight = value;
                FitHeight();
            }
        }

        protected override int GetColumnWidth(global::Xceed.Grid.Column column, IList<global::Xceed.Grid.Column> visibleColumns)
        {
            if (column == AutoSizeColumn && AutoSizeColumnMode == ColumnAutoSizeMode.AllRecords)
            {
                return Math.Max(AutoSizeColumnMinWidth, GetFittedWidth(column));
            }
            if (column != AutoSizeColumn || visibleColumns.Count == 0 || AutoSizeColumnMode == ColumnAutoSizeMode.None
                || (AutoSizeColumnMode == ColumnAutoSizeMode.LastVisibleColumn && visibleColumns[visibleColumns.Count - 1] != column))
            {
                return base.GetColumnWidth(column, visibleColumns);
            }
            int others = 0;
            foreach (global::Xceed.Grid.Column other in visibleColumns)
            {
                if (other != column)
                {
                    others += base.GetColumnWidth(other, visibleColumns);
                }
            }
            return Math.Max(AutoSizeColumnMinWidth, ClientSize.Width - others);
        }

        /// <summary>
        /// The size of all rows and visible columns, with the border; the AutoSizeColumn as wide
        /// as its title and cells (at least AutoSizeColumnMinWidth).
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            List<global::Xceed.Grid.Column> visibleColumns = new List<global::Xceed.Grid.Column>();
            foreach (global::Xceed.Grid.Column column in Columns)
            {
                if (column.Visible)
                {
                    visibleColumns.Add(column);
                }
            }
            int width = 2;
            foreach (global::Xceed.Grid.Column column in visibleColumns)
            {
                width += column == AutoSizeColumn && AutoSizeColumnMode != ColumnAutoSizeMode.None
                    ? Math.Max(AutoSizeColumnMinWidth, GetFittedWidth(column))
                    : GetColumnWidth(column, visibleColumns);
            }
            return new Size(width, ContentHeight);
        }

        /// <summary>Makes the column as wide as its widest title or cell text, within its MinWidth and MaxWidth.</summary>
        public void PerformColumnAutoSize(global::Xceed.Grid.Column column)
        {
            int width = Math.Max(column.MinWidth, GetFittedWidth(column));
            column.Width = column.MaxWidth > 0 ? Math.Min(column.MaxWidth, width) : width;
            Invalidate();
        }

        /// <summary>The width of the column's widest title or cell text.</summary>
        public int GetFittedWidth(global::Xceed.Grid.Column column)
        {
            int width = System.Windows.Forms.TextRenderer.MeasureText(column.Title ?? string.Empty, Font).Width;
            foreach (global::Xceed.Grid.DataRow row in DataRows)
            {
                global::Xceed.Grid.Cell cell = row.Cells[column.FieldName];
                if (cell != null && cell.Value != null)
                {
                    Image image = cell.Value as Image;
                    int cellWidth = image != null ? image.Width : System.Windows.Forms.TextRenderer.MeasureText(cell.Value.ToString(), Font).Width;
                    width = Math.Max(width, cellWidth);
                }
            }
            return width + 4;
        }

        protected override void OnContentChanged()
        {
            base.OnContentChanged();
            FitHeight();
        }

        private void FitHeight()
        {
            if (_autoHeight)
            {
                Height = ContentHeight;
            }
        }
    }
}
