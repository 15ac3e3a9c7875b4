// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Cell): the cell of a row for one column,
// with its own colours and font (see GridElement).
using System;

namespace Xceed.Grid
{
    public abstract class Cell : GridElement
    {
        private object _value;

        public event EventHandler DoubleClick;

        /// <summary>Raised when the cell is clicked.</summary>
        public event EventHandler Click;

        /// <summary>Raised when the cell is about to be edited (a handler may cancel it).</summary>
        public event EnteringEditEventHandler EnteringEdit;

        private bool? _readOnly;

        /// <summary>Raised when a mouse button goes down on the cell.</summary>
        public event System.Windows.Forms.MouseEventHandler MouseDown;

        /// <summary>Raised when a mouse button comes up on the cell.</summary>
        public event System.Windows.Forms.MouseEventHandler MouseUp;

        /// <summary>Raised when the mouse moves over the cell.</summary>
        public event System.Windows.Forms.MouseEventHandler MouseMove;

        /// <summary>Raised when something is dragged over the cell (AllowDrop only).</summary>
        public event System.Windows.Forms.DragEventHandler DragOver;

        /// <summary>Raised when a key comes up while the cell is current.</summary>
        public event System.Windows.Forms.KeyEventHandler KeyUp;

        public object Tag { get; set; }

        /// <summary>The name accessibility tools give the cell.</summary>
        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        /// <summary>Whether the cell takes what is dropped on it.</summary>
        public bool AllowDrop { get; set; }

        /// <summary>Whether the cell can become the current cell.</summary>
        public bool CanBeCurrent { get; set; } = true;

        /// <summary>CanBeCurrent back to its default (true).</summary>
        public void ResetCanBeCurrent()
        {
            CanBeCurrent = true;
        }

        /// <summary>What shows the cell's value (null: its column's).</summary>
        public Viewers.CellViewerManager CellViewerManager { get; set; }

        /// <summary>What edits the cell's value (null: its column's).</summary>
        public Editors.CellEditorManager CellEditorManager { get; set; }

        /// <summary>Paints the cell again (with its grid).</summary>
        public void Invalidate()
        {
            GridControl grid = ParentRow == null ? null : ParentRow.GridControl;
            if (grid != null)
            {
                grid.Invalidate();
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>The width of the cell's left border line (-1: the grid's).</summary>
        public int LeftBorder { get; set; } = -1;

        /// <summary>The width of the cell's top border line (-1: the grid's).</summary>
        public int TopBorder { get; set; } = -1;

        /// <summary>The width of the cell's right border line (-1: the grid's).</summary>
        public int RightBorder { get; set; } = -1;

        /// <summary>The width of the cell's bottom border line (-1: the grid's).</summary>
        public int BottomBorder { get; set; } = -1;

        /// <summary>Whether the cell's text wraps over several lines.</summary>
        public bool WordWrap { get; set; }

        /// <summary>How a text too long for the cell is cut.</summary>
        public System.Drawing.StringTrimming Trimming { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Whether the cell is not edited: set on the cell, else its column's.</summary>
        public override bool ReadOnly
        {
            get
            {
                if (_readOnly.HasValue)
                {
                    return _readOnly.Value;
                }
                Column column = ParentColumn;
                return column != null && column.ReadOnly;
            }
            set { _readOnly = value; }
        }

        /// <summary>The cell follows its column's ReadOnly again.</summary>
        public void ResetReadOnly()
        {
            _readOnly = null;
        }

        /// <summary>The column of the cell's grid with the cell's field name, or null.</summary>
        public Column ParentColumn
        {
            get
            {
                GridControl grid = ParentRow == null || ParentRow.Owner == null ? null : ParentRow.Owner.Grid;
                return grid == null ? null : grid.Columns[FieldName];
            }
        }

        public string FieldName { get; private set; }

        public CellRow ParentRow { get; internal set; }

        /// <summary>Where the grid last painted the cell (client coordinates).</summary>
        public System.Drawing.Rectangle DisplayRectangle { get; internal set; }

        /// <summary>The template cell this cell was made from: its handlers are called too.</summary>
        internal Cell Template { get; set; }

        /// <summary>Raised when the cell's value was set.</summary>
        public event EventHandler ValueChanged;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
                if (ParentRow != null)
                {
                    ParentRow.OnCellValueChanged();
                }
            }
        }

        public void Initialize(string fieldName)
        {
            FieldName = fieldName;
        }

        protected override System.Drawing.Font InheritedFont
        {
            get { return ParentRow != null ? ParentRow.Font : System.Windows.Forms.Control.DefaultFont; }
        }

        /// <summary>Starts editing the cell: false when an EnteringEdit handler refused it.</summary>
        public bool EnterEdit()
        {
            EnteringEditEventArgs e = new EnteringEditEventArgs();
            EnteringEditEventHandler handler = EnteringEdit;
            if (handler != null)
            {
                handler(this, e);
            }
            IsBeingEdited = !e.Cancel;
            return !e.Cancel;
        }

        /// <summary>Whether the cell is being edited (since EnterEdit, until LeaveEdit).</summary>
        public bool IsBeingEdited { get; private set; }

        /// <summary>Ends editing the cell; the stand-in's cells take their values at once, so there is nothing to commit.</summary>
        public void LeaveEdit(bool commit)
        {
            IsBeingEdited = false;
        }

        internal void RaiseMouse(string kind, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.MouseEventHandler handler = kind == "Down" ? MouseDown : kind == "Up" ? MouseUp : MouseMove;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseDragOver(System.Windows.Forms.DragEventArgs e)
        {
            System.Windows.Forms.DragEventHandler handler = DragOver;
            if (handler != null && AllowDrop)
            {
                handler(this, e);
            }
        }

        internal void RaiseKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.KeyEventHandler handler = KeyUp;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseClick()
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseDoubleClick()
        {
            EventHandler handler = Template != null ? Template.DoubleClick : DoubleClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
