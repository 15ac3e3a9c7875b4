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

        public string FieldName { get; private set; }

        public CellRow ParentRow { get; internal set; }

        /// <summary>Where the grid last painted the cell (client coordinates).</summary>
        public System.Drawing.Rectangle DisplayRectangle { get; internal set; }

        /// <summary>The template cell this cell was made from: its handlers are called too.</summary>
        internal Cell Template { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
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
