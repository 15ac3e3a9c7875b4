// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Margin): the side margin of a group.
using System.Drawing;

namespace Xceed.Grid
{
    public class Margin
    {
        public Color BackColor { get; set; }

        /// <summary>The width of the margin beside the group's rows.</summary>
        public int Width { get; set; } = 12;
    }
}
