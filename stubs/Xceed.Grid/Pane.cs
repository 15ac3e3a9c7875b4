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
    }
}
