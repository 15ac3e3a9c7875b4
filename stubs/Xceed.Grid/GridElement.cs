// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GridElement), which cannot be had here: the
// colours and font of a part of the grid (a cell); unset (empty/null) they are the grid's own.
using System.Drawing;

namespace Xceed.Grid
{
    public abstract class GridElement
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }
}
