// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Group): a group template, and the groups the
// grid makes from it, one for each value of the GroupBy column among its data rows. A group made by the
// grid has its own header rows (copies of the template's), a Title (else its GroupManagerRow's
// TitleFormat fills it in) and can be hidden with its rows.
using System.Collections.Generic;

namespace Xceed.Grid
{
    public class Group
    {
        private readonly RowList _headerRows = new RowList(null);
        private readonly Margin _sideMargin = new Margin();
        private readonly List<DataRow> _rows = new List<DataRow>();
        private string _title;
        private bool _visible = true;

        public string GroupBy { get; set; }

        public RowList HeaderRows
        {
            get { return _headerRows; }
        }

        public Margin SideMargin
        {
            get { return _sideMargin; }
        }

        /// <summary>The text of the group's title row (null: made from the title format).</summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                Repaint();
            }
        }

        /// <summary>Whether the group (its title and rows) is shown.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Repaint();
            }
        }

        /// <summary>The value of the GroupBy column that the group's rows share.</summary>
        public string Key { get; private set; }

        internal GridControl Grid { get; private set; }

        /// <summary>The group's data rows in the order shown (the stand-in groups one level only).</summary>
        public Collections.ReadOnlyDataRowList GetSortedDataRows(bool recursive)
        {
            return new Collections.ReadOnlyDataRowList(_rows);
        }

        /// <summary>A group of the grid for one value, with copies of this template's header rows.</summary>
        internal Group CreateInstance(GridControl grid, string key)
        {
            Group group = new Group();
            group.GroupBy = GroupBy;
            group.Key = key;
            group.Grid = grid;
            foreach (Row row in _headerRows)
            {
                GroupManagerRow manager = row as GroupManagerRow;
                if (manager != null)
                {
                    group._headerRows.Add(manager.CreateInstance(group));
                }
            }
            if (group.ManagerRow == null)
            {
                group._headerRows.Add(new GroupManagerRow().CreateInstance(group));
            }
            return group;
        }

        /// <summary>The group's title row, if it has one.</summary>
        internal GroupManagerRow ManagerRow
        {
            get
            {
                foreach (Row row in _headerRows)
                {
                    if (row is GroupManagerRow)
                    {
                        return (GroupManagerRow)row;
                    }
                }
                return null;
            }
        }

        /// <summary>Takes the rows the grid now shows in the group; true when they are not the ones it had.</summary>
        internal bool SetRows(List<DataRow> rows)
        {
            bool changed = rows.Count != _rows.Count;
            for (int i = 0; !changed && i < rows.Count; i++)
            {
                changed = rows[i] != _rows[i];
            }
            _rows.Clear();
            _rows.AddRange(rows);
            return changed;
        }

        private void Repaint()
        {
            if (Grid != null)
            {
                Grid.Invalidate();
            }
        }
    }
}
