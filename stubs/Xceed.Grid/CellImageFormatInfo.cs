// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.CellImageFormatInfo), which cannot be had here:
// the colours a cell's image is drawn on, handed to the viewer that gives the image.
using System.Drawing;

namespace Xceed.Grid
{
    public class CellImageFormatInfo
    {
        public CellImageFormatInfo(Color foreColor, Color backColor)
        {
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }
    }
}
