// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.CellTextFormatInfo), which cannot be had here:
// the colours and font a cell's text is drawn with, handed to the viewer that gives the text.
using System.Drawing;

namespace Xceed.Grid
{
    public class CellTextFormatInfo
    {
        public CellTextFormatInfo(Color foreColor, Color backColor, Font font)
        {
            ForeColor = foreColor;
            BackColor = backColor;
            Font = font;
        }

        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }
        public Font Font { get; private set; }
    }
}
