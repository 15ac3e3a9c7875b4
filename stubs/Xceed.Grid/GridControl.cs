// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GridControl), which cannot be had here: a
// plain owner-drawn grid. It shows the column titles, the data rows grouped by the group template's
// column (a title row per group, the groups' own GroupManagerRows, which are told when their rows
// change and of the mouse over them), and the visible footer text rows; a click makes a data row the current (and selected) row,
// a double-click on it raises its cell's DoubleClick; a click on a check box (bool) cell of an editable
// column ticks or clears it (the first click with SingleClickEdit, else a click in the current row); a bool
// cell without a viewer of its own shows as a check box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    public class GridControl : Control, ISupportInitialize
    {
        private readonly ColumnList _columns;
        private readonly RowList _fixedHeaderRows;
        private readonly RowList _footerRows;
        private readonly RowList _dataRows;
        private readonly SortedColumnList _sortedColumns;
        private readonly DataRowList _dataRowList;
        private readonly List<Group> _groupTemplates = new List<Group>();
        private readonly SelectedRowList _selectedRows;
        private readonly Pane _fixedColumnSplitter = new Pane();
        private readonly Pane _rowSelectorPane = new Pane();
        private static readonly Viewers.CellViewerManager DefaultViewer = new Viewers.CellViewerManager();
        private Row _currentRow;
        private Cell _currentCell;
        private readonly Dictionary<string, Group> _groups = new Dictionary<string, Group>();
        private GroupManagerRow _hoveredGroupRow;
        private bool _buildingLayout;
        private int _initCount;
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;

        /// <summary>The rows in the order they are painted, with the top of each.</summary>
        private readonly List<KeyValuePair<Row, int>> _layout = new List<KeyValuePair<Row, int>>();

        public event EventHandler CurrentRowChanged;

        /// <summary>Raised when rows were added to or taken from SelectedRows.</summary>
        public event EventHandler SelectedRowsChanged;

        /// <summary>The selected rows; a change is told through SelectedRowsChanged and repainted.</summary>
        private sealed class SelectedRowList : System.Collections.ObjectModel.Collection<Row>
        {
            private readonly GridControl _grid;

            public SelectedRowList(GridControl grid)
            {
                _grid = grid;
            }

            protected override void InsertItem(int index, Row item)
            {
                base.InsertItem(index, item);
                _grid.OnSelectedRowsChanged();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                _grid.OnSelectedRowsChanged();
            }

            protected override void SetItem(int index, Row item)
            {
                base.SetItem(index, item);
                _grid.OnSelectedRowsChanged();
            }

            protected override void ClearItems()
            {
                bool had = Count > 0;
                base.ClearItems();
                if (had)
                {
                    _grid.OnSelectedRowsChanged();
                }
            }

            /// <summary>Makes the row (none for null) the one selected, told once.</summary>
            public void SelectOnly(Row row)
            {
                bool changed = Count > 0 || row != null;
                Items.Clear();
                if (row != null)
                {
                    Items.Add(row);
                }
                if (changed)
                {
                    _grid.OnSelectedRowsChanged();
                }
            }
        }

        private void OnSelectedRowsChanged()
        {
            Invalidate();
            EventHandler handler = SelectedRowsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>The first data row shown (in the order shown), or null when none is visible.</summary>
        public Row FirstVisibleRow
        {
            get
            {
                foreach (DataRow row in GetSortedDataRows())
                {
                    if (row.Visible)
                    {
                        return row;
                    }
                }
                return null;
            }
        }

        public GridControl()
        {
            _columns = new ColumnList(this);
            _fixedHeaderRows = new RowList(this);
            _footerRows = new RowList(this);
            _dataRows = new RowList(this);
            _sortedColumns = new SortedColumnList(this);
            _dataRowList = new DataRowList(this);
            _selectedRows = new SelectedRowList(this);
            SelectionMode = SelectionMode.One;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
        }

        public ColumnList Columns
        {
            get { return _columns; }
        }

        public DataRow DataRowTemplate { get; set; }

        /// <summary>The columns the data rows are shown sorted by.</summary>
        public SortedColumnList SortedColumns
        {
            get { return _sortedColumns; }
        }

        /// <summary>The data rows in the order they are shown (sorted by SortedColumns, else as added).</summary>
        public IList<DataRow> GetSortedDataRows()
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (Row row in _dataRows)
            {
                rows.Add((DataRow)row);
            }
            if (_sortedColumns.Count == 0)
            {
                return rows;
            }
            // a stable sort: rows that compare equal keep the order they were added in
            List<KeyValuePair<int, DataRow>> indexed = new List<KeyValuePair<int, DataRow>>();
            for (int i = 0; i < rows.Count; i++)
            {
                indexed.Add(new KeyValuePair<int, DataRow>(i, rows[i]));
            }
            indexed.Sort(delegate(KeyValuePair<int, DataRow> a, KeyValuePair<int, DataRow> b)
            {
                foreach (Column column in _sortedColumns)
                {
                    Cell first = a.Value.Cells[column.FieldName];
                    Cell second = b.Value.Cells[column.FieldName];
                    int result = column.DataComparer != null
                        ? column.DataComparer.Compare(first == null ? null : first.Value, second == null ? null : second.Value)
                        : CompareValues(first, second);
                    if (result != 0)
                    {
                        return column.SortDirection == SortDirection.Descending ? -result : result;
                    }
                }
                return a.Key.CompareTo(b.Key);
            });
            rows.Clear();
            foreach (KeyValuePair<int, DataRow> entry in indexed)
            {
                rows.Add(entry.Value);
            }
            return rows;
        }

        private static int CompareValues(Cell a, Cell b)
        {
            object x = a == null ? null : a.Value;
            object y = b == null ? null : b.Value;
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                return ((IComparable)x).CompareTo(y);
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>
        /// A click on a column's title sorts the rows by it alone: ascending, or the other way round
        /// when it already sorted them.
        /// </summary>
        public void SortByColumn(Column column)
        {
            if (!column.CanBeSorted)
            {
                return;
            }
            bool reverse = _sortedColumns.Count == 1 && _sortedColumns[0] == column && column.SortDirection != SortDirection.Descending;
            column.SortDirection = reverse ? SortDirection.Descending : SortDirection.Ascending;
            _sortedColumns.Clear();
            _sortedColumns.Add(column);
        }

        public DataRowList DataRows
        {
            get { return _dataRowList; }
        }

        internal RowList DataRowsInternal
        {
            get { return _dataRows; }
        }

        public RowList FixedHeaderRows
        {
            get { return _fixedHeaderRows; }
        }

        public RowList FooterRows
        {
            get { return _footerRows; }
        }

        public IList<Group> GroupTemplates
        {
            get { return _groupTemplates; }
        }

        public Pane FixedColumnSplitter
        {
            get { return _fixedColumnSplitter; }
        }

        public Pane RowSelectorPane
        {
            get { return _rowSelectorPane; }
        }

        public bool ReadOnly { get; set; }

        /// <summary>Whether the first click on a cell edits it (else the click on a cell of the current row does).</summary>
        public bool SingleClickEdit { get; set; }

        /// <summary>The colour of the lines between the rows.</summary>
        public Color GridLineColor { get; set; } = SystemColors.Control;

        /// <summary>How the lines between the rows are drawn.</summary>
        public System.Drawing.Drawing2D.DashStyle GridLineStyle { get; set; } = System.Drawing.Drawing2D.DashStyle.Solid;

        public bool AllowCellNavigation { get; set; }

        /// <summary>The colours of the selected rows while the grid has the focus, and while it has not.</summary>
        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;

        public Color SelectionForeColor { get; set; } = SystemColors.HighlightText;

        public Color InactiveSelectionBackColor { get; set; } = SystemColors.Highlight;

        public Color InactiveSelectionForeColor { get; set; } = SystemColors.HighlightText;

        /// <summary>Shows the selected rows as unselected while the grid has not the focus.</summary>
        public bool HideSelection { get; set; }

        /// <summary>Which scroll bars the grid may show.</summary>
        public GridScrollBars ScrollBars { get; set; } = GridScrollBars.Vertical;

        /// <summary>Raised when data rows were added or taken away.</summary>
        public event EventHandler DataRowsChanged;

        internal void OnDataRowsChanged()
        {
            EventHandler handler = DataRowsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>The data rows in the order they are shown (the stand-in has no detail grids to recurse into).</summary>
        public Collections.ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            return new Collections.ReadOnlyDataRowList(GetSortedDataRows());
        }

        /// <summary>The groups the grid made of its rows.</summary>
        public IList<Group> Groups
        {
            get
            {
                BuildLayout();
                return new List<Group>(_groups.Values);
            }
        }

        public SelectionMode SelectionMode { get; set; }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        public IList<Row> SelectedRows
        {
            get { return _selectedRows; }
        }

        public Row CurrentRow
        {
            get { return _currentRow; }
            set
            {
                if (_currentRow == value)
                {
                    return;
                }
                _currentRow = value;
                // In this stub, any SelectionMode other than None leaves the new current row as
                // the only selected row, and no click adds to the selection. The library lets Ctrl
                // and Shift clicks select several rows when the mode allows it.
                _selectedRows.SelectOnly(value != null && SelectionMode != SelectionMode.None ? value : null);
                Invalidate();
                OnCurrentRowChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnCurrentRowChanged(EventArgs e)
        {
            EventHandler handler = CurrentRowChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected int RowHeight
        {
            // Every row here has the same fixed height, the font's height plus six pixels. In the
            // library, each row has its own Height.
            get { return Font.Height + 6; }
        }

        /// <summary>The height all rows take (so that an auto-height grid can size itself to it).</summary>
        protected int ContentHeight
        {
            get
            {
                BuildLayout();
                return _layout.Count * RowHeight + 2;
            }
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }
            if (_initCount == 0)
            {
                // a current row that was removed meanwhile is no longer current
                if (_currentRow is DataRow && !_dataRows.Contains(_currentRow))
                {
                    CurrentRow = null;
                }
                OnContentChanged();
                Invalidate();
            }
        }

        /// <summary>Called when rows come or go (outside BeginInit/EndInit).</summary>
        protected virtual void OnContentChanged()
        {
        }

        public new void Invalidate()
        {
            if (_initCount == 0)
            {
                base.Invalidate();
            }
        }

        private List<Column> VisibleColumns()
        {
            List<Column> columns = new List<Column>();
            foreach (Column column in _columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }
            // by VisibleIndex; columns of the same index keep the order they were added in
            columns.Sort(delegate(Column a, Column b)
            {
                int result = a.VisibleIndex.CompareTo(b.VisibleIndex);
                return result != 0 ? result : _columns.IndexOf(a).CompareTo(_columns.IndexOf(b));
            });
            return columns;
        }

        /// <summary>The width a column is painted with (the auto-size column may widen it): at least its title's while a column manager row shows it.</summary>
        protected virtual int GetColumnWidth(Column column, IList<Column> visibleColumns)
        {
            bool titled = false;
            foreach (Row row in _fixedHeaderRows)
            {
                titled |= row.Visible && row is ColumnManagerRow;
            }
            return titled ? Math.Max(column.Width, TextRenderer.MeasureText(column.Title ?? string.Empty, Font).Width + 4) : column.Width;
        }

        private string GroupKey(Row row, Group group)
        {
            CellRow cellRow = row as CellRow;
            Cell cell = cellRow == null ? null : cellRow.Cells[group.GroupBy];
            return cell == null || cell.Value == null ? string.Empty : cell.Value.ToString();
        }

        private void BuildLayout()
        {
            _layout.Clear();
            int y = 0;
            foreach (Row row in _fixedHeaderRows)
            {
                if (row.Visible && row is ColumnManagerRow)
                {
                    _layout.Add(new KeyValuePair<Row, int>(row, y));
                    y += RowHeight;
                }
            }
            // Only the first group template is used, and only when it has a GroupBy, so this stub
            // groups rows on one level. The library nests one group level for each template in
            // GroupTemplates.
            Group template = _groupTemplates.Count > 0 && !string.IsNullOrEmpty(_groupTemplates[0].GroupBy) ? _groupTemplates[0] : null;
            List<Row> rows = new List<Row>(GetSortedDataRows());
            if (template != null)
            {
                List<string> keys = new List<string>();
                foreach (Row row in rows)
                {
                    string key = GroupKey(row, template);
                    if (!keys.Contains(key))
                    {
                        keys.Add(key);
                    }
                }
                List<GroupManagerRow> changed = new List<GroupManagerRow>();
                foreach (string key in keys)
                {
                    Group group;
                    if (!_groups.TryGetValue(key, out group))
                    {
                        group = template.CreateInstance(this, key);
                        _groups[key] = group;
                    }
                    List<DataRow> members = new List<DataRow>();
                    foreach (Row row in rows)
                    {
                        if (GroupKey(row, template) == key)
                        {
                            members.Add((DataRow)row);
                        }
                    }
                    GroupManagerRow title = group.ManagerRow;
                    if (group.SetRows(members))
                    {
                        changed.Add(title);
                    }
                    if (!group.Visible)
                    {
                        continue;
                    }
                    _layout.Add(new KeyValuePair<Row, int>(title, y));
                    y += RowHeight;
                    foreach (DataRow row in members)
                    {
                        if (row.Visible)
                        {
                            _layout.Add(new KeyValuePair<Row, int>(row, y));
                            y += RowHeight;
                        }
                    }
                }
                foreach (string key in new List<string>(_groups.Keys))
                {
                    if (!keys.Contains(key))
                    {
                        _groups.Remove(key);
                    }
                }
                // the groups whose rows changed are told so (once the layout stands)
                if (changed.Count > 0 && !_buildingLayout)
                {
                    _buildingLayout = true;
                    try
                    {
                        foreach (GroupManagerRow row in changed)
                        {
                            row.RaiseSiblingDataRowsChanged();
                        }
                    }
                    finally
                    {
                        _buildingLayout = false;
                    }
                    BuildLayout();
                    return;
                }
            }
            else
            {
                foreach (Row row in rows)
                {
                    if (row.Visible)
                    {
                        _layout.Add(new KeyValuePair<Row, int>(row, y));
                        y += RowHeight;
                    }
                }
            }
            foreach (Row row in _footerRows)
            {
                if (row.Visible)
                {
                    _layout.Add(new KeyValuePair<Row, int>(row, y));
                    y += RowHeight;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            BuildLayout();
            List<Column> columns = VisibleColumns();
            Graphics g = e.Graphics;
            const TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            foreach (KeyValuePair<Row, int> entry in _layout)
            {
                Row row = entry.Key;
                // Rows are laid out from the top of the control with no scrolling offset, so in
                // this stub rows past the bottom edge are neither painted nor reachable. The
                // library scrolls them into view.
                Rectangle bounds = new Rectangle(0, entry.Value, Width, RowHeight);
                if (row is GroupManagerRow)
                {
                    GroupManagerRow title = (GroupManagerRow)row;
                    title.DisplayRectangle = bounds;
                    using (Brush brush = new SolidBrush(SystemColors.Control))
                    {
                        g.FillRectangle(brush, bounds);
                    }
                    TextRenderer.DrawText(g, GroupTitle(title), Font, bounds, ForeColor, flags);
                    Image background = title.BackgroundImage;
                    if (background != null)
                    {
                        ContentAlignment align = title.BackgroundImageAlignment;
                        bool right = align == ContentAlignment.MiddleRight || align == ContentAlignment.TopRight || align == ContentAlignment.BottomRight;
                        int imageX = right ? bounds.Right - background.Width : bounds.Left;
                        g.DrawImage(background, imageX, bounds.Y + (bounds.Height - background.Height) / 2, background.Width, background.Height);
                    }
                    continue;
                }
                if (row is TextRow)
                {
                    TextRenderer.DrawText(g, ((TextRow)row).Text, Font, bounds, SystemColors.GrayText, flags);
                    continue;
                }
                bool selected = _selectedRows.Contains(row) && (Focused || !HideSelection);
                Color selectionBack = Focused ? SelectionBackColor : InactiveSelectionBackColor;
                Color selectionFore = Focused ? SelectionForeColor : InactiveSelectionForeColor;
                if (row is ColumnManagerRow || selected)
                {
                    using (Brush brush = new SolidBrush(row is ColumnManagerRow ? SystemColors.Control : selectionBack))
                    {
                        g.FillRectangle(brush, bounds);
                    }
                }
                int x = 0;
                foreach (Column column in columns)
                {
                    int width = GetColumnWidth(column, columns);
                    Rectangle cellBounds = new Rectangle(x + 2, bounds.Y, Math.Max(0, width - 4), bounds.Height);
                    string text;
                    Image image = null;
                    if (row is ColumnManagerRow)
                    {
                        ColumnManagerCell titleCell = ((ColumnManagerRow)row).Cells[column.FieldName] as ColumnManagerCell;
                        text = titleCell != null && !titleCell.Visible ? string.Empty : column.Title;
                    }
                    else
                    {
                        Cell cell = ((CellRow)row).Cells[column.FieldName];
                        Viewers.CellViewerManager viewer = (cell == null ? null : cell.CellViewerManager) ?? column.CellViewerManager ?? DefaultViewer;
                        if (cell != null)
                        {
                            cell.DisplayRectangle = cellBounds;
                            if (viewer == DefaultViewer && cell.Value is bool)
                            {
                                // a bool value shows as a check box, as the library's default viewer of a bool does
                                ControlPaint.DrawCheckBox(g, cellBounds.X + (cellBounds.Width - 13) / 2, cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13,
                                    (bool)cell.Value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                                x += width;
                                continue;
                            }
                            if (viewer.PaintForeground(cell, new GridPaintEventArgs(g, cellBounds)))
                            {
                                x += width;
                                continue;
                            }
                        }
                        Color cellFore = cell == null || cell.ForeColor.IsEmpty ? ForeColor : cell.ForeColor;
                        Color cellBack = cell == null || cell.BackColor.IsEmpty ? BackColor : cell.BackColor;
                        image = cell == null ? null : viewer.GetImage(cell, cellFore, cellBack);
                        text = cell == null ? string.Empty : viewer.GetText(cell, cellFore, cellBack, cell.Font ?? Font);
                        if (image != null && !string.IsNullOrEmpty(text) && viewer.ImageArea != Viewers.ImageArea.Center)
                        {
                            // the image takes its side of the cell, the text the rest
                            int imageX = viewer.ImageArea == Viewers.ImageArea.Left ? cellBounds.X : cellBounds.Right - image.Width;
                            g.DrawImage(image, imageX, cellBounds.Y + (cellBounds.Height - image.Height) / 2, image.Width, image.Height);
                            cellBounds = viewer.ImageArea == Viewers.ImageArea.Left
                                ? new Rectangle(cellBounds.X + image.Width + 2, cellBounds.Y, Math.Max(0, cellBounds.Width - image.Width - 2), cellBounds.Height)
                                : new Rectangle(cellBounds.X, cellBounds.Y, Math.Max(0, cellBounds.Width - image.Width - 2), cellBounds.Height);
                            image = null;
                        }
                    }
                    TextFormatFlags alignment = column.HorizontalAlignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                        : column.HorizontalAlignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
                    if (image != null)
                    {
                        int imageX = alignment == TextFormatFlags.HorizontalCenter ? cellBounds.X + (cellBounds.Width - image.Width) / 2
                            : alignment == TextFormatFlags.Right ? cellBounds.Right - image.Width : cellBounds.X;
                        g.DrawImage(image, imageX, cellBounds.Y + (cellBounds.Height - image.Height) / 2, image.Width, image.Height);
                    }
                    Color rowFore = row.ForeColor.IsEmpty ? ForeColor : row.ForeColor;
                    TextRenderer.DrawText(g, text, row.Font, cellBounds, selected ? selectionFore : rowFore, flags | alignment);
                    x += width;
                }
                using (Pen pen = new Pen(GridLineColor))
                {
                    pen.DashStyle = GridLineStyle;
                    g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                }
            }
            if (_borderStyle != BorderStyle.None)
            {
                // Fixed3D and FixedSingle both draw the same flat one-pixel border in this stub.
                // The library draws a three-dimensional border for Fixed3D.
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        private Row RowAt(int y)
        {
            BuildLayout();
            foreach (KeyValuePair<Row, int> entry in _layout)
            {
                if (y >= entry.Value && y < entry.Value + RowHeight)
                {
                    return entry.Key;
                }
            }
            return null;
        }

        private Column ColumnAt(int x)
        {
            List<Column> columns = VisibleColumns();
            int left = 0;
            foreach (Column column in columns)
            {
                int width = GetColumnWidth(column, columns);
                if (x >= left && x < left + width)
                {
                    return column;
                }
                left += width;
            }
            return null;
        }

        private DataRow DataRowAt(int y)
        {
            BuildLayout();
            foreach (KeyValuePair<Row, int> entry in _layout)
            {
                if (y >= entry.Value && y < entry.Value + RowHeight)
                {
                    return entry.Key as DataRow;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            DataRow row = DataRowAt(e.Y);
            if (row != null)
            {
                bool wasCurrent = _currentRow == row;
                CurrentRow = row;
                Column clicked = ColumnAt(e.X);
                Cell cell = clicked == null ? null : row.Cells[clicked.FieldName];
                // In this stub only a bool cell is changed by a click, and no CellEditorManager is
                // ever activated. The library opens the cell's or column's editor over a clicked
                // editable cell.
                if (cell != null)
                {
                    if (cell.CanBeCurrent)
                    {
                        _currentCell = cell;
                    }
                    cell.RaiseMouse("Down", e);
                    cell.RaiseClick();
                    // a check box cell of an editable column is ticked or cleared by a click
                    if (cell.Value is bool && (SingleClickEdit || wasCurrent) && (!ReadOnly || clicked.ReadOnlySet) && !cell.ReadOnly && cell.EnterEdit())
                    {
                        cell.Value = !(bool)cell.Value;
                    }
                }
            }
            else if (RowAt(e.Y) is GroupManagerRow)
            {
                ((GroupManagerRow)RowAt(e.Y)).RaiseMouseDown(e);
            }
            else if (RowAt(e.Y) is ColumnManagerRow && ((ColumnManagerRow)RowAt(e.Y)).AllowSort)
            {
                Column column = ColumnAt(e.X);
                if (column != null)
                {
                    SortByColumn(column);
                }
            }
        }

        /// <summary>The data cell under the point, or null.</summary>
        private Cell CellAt(int x, int y)
        {
            DataRow row = DataRowAt(y);
            Column column = row == null ? null : ColumnAt(x);
            return column == null ? null : row.Cells[column.FieldName];
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Cell cell = CellAt(e.X, e.Y);
            if (cell != null)
            {
                cell.RaiseMouse("Up", e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GroupManagerRow groupRow = RowAt(e.Y) as GroupManagerRow;
            if (_hoveredGroupRow != null && _hoveredGroupRow != groupRow)
            {
                _hoveredGroupRow.RaiseMouseLeave();
            }
            _hoveredGroupRow = groupRow;
            if (groupRow != null)
            {
                groupRow.RaiseMouseMove(e);
            }
            Cell cell = CellAt(e.X, e.Y);
            if (cell != null)
            {
                cell.RaiseMouse("Move", e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoveredGroupRow != null)
            {
                _hoveredGroupRow.RaiseMouseLeave();
                _hoveredGroupRow = null;
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            Point point = PointToClient(new Point(e.X, e.Y));
            Cell cell = CellAt(point.X, point.Y);
            if (cell != null)
            {
                cell.RaiseDragOver(e);
            }
        }

        /// <summary>A key let go goes to the current cell (the one last clicked in the current row).</summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (_currentCell != null && _currentCell.ParentRow == _currentRow)
            {
                _currentCell.RaiseKeyUp(e);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            DataRow row = DataRowAt(e.Y);
            if (row != null && row.Cells.Count > 0)
            {
                // The DoubleClick goes to the row's first cell, whatever column was
                // double-clicked. The library raises it on the cell under the pointer.
                row.Cells[0].RaiseDoubleClick();
            }
        }

        /// <summary>The text of a group's title row: the group's Title, else its format filled in.</summary>
        private string GroupTitle(GroupManagerRow title)
        {
            Group group = title.ParentGroup;
            if (group == null)
            {
                return string.Empty;
            }
            if (group.Title != null)
            {
                return group.Title;
            }
            Column column = _columns[group.GroupBy];
            string format = title.TitleFormat ?? "%ColumnTitle%: %GroupTitle%";
            return format.Replace("%ColumnTitle%", column == null ? group.GroupBy : column.Title).Replace("%GroupTitle%", group.Key);
        }
    }
}
