// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.GridPaintEventArgs), which cannot be had here:
// the graphics a grid element is painted on and the element's rectangle on it.
using System;
using System.Drawing;

namespace Xceed.Grid
{
    public class GridPaintEventArgs : EventArgs
    {
        public GridPaintEventArgs(Graphics graphics, Rectangle clientRectangle)
        {
            Graphics = graphics;
            ClientRectangle = clientRectangle;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle ClientRectangle { get; private set; }
    }
}
