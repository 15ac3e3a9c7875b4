// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Column): a named, typed column of a grid.
using System;

namespace Xceed.Grid
{
    public class Column
    {
        private bool _visible = true;

        public string FieldName { get; private set; }

        public Type DataType { get; private set; }

        public string Title { get; set; }

        public SortDirection SortDirection { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }

        /// <summary>The widest the column may be made (0: no limit).</summary>
        public int MaxWidth { get; set; }

        /// <summary>The narrowest the column may be made.</summary>
        public int MinWidth { get; set; }

        /// <summary>Gives the column another type of values.</summary>
        public void SetDataType(Type dataType)
        {
            DataType = dataType;
        }

        private bool? _readOnly;

        /// <summary>Whether the column's cells are not edited; once set, it rules them over the grid's ReadOnly.</summary>
        public bool ReadOnly { get { return _readOnly ?? false; } set { _readOnly = value; } }

        internal bool ReadOnlySet { get { return _readOnly.HasValue; } }

        /// <summary>Whether the rows can be grouped by the column.</summary>
        public bool CanBeGrouped { get; set; } = true;

        /// <summary>Whether a cell of the column can become the current cell.</summary>
        public bool CanBeCurrent { get; set; } = true;

        /// <summary>The background of the column's cells (Empty: the grid's).</summary>
        public System.Drawing.Color BackColor { get; set; }

        public Column()
        {
        }

        public Column(string fieldName, Type dataType)
        {
            Initialize(fieldName, dataType);
        }

        /// <summary>Whether the column stays at the left while the others scroll.</summary>
        public bool Fixed { get; set; }

        /// <summary>Where the cells' content stands across them.</summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>What shows the cells' values (the grid paints through it; null: the value's own text).</summary>
        public Viewers.CellViewerManager CellViewerManager { get; set; }

        /// <summary>What edits the cells' values, null where they are not edited.</summary>
        public Editors.CellEditorManager CellEditorManager { get; set; }

        /// <summary>Whether a click on the title sorts the rows by the column.</summary>
        public bool CanBeSorted { get; set; } = true;

        /// <summary>Whether a cell's text wraps over several lines.</summary>
        public bool WordWrap { get; set; }

        /// <summary>Compares the values of the column's cells when the rows are sorted by it (null: their own order).</summary>
        public System.Collections.IComparer DataComparer { get; set; }

        /// <summary>The format the values of the column's cells are shown in (as for IFormattable.ToString).</summary>
        public string FormatSpecifier { get; set; }

        /// <summary>How a text too long for its cell is cut.</summary>
        public System.Drawing.StringTrimming Trimming { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>The position of the column in its grid's column list (-1 while in none).</summary>
        public int Index
        {
            get { return GridControl == null ? -1 : GridControl.Columns.IndexOf(this); }
        }

        internal GridControl GridControl { get; set; }

        public void Initialize(string fieldName, Type dataType)
        {
            FieldName = fieldName;
            DataType = dataType;
            if (Title == null)
            {
                Title = fieldName;
            }
        }
    }
}
