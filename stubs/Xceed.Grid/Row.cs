// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Row): a row of a grid, data or decoration.
using System.Drawing;

namespace Xceed.Grid
{
    public abstract class Row
    {
        private bool _visible = true;

        public object Tag { get; set; }

        /// <summary>How the row's height follows its cells (the stand-in gives every row one line).</summary>
        public AutoHeightMode AutoHeightMode { get; set; }

        public Color BackColor { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                Invalidate();
            }
        }

        /// <summary>The grid (or template list) the row stands in, or null.</summary>
        internal RowList Owner { get; set; }

        /// <summary>Takes the row out of the list it stands in.</summary>
        public void Remove()
        {
            if (Owner != null)
            {
                Owner.Remove(this);
            }
        }

        protected void Invalidate()
        {
            if (Owner != null && Owner.Grid != null)
            {
                Owner.Grid.Invalidate();
            }
        }
    }
}
