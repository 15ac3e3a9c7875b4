// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GridElement), which cannot be had here: the
// colours and font of a part of the grid (a cell); unset (empty) colours are the grid's own, an unset
// font is the one the element takes from its row (and the row from its grid).
using System.Drawing;

namespace Xceed.Grid
{
    public abstract class GridElement
    {
        private Font _font;

        private bool _visible = true;

        /// <summary>Any object the application keeps with the element.</summary>
        public object Tag { get; set; }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }

        /// <summary>Whether the element's content cannot be edited (an element without content: never).</summary>
        public virtual bool ReadOnly
        {
            get { return false; }
            set { }
        }

        /// <summary>Whether the element is shown.</summary>
        public virtual bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public Font Font
        {
            get { return _font ?? InheritedFont; }
            set { _font = value; }
        }

        /// <summary>The font the element shows while it has none of its own.</summary>
        protected virtual Font InheritedFont
        {
            get { return null; }
        }
    }
}
