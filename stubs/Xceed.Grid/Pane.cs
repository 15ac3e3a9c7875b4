// Stand-in for the Xceed Grid for .NET library (the fixed column splitter and the row selector pane):
// a part of the grid that can be hidden.
namespace Xceed.Grid
{
    public class Pane
    {
        private bool _visible = true;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>Whether the rows can be resized by dragging their edge in the pane.</summary>
        public bool AllowRowResize { get; set; } = true;

        /// <summary>Whether the pane marks the row under the mouse.</summary>
        public bool HotTracking { get; set; }
    }
}
