// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Row): a row of a grid, data or decoration.
using System.Drawing;

namespace Xceed.Grid
{
    public abstract class Row : GridElement
    {
        private bool _visible = true;


        /// <summary>Raised when the row is shown or hidden.</summary>
        public event System.EventHandler VisibleChanged;

        /// <summary>How the row's height follows its cells (the stand-in gives every row one line).</summary>
        public AutoHeightMode AutoHeightMode { get; set; }

        private Font _font;

        /// <summary>The font of the row's text: its own, else its grid's.</summary>
        public new Font Font
        {
            get
            {
                if (_font != null)
                {
                    return _font;
                }
                return Owner != null && Owner.Grid != null ? Owner.Grid.Font : System.Windows.Forms.Control.DefaultFont;
            }
            set
            {
                _font = value;
                Invalidate();
            }
        }

        /// <summary>The row takes its grid's font again.</summary>
        public void ResetFont()
        {
            Font = null;
        }

        public override bool Visible
        {
            get { return _visible; }
            set
            {
                bool changed = _visible != value;
                _visible = value;
                Invalidate();
                if (changed && VisibleChanged != null)
                {
                    VisibleChanged(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>The grid (or template list) the row stands in, or null.</summary>
        internal RowList Owner { get; set; }

        /// <summary>The grid the row is in (null while it is in none).</summary>
        public GridControl GridControl
        {
            get { return Owner == null ? null : Owner.Grid; }
        }

        /// <summary>
        /// Scrolls the grid to the row: the stand-in's grid shows all its rows without scrolling,
        /// so the row only is repainted where it stands.
        /// </summary>
        public void BringIntoView()
        {
            Invalidate();
        }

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
