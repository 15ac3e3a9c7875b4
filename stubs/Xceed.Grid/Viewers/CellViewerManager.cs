// Stand-in for the Xceed Grid for .NET library (Xceed.Grid.Viewers.CellViewerManager), which cannot be
// had here: what shows a cell's value; the stand-in grid paints a cell with the image (at the
// DefaultImageArea) and the text its column's viewer gives, by default the value's own text, or the
// value itself when it is an image. A viewer that paints the cell itself does so in PaintCellForeground
// and sets handled; GetFittedHeight is the height the cell's content wants.
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid.Viewers
{
    public class CellViewerManager
    {
        /// <summary>Where the image stands in the cell.</summary>
        public ImageArea ImageArea
        {
            get { return DefaultImageArea; }
        }

        protected virtual ImageArea DefaultImageArea
        {
            get { return ImageArea.Center; }
        }

        /// <summary>The text shown for the cell's value in the colours given.</summary>
        public string GetText(Cell cell, Color foreColor, Color backColor, Font font)
        {
            return GetTextCore(cell.Value, new CellTextFormatInfo(foreColor, backColor, font), cell) ?? string.Empty;
        }

        /// <summary>The image shown for the cell's value in the colours given, null for none.</summary>
        public Image GetImage(Cell cell, Color foreColor, Color backColor)
        {
            return GetImageCore(cell.Value, new CellImageFormatInfo(foreColor, backColor), cell);
        }

        /// <summary>The height the cell's content wants at the given width.</summary>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing)
        {
            return GetFittedHeightCore(cell, mode, cellDisplayWidth, graphics, printing);
        }

        /// <summary>Lets the viewer paint the cell's content; true when it did (the grid then draws none).</summary>
        public bool PaintForeground(Cell cell, GridPaintEventArgs e)
        {
            bool handled = false;
            PaintCellForeground(cell, e, ref handled);
            return handled;
        }

        protected virtual int GetFittedHeightCore(Cell cell, AutoHeightMode mode, int cellDisplayWidth, Graphics graphics, bool printing)
        {
            Font font = cell.Font ?? Control.DefaultFont;
            return font.Height + 4;
        }

        protected virtual void PaintCellForeground(Cell cell, GridPaintEventArgs e, ref bool handled)
        {
        }

        protected virtual string GetTextCore(object value, CellTextFormatInfo formatInfo, GridElement gridElement)
        {
            Cell cell = gridElement as Cell;
            string format = cell == null || cell.ParentColumn == null ? null : cell.ParentColumn.FormatSpecifier;
            if (!string.IsNullOrEmpty(format) && value is System.IFormattable)
            {
                return ((System.IFormattable)value).ToString(format, null);
            }
            return value == null || value is Image ? string.Empty : value.ToString();
        }

        protected virtual Image GetImageCore(object value, CellImageFormatInfo formatInfo, GridElement gridElement)
        {
            return value as Image;
        }
    }
}
